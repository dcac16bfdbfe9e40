/*
 * Computes sound power, induction and throw ranges for the DR50 circular model from named curves.
 * Size-specific curve names are built from the commercial size, and a failed lookup is rethrown as
 * an unsupported-size error. Sound power reads a per-size curve at the current velocity and adds a
 * constant correction for partly open dampers. Throw ranges are read at the effective velocity
 * and, when the ceiling effect applies, pass through a shared correction curve. Product code,
 * pressure drop and option lists come from CircularBase.
 */
using System;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Circulars
{
    [Serializable]
    public class Dr50 : CircularBase
    {
        internal Dr50(string productId) : base(productId) { }

        /// <summary>
        /// Velocity and size come from the current output, and the damper opening from the input.
        /// Unlike a logarithmic law, the per-size curve maps velocity directly to dB for a fully
        /// open damper.
        /// </summary>
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            double v = currentDataOut.Velocity;
            string commercialSize = currentDataOut.CommercialSize;

            string functionName = string.Format("002_Lwa_{0}_Damper100Open", commercialSize);

            ITorrelioFunction function;
            // Any exception during the lookup, not only a missing name, is replaced by
            // ArgumentOutOfRangeException that names the commercial size.
            try
            {
                function = base.GetTorrelioFunction(functionName);
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException("dataIn", "CommercialSize not supported " + commercialSize);
            }
            double dB = function.Evaluate(v);

            // The correction curves are evaluated at 0, so each opening adds the same dB offset at
            // every velocity. "100%" leaves the value as it is, and any other text throws
            // NotSupportedException.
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
        /// Induction is a per-size constant, read by evaluating that size's curve at 0. An unknown
        /// size is reported as out of range.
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

        /// <summary>
        /// Gives the throw range to a 0.2 m/s terminal speed for the effective velocity, first
        /// without the ceiling. The ceiling correction takes that range as its input, not the
        /// velocity.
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

            // The ceiling correction curve is shared by all sizes, so its lookup is not wrapped as
            // a size error.
            if (dataIn.WithCeilingEffect)
            {
                function = GetTorrelioFunction("003_HorizontalRange_CorrectionFactor_For_CeilingEffect");
                horizontalRange = function.Evaluate(horizontalRange);
            }

            return horizontalRange;
        }//GetHorizontalRangeAt0Dot2MpsCustom()

        /// <summary>
        /// Same steps as the 0.2 m/s range, but with the per-size curve for a 0.5 m/s terminal
        /// speed.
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
    }//class Dr50
}//namespace
