/*
 * Computes induction, sound power and throw ranges for the DR75 circular model from named curves
 * held by the base class. Each size-specific curve name is formed from the commercial size, and
 * any lookup failure becomes an unsupported-size error. Sound power is the fully open per-size
 * curve at the current velocity, plus a fixed dB offset for a partial damper opening. Throw ranges
 * evaluate a per-size curve at the effective velocity, then optionally apply the shared
 * ceiling-effect correction. Product code, pressure drop and option lists come from CircularBase.
 */
using System;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Circulars
{
    [Serializable]
    public class Dr75 : CircularBase
    {
        internal Dr75(string productId) : base(productId) { }

        /// <summary>
        /// Induction does not depend on velocity. The per-size curve is evaluated at 0 and returned
        /// as is.
        /// </summary>
        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            string commercialSize = dataIn.CommercialSize;
            string funcStr = string.Format("004_Induction_{0}", commercialSize);
            ITorrelioFunction function;
            try
            {
                function = GetTorrelioFunction(funcStr);
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException("dataIn", "CommercialSize not supported " + commercialSize);
            }

            return function.Evaluate(0);
        }//GetInduction()

        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // The current output must already hold the velocity and commercial size. Only the
            // damper opening is taken from the input.
            double v = currentDataOut.Velocity;
            string commercialSize = currentDataOut.CommercialSize;

            string functionName = string.Format("002_Lwa_{0}_Damper100Open", commercialSize);

            ITorrelioFunction function;
            // Wrapping the lookup means any error fetching the per-size curve is reported as an
            // out-of-range commercial size.
            try
            {
                function = GetTorrelioFunction(functionName);
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException("dataIn", "CommercialSize not supported " + commercialSize);
            }
            double dB = function.Evaluate(v);

            // Each partial opening adds a constant read from its correction curve at 0. For
            // example, "50%" adds the 50% curve's value at 0 to the open-damper dB. "100%" adds
            // nothing, and unknown text throws.
            switch (dataIn.DamperOption)
            {
                case "75%":
                    function = GetTorrelioFunction("002_Lwa_75_DamperOpenCorrectionFactor");
                    dB += function.Evaluate(0);
                    break;

                case "50%":
                    function = GetTorrelioFunction("002_Lwa_50_DamperOpenCorrectionFactor");
                    dB += function.Evaluate(0);
                    break;

                case "25%":
                    function = GetTorrelioFunction("002_Lwa_25_DamperOpenCorrectionFactor");
                    dB += function.Evaluate(0);
                    break;

                case "100%":
                    break;

                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }//switch

            return dB;
        }//GetSoundPower()

        /// <summary>
        /// The effective velocity is fed into the per-size curve for the range to a 0.2 m/s
        /// terminal speed, first without the ceiling.
        /// </summary>
        internal override double GetHorizontalRangeAt0Dot2MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            double v = effectiveVelocityMps;
            string commercialSize = dataIn.CommercialSize;

            string funcStr = string.Format("003_HorizontalRangeAt0.2mps_{0}_WithoutCeilingEffect", commercialSize);

            ITorrelioFunction function;
            try
            {
                function = GetTorrelioFunction(funcStr);
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException("dataIn", "CommercialSize not supported " + commercialSize);
            }

            double horizontalRange = function.Evaluate(v);

            // With the ceiling effect, the uncorrected range itself becomes the input of the
            // correction curve, so the corrected range is a function of the plain range.
            if (dataIn.WithCeilingEffect)
            {
                function = GetTorrelioFunction("003_HorizontalRange_CorrectionFactor_For_CeilingEffect");
                horizontalRange = function.Evaluate(horizontalRange);
            }

            return horizontalRange;
        }//GetHorizontalRangeAt0Dot2MpsCustom()

        /// <summary>
        /// Mirrors the 0.2 m/s method, using the per-size curve for a 0.5 m/s terminal speed and
        /// the same optional ceiling correction.
        /// </summary>
        internal override double GetHorizontalRangeAt0Dot5MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            double v = effectiveVelocityMps;
            string commercialSize = dataIn.CommercialSize;

            string funcStr = string.Format("003_HorizontalRangeAt0.5mps_{0}_WithoutCeilingEffect", commercialSize);

            ITorrelioFunction function;
            try
            {
                function = GetTorrelioFunction(funcStr);
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException("dataIn", "CommercialSize not supported " + commercialSize);
            }

            double horizontalRange = function.Evaluate(v);

            if (dataIn.WithCeilingEffect)
            {
                function = GetTorrelioFunction("003_HorizontalRange_CorrectionFactor_For_CeilingEffect");
                horizontalRange = function.Evaluate(horizontalRange);
            }
            return horizontalRange;
        }
    }//class Dr75
}//namespace
