/*
 * Provides the performance model shared by linear diffusers. Pressure drop and sound power come
 * from named curves adjusted for outlet direction, function and damper opening. Horizontal and
 * vertical throw come from curves chosen by slot count and are non-zero only for supply with the
 * matching outlet direction. DTL, terminal-velocity, critical-velocity and induction figures
 * return fixed values, and pricing throws unless a subclass overrides it.
 */
using System;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;
using TORRELIO.EasyAirDiffusers.Grilles;


namespace TORRELIO.EasyAirDiffusers.Linears
{
    [Serializable]
    public abstract class LinearBase : AirDiffuserBase
    {
        internal LinearBase(string productId) : base(productId)

        {
        }


        /// <summary>
        /// The fixed results are 0 for terminal velocity, -999 for the DTL value and 0 for critical
        /// velocity.
        /// </summary>
        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0d;
        }

        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            return -999d;
        }

        protected override double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt)
        {
            return 0d;
        }


        /// <summary>
        /// Starts from the 100H supply curve at air speed mps with the damper fully open, then
        /// corrects for outlet direction, exhaust and damper in that order. Each correction takes
        /// the previous drop as its input.
        /// </summary>
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            double dp = GetTorrelioFunction("001_Dp_Supply_100H_Damper100Open").Evaluate(mps);

            // Only "100H" and "100V" are accepted; "100H" is the base case, so it needs no
            // correction.
            switch (dataIn.AirStreamOutlet)
            {
                case "100H":
                    //no change
                    break;

                case "100V":
                    dp = GetTorrelioFunction("001_Dp_Supply_100V_AirStreamOutletCorrectionFactor").Evaluate(dp);
                    break;

                default:
                    throw new NotSupportedException("AirStreamOutlet not supported in GetPressureDrop()");
            }


            // DiffuserFunction is compared with the literal "Exhaust"; any other value skips this
            // factor.
            if (dataIn.DiffuserFunction == "Exhaust")
            {
                dp = GetTorrelioFunction("001_Dp_Exhaust_CorrectionFactor").Evaluate(dp);
            }

            // Accepts 100%, 75%, 50% and 25%, so 75% works here although grilles reject it; other
            // strings throw.
            switch (dataIn.DamperOption)
            {

                case "100%":
                    break;
                case "75%":
                    dp = GetTorrelioFunction("001_Dp_75_DamperOpenCorrectionFactor").Evaluate(dp);
                    break;
                case "50%":
                    dp = GetTorrelioFunction("001_Dp_50_DamperOpenCorrectionFactor").Evaluate(dp);
                    break;
                case "25%":
                    dp = GetTorrelioFunction("001_Dp_25_DamperOpenCorrectionFactor").Evaluate(dp);
                    break;

                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }

            return dp;
        }

        /// <summary>
        /// Always throws NotSupportedException; StarTr overrides it.
        /// </summary>
        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            throw new NotSupportedException();
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            return 0d;
        }

        /// <summary>
        /// Reads the level for the slot count from its curve at the velocity already stored in
        /// currentDataOut, then adds a damper correction. Slot counts outside 1 to 4 throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            double velocity = currentDataOut.Velocity;
            ITorrelioFunction torrelioFunction;
            switch (dataIn.Slots)
            {
                case 1:
                    torrelioFunction = GetTorrelioFunction("002_Lwa_1Slot_Damper100Open");
                    break;
                case 2:
                    torrelioFunction = GetTorrelioFunction("002_Lwa_2Slot_Damper100Open");
                    break;
                case 3:
                    torrelioFunction = GetTorrelioFunction("002_Lwa_3Slot_Damper100Open");
                    break;
                case 4:
                    torrelioFunction = GetTorrelioFunction("002_Lwa_4Slot_Damper100Open");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("dataIn", "Slots out of range in GetSoundPower().");
            }
            double lwa = torrelioFunction.Evaluate(velocity);


            switch (dataIn.DamperOption)
            {

                case "100%":
                    break;
                case "75%":
                    {
                        var correctionFactorTorrelioFunction = GetTorrelioFunction("002_Lwa_75_DamperOpenCorrectionFactor");
                        // Correction curves are evaluated at 0, so each adds a fixed amount to the
                        // level regardless of velocity.
                        lwa += correctionFactorTorrelioFunction.Evaluate(0d);
                        break;
                    }
                case "50%":
                    {
                        var correctionFactorTorrelioFunction = GetTorrelioFunction("002_Lwa_50_DamperOpenCorrectionFactor");
                        lwa += correctionFactorTorrelioFunction.Evaluate(0d);
                        break;
                    }
                case "25%":
                    {
                        var correctionFactorTorrelioFunction = GetTorrelioFunction("002_Lwa_25_DamperOpenCorrectionFactor");
                        lwa += correctionFactorTorrelioFunction.Evaluate(0d);
                        break;
                    }


                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }


            return lwa;
        }

        /// <summary>
        /// Both custom range methods go through GetHorizontalRangeForVelocity and differ only in
        /// the velocity label put into the curve name.
        /// </summary>
        internal override double GetHorizontalRangeAt0Dot2MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            return GetHorizontalRangeForVelocity(dataIn, effectiveVelocityMps, "0.2");
        }

        internal override double GetHorizontalRangeAt0Dot5MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            return GetHorizontalRangeForVelocity(dataIn, effectiveVelocityMps, "0.5");

        }

        /// <summary>
        /// Returns 0 for exhaust, a horizontal outlet or ceiling effect; only a supply diffuser
        /// with a vertical outlet and no ceiling effect gets a computed range.
        /// </summary>
        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {

            if (dataIn.DiffuserFunction == "Exhaust")
                return 0d;

            if (dataIn.AirStreamOutlet == "100H")
                return 0d;

            if (dataIn.WithCeilingEffect)
            {
                return 0d;
            }
            else
            {


                double mps = currentDataOut.Velocity;


                // Example: 3 slots give "004_Lv_3Way_DT=0C", which is evaluated at the stored
                // velocity.
                string fnRangeName = string.Format("004_Lv_{0}Way_DT=0C", dataIn.Slots);
                var fnRangeByDt0 = GetTorrelioFunction(fnRangeName);

                var fnCorrectionByDt = GetTorrelioFunction("004_Lv_DT_CorrectionFactor");
                var rangeByDt0 = fnRangeByDt0.Evaluate(mps);
                // The DT factor is rounded to two decimals with Math.Round's default
                // midpoint-to-even rule before it scales the range.
                var correctionFactorByDt = Math.Round(fnCorrectionByDt.Evaluate(dataIn.RoomSupplyAirDt), 2);
                return rangeByDt0 * correctionFactorByDt;
            }

        }


        private double GetHorizontalRangeForVelocity(AirDiffuserDataIn dataIn, double mps, string velocityString)
        {

            // Only supply with the "100H" outlet yields a range; every other combination returns
            // 0.
            if (dataIn.DiffuserFunction != "Supply") return 0d;
            if (dataIn.AirStreamOutlet != "100H") return 0d;

            int slots = dataIn.Slots;
            // Example: velocityString "0.5" and 2 slots build
            // "003_HorizontalRangeAt0.5mps_2Way_WithoutCeilingEffect", which is read at mps.
            string fnName = string.Format("003_HorizontalRangeAt{0}mps_{1}Way_WithoutCeilingEffect", velocityString, slots);
            double horizontalRange = GetTorrelioFunction(fnName).Evaluate(mps);

            // With ceiling effect, the no-ceiling range first goes through the ceiling correction
            // curve, which takes the range as input, and is then multiplied by the DT multiplier.
            if (dataIn.WithCeilingEffect)
            {
                horizontalRange = GetTorrelioFunction("003_HorizontalRange_CorrectionFactor_For_CeilingEffect").Evaluate(horizontalRange);
                double correctionFactor = GetHorizontalRangeMultiplierByDtEffect(dataIn.RoomSupplyAirDt);
                horizontalRange *= correctionFactor;
            }

            return horizontalRange;


        }

        private double GetHorizontalRangeMultiplierByDtEffect(double dt)
        {
            return GetTorrelioFunction("HorizontalRange_DT_Correction").Evaluate(dt);
        }
    }
}
