/*
 * Computes acoustic, induction and throw-range values for the DC75ND-style circular model. Every
 * result comes from named curves fetched by GetTorrelioFunction. Size-specific curve names are
 * built from the commercial size, and a failed lookup is reported as an unsupported size. Sound
 * power is a logarithmic law in velocity, with a per-size constant and an additive damper
 * correction. Throw ranges are read at the effective velocity and, when the ceiling effect is
 * requested, passed through a correction curve.
 */
using System;
using System.Collections.Generic;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Circulars
{
    [Serializable]
    public class Dc75 : CircularBase
    {
        internal Dc75(string productId) : base(productId) { }

        /// <summary>
        /// Replaces the family lists to add square butterfly and manual dampers and frame mounting.
        /// CircularBase.GetProductCode encodes these as "-CC", "-R" and "-MM".
        /// </summary>
        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType>() { DamperType.None, DamperType.SquareButterfly, DamperType.Manual };
        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType>() { MountingType.None, MountingType.Frame, MountingType.Bridge };
        }

        /// <summary>
        /// Velocity and size are read from the current output, while the damper opening is read
        /// from the input, so the output must already hold the velocity before this is called.
        /// </summary>
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            double mps = currentDataOut.Velocity;
            string commercialSize = currentDataOut.CommercialSize;

            ITorrelioFunction function = GetTorrelioFunction("002_Lwa_DamperOpen100_Multiplier");

            // This curve is used as a constant: it is evaluated at 0 to get the slope of the
            // logarithmic law, not a value that varies with velocity.
            double multiplier = function.Evaluate(0);

            string constantFuncStr = string.Format("002_Lwa_Constant_Size_{0}", commercialSize);
            // Any failure to find the per-size constant curve is turned into
            // ArgumentOutOfRangeException naming the size, so callers see a bad size rather than a
            // lookup error.
            try
            {
                function = GetTorrelioFunction(constantFuncStr);
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException("dataIn", "CommercialSize not supported " + commercialSize);
            }
            double constant = function.Evaluate(0);

            // Math.Log is the natural logarithm. At 1 m/s the log term is 0, so db equals the size
            // constant exactly. A velocity of 0 gives negative infinity, and a negative velocity
            // gives NaN.
            double db = multiplier * Math.Log(mps) + constant;

            // Partial openings add a fixed dB offset, read by evaluating the correction curve at
            // 0. "100%" adds nothing, and any other value throws.
            switch (dataIn.DamperOption)
            {
                case "75%":
                    function = GetTorrelioFunction("002_Lwa_75_DamperOpenCorrectionFactor");
                    db += function.Evaluate(0);
                    break;

                case "50%":
                    function = GetTorrelioFunction("002_Lwa_50_DamperOpenCorrectionFactor");
                    db += function.Evaluate(0);
                    break;

                case "25%":
                    function = GetTorrelioFunction("002_Lwa_25_DamperOpenCorrectionFactor");
                    db += function.Evaluate(0);
                    break;

                case "100%":
                    break;

                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }//switch

            return db;
        }//GetSoundPower()

        /// <summary>
        /// Induction depends only on the commercial size. It is read as a constant from a per-size
        /// curve, and an unknown size is reported as out of range.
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
        /// The per-size curve gives the throw range at which the air speed falls to 0.2 m/s,
        /// without the ceiling, for the effective velocity. With WithCeilingEffect set, that range
        /// is then fed as the input to a shared correction curve.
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

            if (dataIn.WithCeilingEffect)
            {
                function = GetTorrelioFunction("003_HorizontalRange_CorrectionFactor_For_CeilingEffect");
                horizontalRange = function.Evaluate(horizontalRange);
            }

            return horizontalRange;
        }//GetHorizontalRangeAt0Dot2MpsCustom()

        /// <summary>
        /// Same sequence as the 0.2 m/s range, using the per-size curve for the 0.5 m/s terminal
        /// speed and the same ceiling correction.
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
    }//class Dc75
}//namespace
