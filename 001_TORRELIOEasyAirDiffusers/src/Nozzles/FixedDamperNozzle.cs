/*
 * Sizes a nozzle whose damper type is limited to None. Pressure drop and sound power come from
 * full-open curves at the velocity, corrected by the DamperOption opening, with "-" treated like
 * "100%". Induction, horizontal throw and vertical range are read from per-size curves chosen by
 * function mode, outlet string and temperature difference, and the private helpers take a "0.3" or
 * "0.5" label for an extra correction. Prices come from the shared "TLA" table for "TLA" and
 * "TLAT" products only, and maximum terminal velocity, critical velocity and dt at horizontal
 * range are fixed constants.
 */
namespace TORRELIO.EasyAirDiffusers.Nozzles
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using TORRELIO.EasyAirDiffusers.Common;
    using TORRELIO.EasyAirDiffusers.Data;

    /// <summary>   A fixed damper nozzle. </summary>
    [Serializable]
    public class FixedDamperNozzle : NozzleBase
    {
        internal FixedDamperNozzle(string productId)
            : base(productId)
        {
        }

        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder productCodeStringBuilder = new StringBuilder(dataIn.ProductId);
            productCodeStringBuilder.Append(" ");
            // ProductId "P" and size "200" give "P 200"; no damper suffix is ever added here.
            productCodeStringBuilder.Append(dataIn.CommercialSize);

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
            // Fixed at 0 whatever the dt.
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
            // Only None is offered, so this class's product code never selects the "-CT" price
            // column.
            return new List<DamperType> { DamperType.None };
        }

        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            string productId = this.GetProductId();
            // Products other than "TLA" and "TLAT" are priced at 0 without any table being read.
            if (productId != "TLA" && productId != "TLAT")
            {
                airDiffuserDataOut.Price = 0;
                return;
            }

            string productCode = airDiffuserDataOut.ProductCode;
            double price = 0;
            DataTable priceComplete;
            // The table is fetched under "TLA" for both ids; the id only picks the column.
            priceComplete = DataBase.GetPriceDataTable("TLA");
            if (priceComplete != null)
            {
                string commercialSize = airDiffuserDataOut.CommercialSize;
                // Size "200" gives the filter "Size=200", unquoted.
                string filter = string.Format("Size={0}", commercialSize);
                priceComplete = DataBase.Select(
                    priceComplete,
                    filter);
                // A missing table, or any row count other than one, leaves the price at 0.
                if ((priceComplete != null) &&
                    (priceComplete.Rows.Count == 1))
                {
                    string columnName = productId;
                    // GetProductCode here never appends "-CT", so the plain product column is used
                    // unless ProductCode was set to a value containing that suffix.
                    if (productCode.Contains("-CT"))
                    {
                        columnName += "-CT";
                    }

                    // A column absent from the table throws here instead of giving 0.
                    price = Convert.ToDouble(priceComplete.Rows[0][columnName]);
                }
            }

            airDiffuserDataOut.Price = price;
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            // Computed before the option is checked, so it runs even when the option throws.
            double fullOpenPressureDrop = this.GetTorrelioFunction("001_DpOpenDamper").Evaluate(mps);

            switch (dataIn.DamperOption)
            {
                // "-" is handled like "100%" and returns the uncorrected full-open drop; the
                // adjustable nozzle class throws on it.
                case "-":
                case "100%":
                    return fullOpenPressureDrop;
                case "75%":
                    // Partial openings pass the full-open drop, not the velocity, through the
                    // correction curve.
                    return this.GetTorrelioFunction("001_Dp75OpenDamperCorrection").Evaluate(fullOpenPressureDrop);
                case "50%":
                    return this.GetTorrelioFunction("001_Dp50OpenDamperCorrection").Evaluate(fullOpenPressureDrop);
                case "25%":
                    return this.GetTorrelioFunction("001_Dp25OpenDamperCorrection").Evaluate(fullOpenPressureDrop);
                default:
                    // Any other string, including null or empty, throws.
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            // Only "Exhaust" gives 0; every other DiffuserFunction value reads the size curve.
            if (dataIn.DiffuserFunction == "Exhaust")
            {
                return 0;
            }

            // Evaluated at 0, so induction is one constant per size, e.g. from
            // "002_Induction_size_200".
            return this.GetTorrelioFunction(string.Format("002_Induction_size_{0}", dataIn.CommercialSize)).Evaluate(0);
        }

        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            string functionName = string.Format("003_LwaOpenDamper_size_{0}", dataIn.CommercialSize);

            double mps = currentDataOut.Velocity;
            ITorrelioFunction torrelioFunction = this.GetTorrelioFunction(functionName);
            double predictedNoise = torrelioFunction.Evaluate(mps);
            switch (dataIn.DamperOption)
            {
                // As in GetPressureDrop, "-" counts as fully open.
                case "-":
                case "100%":
                    return predictedNoise;
                case "75%":
                    {
                        torrelioFunction = this.GetTorrelioFunction("003_LwaOpenDamper_75");
                        // The opening correction is a fixed offset read at 0 and added to the
                        // full-open level, rather than a mapping of it.
                        return predictedNoise + torrelioFunction.Evaluate(0);
                    }

                case "50%":
                    {
                        torrelioFunction = this.GetTorrelioFunction("003_LwaOpenDamper_50");
                        return predictedNoise + torrelioFunction.Evaluate(0);
                    }

                case "25%":
                    {
                        torrelioFunction = this.GetTorrelioFunction("003_LwaOpenDamper_25");
                        return predictedNoise + torrelioFunction.Evaluate(0);
                    }

                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }
        }

        #region HorizontalRange
        
        internal override double GetHorizontalRangeAt0Dot3MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            // "0.3" makes the helper apply its extra range correction; the 0.5 variant uses the
            // base curve as it is.
            return this.GetHorizontalRangeForVelocity(dataIn, effectiveVelocityMps, "0.3");
        }

        internal override double GetHorizontalRangeAt0Dot5MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            return this.GetHorizontalRangeForVelocity(dataIn, effectiveVelocityMps, "0.5");
        }

        #endregion HorizontalRange

        #region VerticalRange

        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            double dt = dataIn.RoomSupplyAirDt;
            // Zero or positive dt returns 0; only negative dt reaches the cold-air helper.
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
            // Never null, despite the nullable return type.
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
            // A dt strictly between -0.001 and 0.001 counts as zero, e.g. 0.0005 returns 0.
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

            // Reached only for a dt of at least 0.001, a non-exhaust function and no ceiling
            // effect.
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

            // Same checks as the 0.3 variant, without the extra velocity correction in the helper.
            return this.GetVerticalRangeForHotAir(dataIn, mps, dt, "0.5");
        }

        #region private

        private double GetHorizontalRangeForVelocity(AirDiffuserDataIn dataIn, double mps, string velocityString)
        {
            // Requires exactly "Supply", while GetInduction only excludes "Exhaust", so another
            // function value gets induction but zero range.
            if (dataIn.DiffuserFunction != "Supply")
            {
                return 0;
            }

            // Any outlet other than "100H" has no horizontal range.
            if (dataIn.AirStreamOutlet != "100H")
            {
                return 0;
            }

            string functionName = string.Format("004_HorizontalRangeAt0.5mps_size_{0}_WithoutCeilingEffect", dataIn.CommercialSize);
            // The same per-size base curve serves both labels, e.g. size "200" reads
            // "004_HorizontalRangeAt0.5mps_size_200_WithoutCeilingEffect".
            double horizontalRange = this.GetTorrelioFunction(functionName).Evaluate(mps);

            switch (velocityString)
            {
                case "0.5":
                    break;
                case "0.3":
                    // Maps the base range itself, not the velocity, to the 0.3 figure.
                    horizontalRange = this.GetTorrelioFunction("004_HorizontalRangeAt0.3mps_Correction").Evaluate(horizontalRange);
                    break;
                default:
                    throw new NotSupportedException("GetHorizontalRangeForVelocity(). Velocity not supported.");
            }

            if (!dataIn.WithCeilingEffect)
            {
                return horizontalRange;
            }

            // The ceiling correction runs last, so for "0.3" it applies to the already corrected
            // range.
            return this.GetTorrelioFunction("004_HorizontalRange_CeilingEffectCorrection").Evaluate(horizontalRange);
        }

        private double GetVerticalRangeForColdAir(AirDiffuserDataIn dataIn, double mps, double dt)
        {
            if (dataIn.AirStreamOutlet == "100V")
            {
                return 0;
            }

            string functionName = string.Format("005_Lvf_DT10_size_{0}", dataIn.CommercialSize);
            // The base value comes from the per-size DT10 curve at the velocity.
            double verticalRangeDt10 = this.GetTorrelioFunction(functionName).Evaluate(mps);

            // The factor is read at |dt| and rounded to 2 decimals, e.g. 0.8349 becomes 0.83, and
            // a base of 4.0 then gives 3.32.
            double correctionFactor =
                Math.Round(
                    this.GetTorrelioFunction("005_Lvf_DT_CorrectionFactor").Evaluate(
                        Math.Abs(dt)),
                    2);

            return verticalRangeDt10 * correctionFactor;
        }

        private double GetVerticalRangeForHotAir(AirDiffuserDataIn dataIn, double mps, double dt, string velocityString)
        {
            // "100H" gives no vertical range; any other outlet continues.
            if (dataIn.AirStreamOutlet == "100H")
            {
                return 0;
            }

            string functionName = string.Format("006_Lvc_DT5_0.5mps_size_{0}", dataIn.CommercialSize);
            double verticalRangeDt5 = this.GetTorrelioFunction(functionName).Evaluate(mps);
            double correctionFactor =
                Math.Round(
                    this.GetTorrelioFunction("006_Lvc_DT_CorrectionFactor").Evaluate(
                        Math.Abs(dt)),
                    2);

            // Base times rounded factor, e.g. 2.5 times 1.2 gives 3.0, which is already the 0.5
            // result.
            double verticalRangeForHotAir = verticalRangeDt5 * correctionFactor;

            switch (velocityString)
            {
                case "0.5":
                    break;
                case "0.3":
                    // For "0.3" this result is mapped through a further curve; the label is
                    // checked only after both lookups have run.
                    verticalRangeForHotAir = this.GetTorrelioFunction("006_Lvc_0.3mps_CorrectionFactor").Evaluate(verticalRangeForHotAir);
                    break;
                default:
                    throw new NotSupportedException("GetHorizontalRangeForVelocity(). Velocity not supported.");
            }

            return verticalRangeForHotAir;
        }

        #endregion private
        #endregion VerticalRange
    }
}
