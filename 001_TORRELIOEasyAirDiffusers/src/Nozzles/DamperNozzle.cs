/*
 * Sizes a nozzle with an adjustable damper. Pressure drop and sound power start from full-open
 * curves evaluated at the velocity and are then corrected for the DamperOption opening. Induction,
 * throw and vertical range come from per-size curves chosen by function mode, outlet and
 * temperature difference, and the range helpers take a velocity label, "0.3" or "0.5", that picks
 * an extra correction curve. FillWithPrice reads prices for "TLA" and "TLAT" products from the
 * "TLA" price table and relies on the "-CT" suffix that GetProductCode appends for the Nozzle
 * damper type. Maximum terminal velocity, critical velocity and dt at horizontal range are fixed
 * constants.
 */
namespace TORRELIO.EasyAirDiffusers.Nozzles
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using TORRELIO.EasyAirDiffusers.Common;
    using TORRELIO.EasyAirDiffusers.Data;

    /// <summary>   A damper nozzle. </summary>
    [Serializable]
    public class DamperNozzle : NozzleBase
    {
        internal DamperNozzle(string productId)
            : base(productId)
        {
        }

        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder productCodeStringBuilder = new StringBuilder(dataIn.ProductId);
            productCodeStringBuilder.Append(" ");
            productCodeStringBuilder.Append(dataIn.CommercialSize);
            // With DamperType.Nozzle, ProductId "P" and size "200" give "P 200-CT"; any other
            // damper type gives "P 200".
            if (dataIn.DamperType == DamperType.Nozzle)
            {
                productCodeStringBuilder.Append("-CT");
            }

            return productCodeStringBuilder.ToString();
        }

        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // Fixed at 0 for every input.
            return 0.0;
        }

        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            // Returns the fixed value -999 whatever the arguments.
            return -999;
        }

        protected override double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt)
        {
            return 0;
        }

        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.None;
            defaultAirDiffuserDataIn.PlenumType = PlenumType.None;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }

        public override List<DamperType> GetSupportedDamperTypes()
        {
            // Nozzle is the damper type that adds "-CT" to the product code and so selects the
            // "-CT" price column.
            return new List<DamperType> { DamperType.None, DamperType.Nozzle };
        }

        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            string productId = this.GetProductId();
            // Products other than "TLA" and "TLAT" get a price of 0 without the price table being
            // read.
            if (productId != "TLA" && productId != "TLAT")
            {
                airDiffuserDataOut.Price = 0;
                return;
            }

            string productCode = airDiffuserDataOut.ProductCode;
            double price = 0;
            DataTable priceComplete;
            // Both product ids read the same "TLA" table and differ only in the column used below.
            priceComplete = DataBase.GetPriceDataTable("TLA");
            if (priceComplete != null)
            {
                string commercialSize = airDiffuserDataOut.CommercialSize;
                // For size "200" the filter is "Size=200"; the size is inserted without quotes.
                string filter = string.Format("Size={0}", commercialSize);
                priceComplete = DataBase.Select(
                    priceComplete,
                    filter);
                // A missing table, no matching row or more than one matching row all leave the
                // price at 0.
                if ((priceComplete != null) &&
                    (priceComplete.Rows.Count == 1))
                {
                    string columnName = productId;
                    // The column follows the product code, not DamperType, so ProductCode must
                    // already hold the code built by GetProductCode; for "TLAT" with the suffix
                    // the column is "TLAT-CT".
                    if (productCode.Contains("-CT"))
                    {
                        columnName += "-CT";
                    }

                    // A column missing from the table throws here rather than yielding 0.
                    price = Convert.ToDouble(priceComplete.Rows[0][columnName]);
                }
            }

            airDiffuserDataOut.Price = price;
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            // The full-open drop is computed first for every option, including those that throw
            // below.
            double fullOpenPressureDrop = this.GetTorrelioFunction("001_DpOpenDamper").Evaluate(mps);

            switch (dataIn.DamperOption)
            {
                case "100%":
                    return fullOpenPressureDrop;
                case "75%":
                    // Partial openings pass the full-open pressure drop, not the velocity, through
                    // a correction curve.
                    return this.GetTorrelioFunction("001_Dp75OpenDamperCorrection").Evaluate(fullOpenPressureDrop);
                case "50%":
                    return this.GetTorrelioFunction("001_Dp50OpenDamperCorrection").Evaluate(fullOpenPressureDrop);
                case "25%":
                    return this.GetTorrelioFunction("001_Dp25OpenDamperCorrection").Evaluate(fullOpenPressureDrop);
                // Only the four percentage strings are accepted; "-", an empty option or a null
                // option throws here.
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            // Only the exact value "Exhaust" gives 0; any other DiffuserFunction, including
            // unexpected ones, goes to the size curve.
            if (dataIn.DiffuserFunction == "Exhaust")
            {
                return 0;
            }

            // The curve is evaluated at 0, so induction is a per-size constant independent of
            // velocity; size "200" reads "002_Induction_size_200".
            return this.GetTorrelioFunction(string.Format("002_Induction_size_{0}", dataIn.CommercialSize)).Evaluate(0);
        }

        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            string functionName = string.Format("003_LwaOpenDamper_size_{0}", dataIn.CommercialSize);

            double mps = currentDataOut.Velocity;
            ITorrelioFunction torrelioFunction = this.GetTorrelioFunction(functionName);
            // The full-open sound power depends on size and velocity.
            double fullOpenSoundPower = torrelioFunction.Evaluate(mps);

            switch (dataIn.DamperOption)
            {
                case "100%":
                    return fullOpenSoundPower;
                case "75%":
                    {
                        torrelioFunction = this.GetTorrelioFunction("003_LwaOpenDamper_75");
                        // The damper correction is a fixed offset, the 75% curve read at 0, added
                        // to the full-open level, whereas pressure drop maps the full-open value
                        // through its curve.
                        return fullOpenSoundPower + torrelioFunction.Evaluate(0);
                    }

                case "50%":
                    {
                        torrelioFunction = this.GetTorrelioFunction("003_LwaOpenDamper_50");
                        return fullOpenSoundPower + torrelioFunction.Evaluate(0);
                    }

                case "25%":
                    {
                        torrelioFunction = this.GetTorrelioFunction("003_LwaOpenDamper_25");
                        return fullOpenSoundPower + torrelioFunction.Evaluate(0);
                    }

                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }
        }

        internal override double GetHorizontalRangeAt0Dot3MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            // Passes the label "0.3" so the helper applies its extra correction; the 0.5 variant
            // passes "0.5" and keeps the base curve unchanged.
            return this.GetHorizontalRangeForVelocity(dataIn, effectiveVelocityMps, "0.3");
        }

        internal override double GetHorizontalRangeAt0Dot5MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            return this.GetHorizontalRangeForVelocity(dataIn, effectiveVelocityMps, "0.5");
        }

        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            double dt = dataIn.RoomSupplyAirDt;
            // A dt of zero or above returns 0; only negative dt reaches the cold-air helper.
            if (dt >= 0)
            {
                return 0;
            }

            if (dataIn.WithCeilingEffect)
            {
                return 0;
            }

            if (dataIn.AirStreamOutlet == "100V")
            {
                return 0;
            }

            double mps = currentDataOut.Velocity;
            // Returns a double where the signature allows null, so this override never yields
            // null.
            return this.GetVerticalRangeForColdAir(dataIn, mps, dt);
        }

        internal override double GetVerticalRangeAt0Dot3Mps(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            if (dataIn.DiffuserFunction == "Exhaust")
            {
                return 0;
            }

            if (dataIn.WithCeilingEffect)
            {
                return 0;
            }

            // Lvc not valid for isothermal conditions
            double dt = dataIn.RoomSupplyAirDt;
            // Values such as 0.0005 or -0.0009 count as zero and return 0.
            if (Math.Abs(dt) < 0.001)
            {
                return 0;
            }

            double mps = currentDataOut.Velocity;

            // VerticalRange en caso de aire fr√≠o
            if (dt < 0)
            {
                return 0;
            }

            // Only a dt of at least 0.001, with a non-exhaust function and no ceiling effect, gets
            // here.
            return this.GetVerticalRangeForHotAir(dataIn, mps, dt, "0.3");
        }

        internal override double GetVerticalRangeAt0Dot5Mps(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            if (dataIn.DiffuserFunction == "Exhaust")
            {
                return 0;
            }

            if (dataIn.WithCeilingEffect)
            {
                return 0;
            }

            // Lvc not valid for isothermal conditions
            double dt = dataIn.RoomSupplyAirDt;
            if (Math.Abs(dt) < 0.001)
            {
                return 0;
            }

            double mps = currentDataOut.Velocity;

            // VerticalRange en caso de aire fr√≠o
            if (dt < 0)
            {
                return 0;
            }

            // Same path as the 0.3 variant but without the extra velocity correction.
            return this.GetVerticalRangeForHotAir(dataIn, mps, dt, "0.5");
        }

        #region private

        private double GetHorizontalRangeForVelocity(AirDiffuserDataIn dataIn, double mps, string velocityString)
        {
            // Unlike GetInduction, this needs the exact value "Supply", so an unknown function
            // value gets a range of 0 here while still getting induction.
            if (dataIn.DiffuserFunction != "Supply")
            {
                return 0;
            }

            // Only outlet "100H" has a horizontal range; any other value returns 0.
            if (dataIn.AirStreamOutlet != "100H")
            {
                return 0;
            }

            // Size "200" reads "004_HorizontalRangeAt0.5mps_size_200_WithoutCeilingEffect", the
            // base curve for both labels.
            string functionName = string.Format("004_HorizontalRangeAt0.5mps_size_{0}_WithoutCeilingEffect", dataIn.CommercialSize);
            double horizontalRange = this.GetTorrelioFunction(functionName).Evaluate(mps);

            switch (velocityString)
            {
                case "0.5":
                    break;
                case "0.3":
                    // The correction maps the base range, not the velocity, to the 0.3 range.
                    horizontalRange = this.GetTorrelioFunction("004_HorizontalRangeAt0.3mps_Correction").Evaluate(horizontalRange);
                    break;
                default:
                    throw new NotSupportedException("GetHorizontalRangeForVelocity(). Velocity not supported.");
            }

            if (!dataIn.WithCeilingEffect)
            {
                return horizontalRange;
            }

            // The ceiling correction is applied last, after any velocity correction, so for "0.3"
            // the two curves are chained.
            return this.GetTorrelioFunction("004_HorizontalRange_CeilingEffectCorrection").Evaluate(horizontalRange);
        }

        private double GetVerticalRangeForColdAir(AirDiffuserDataIn dataIn, double mps, double dt)
        {
            if (dataIn.AirStreamOutlet == "100V")
            {
                return 0;
            }

            string functionName = string.Format("005_Lvf_DT10_size_{0}", dataIn.CommercialSize);
            // The base value comes from the per-size DT10 curve, read at the velocity.
            double verticalRangeDt10 = this.GetTorrelioFunction(functionName).Evaluate(mps);

            // The factor uses |dt| and is rounded to 2 decimals before use, e.g. 0.8349 becomes
            // 0.83, so a base of 4.0 gives 3.32.
            double correctionFactor =
                Math.Round(
                    this.GetTorrelioFunction("005_Lvf_DT_CorrectionFactor").Evaluate(
                        Math.Abs(dt)),
                    2);

            return verticalRangeDt10 * correctionFactor;
        }

        private double GetVerticalRangeForHotAir(AirDiffuserDataIn dataIn, double mps, double dt, string velocityString)
        {
            if (dataIn.AirStreamOutlet == "100H")
            {
                // Outlet "100H" has no vertical range; every other outlet value continues.
                return 0;
            }

            string functionName = string.Format("006_Lvc_DT5_0.5mps_size_{0}", dataIn.CommercialSize);
            double verticalRangeDt5 = this.GetTorrelioFunction(functionName).Evaluate(mps);
            double correctionFactor =
                Math.Round(
                    this.GetTorrelioFunction("006_Lvc_DT_CorrectionFactor").Evaluate(
                        Math.Abs(dt)),
                    2);

            // As in the cold-air case, the rounded factor multiplies the base, e.g. 1.2 times a
            // base of 2.5 gives 3.0.
            double verticalRangeForHotAir = verticalRangeDt5 * correctionFactor;

            switch (velocityString)
            {
                case "0.5":
                    break;
                case "0.3":
                    // For "0.3" the scaled range is mapped through a further curve; the label
                    // check runs after both lookups, so an unknown label still evaluates them
                    // before throwing.
                    verticalRangeForHotAir = this.GetTorrelioFunction("006_Lvc_0.3mps_CorrectionFactor").Evaluate(verticalRangeForHotAir);
                    break;
                default:
                    throw new NotSupportedException("GetHorizontalRangeForVelocity(). Velocity not supported.");
            }

            return verticalRangeForHotAir;
        }

        #endregion private
    }
}
