/*
 * Computes pressure drop, induction, sound power and horizontal and vertical throw for a circular
 * diffuser. It reads curves by string keys, most of which embed CommercialSize. Many curves are
 * evaluated at 0 and so act as per-size constants. Any exception while fetching or evaluating a
 * size-specific curve is replaced by a plain Exception naming the size, which discards the
 * original. DamperOption values other than "100%", "75%", "50%" and "25%" raise
 * NotSupportedException. Both horizontal ranges share one helper that differs only by the
 * target-velocity text in the keys.
 */
using System;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Circulars {
    /// <summary>
    /// Circular diffuser (see <see cref="CircularBase"/>) type Drz.
    /// </summary>
    [Serializable]
    public class CircularDiffuser : CircularBase {
        internal CircularDiffuser(string productId) : base(productId) {
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps) {

            // A CommercialSize of 200 yields the key "001_Dp_100_Size_200".
            string code = string.Format("001_Dp_100_Size_{0}", dataIn.CommercialSize);
            double ret;

            try {
                ret = GetTorrelioFunction(code).Evaluate(mps);
            }
            catch (Exception) {
                throw new Exception(string.Format(
                    "Error in GetPressureDrop(). No data for size ({0})",
                    dataIn.CommercialSize));
            }

            // Each partial-opening curve takes the fully open drop as its input and maps it to a
            // corrected drop. A null option falls to the default case and throws.
            switch (dataIn.DamperOption) {
                case "75%":
                    ret = GetTorrelioFunction("001_Dp_75_DamperOpenCorrectionFactor").Evaluate(ret);
                    break;
                case "50%":
                    ret = GetTorrelioFunction("001_Dp_50_DamperOpenCorrectionFactor").Evaluate(ret);
                    break;
                case "25%":
                    ret = GetTorrelioFunction("001_Dp_25_DamperOpenCorrectionFactor").Evaluate(ret);
                    break;
                case "100%":
                    break;
                default:
                    throw new NotSupportedException(
                        "DamperOption not supported in GetPressureDrop()");
            }
            return ret;
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn) {

            string code = string.Format("004_Induction_{0}", dataIn.CommercialSize);
            double ret;

            try {
                // Induction is a per-size constant and does not depend on velocity.
                ret = GetTorrelioFunction(code).Evaluate(0);
            }
            catch (Exception) {
                throw new Exception(string.Format(
                    "Error in GetInduction(). No data for size ({0})",
                    dataIn.CommercialSize));
            }
            return ret;
        }

        internal override double GetSoundPower(
            AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut) {

            double velocity = currentDataOut.Velocity;
            ITorrelioFunction torrelioFunction = GetTorrelioFunction("002_Lwa_Ln_Multiplier");
            double multiplier = torrelioFunction.Evaluate(0);
            double k;

            // The size is embedded in the key, so each size has its own K.
            string code = string.Format("002_Lwa_K_{0}", dataIn.CommercialSize);
            try {
                torrelioFunction = GetTorrelioFunction(code);
                k = torrelioFunction.Evaluate(0);
            }
            catch (Exception) {
                throw new Exception(string.Format(
                    "Error in GetSoundPower(). No data for size ({0})",
                    dataIn.CommercialSize));
            }
            // This is the fully open sound power: the multiplier times ln(velocity), plus K, so
            // velocity must be positive.
            double ret = (multiplier * Math.Log(velocity)) + k;

            // Damper Opening Correction Factor
            switch (dataIn.DamperOption) {
                // Unlike pressure drop, the damper correction here is a constant offset added to
                // the result rather than a function of it.
                case "75%":
                    torrelioFunction = GetTorrelioFunction("002_Lwa_75_DamperOpenCorrectionFactor");
                    ret += torrelioFunction.Evaluate(0);
                    break;
                case "50%":
                    torrelioFunction = GetTorrelioFunction("002_Lwa_50_DamperOpenCorrectionFactor");
                    ret += torrelioFunction.Evaluate(0);
                    break;
                case "25%":
                    torrelioFunction = GetTorrelioFunction("002_Lwa_25_DamperOpenCorrectionFactor");
                    ret += torrelioFunction.Evaluate(0);
                    break;
                case "100%":
                    break;
                default:
                    throw new NotSupportedException(
                        "DamperOption not supported in GetSoundPower()");
            }
            return ret;
        }

        internal override double GetHorizontalRangeAt0Dot2MpsCustom(
            AirDiffuserDataIn dataIn, double effectiveVelocityMps) {

            // This builds keys such as "003_Lh_0.2mps_k" and "003_Lh_0.2mps_a_size_200".
            return GetHorizontalRangeForVelocity(dataIn, effectiveVelocityMps, "0.2");
        }

        internal override double GetHorizontalRangeAt0Dot5MpsCustom(
            AirDiffuserDataIn dataIn, double effectiveVelocityMps) {

            return GetHorizontalRangeForVelocity(dataIn, effectiveVelocityMps, "0.5");
        }

        /// <summary>
        /// The result is (slope(size) times velocity plus k) times a multiplier taken from
        /// RoomSupplyAirDt. This method always returns a value, never null.
        /// </summary>
        internal override double? GetVerticalRange(
            AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut) {

            double velocity = currentDataOut.Velocity;
            string code = "005_Lv_DT0_k"; // In meters
            double ret = GetTorrelioFunction(code).Evaluate(0);

            code = "005_Lv_DT0_a_size_" + dataIn.CommercialSize;
            double b;
            try {
                b = GetTorrelioFunction(code).Evaluate(0);
            }
            catch (Exception) {
                throw new Exception("Error in GetVerticalRange(). No data for size ("
                    + dataIn.CommercialSize + ")");
            }
            ret = (b * velocity) + ret;

            double supplyAirDt = dataIn.RoomSupplyAirDt;
            code = "005_Lv_DT_Multiplier";
            // This is the only factor here evaluated at a real input, the supply air temperature
            // difference.
            double aux = GetTorrelioFunction(code).Evaluate(supplyAirDt);
            ret *= aux; // In meters

            return ret;
        }

        /// <summary>
        /// The result is linear in mps, with a shared intercept and a per-size slope, optionally
        /// scaled by a ceiling factor.
        /// </summary>
        private double GetHorizontalRangeForVelocity(
            AirDiffuserDataIn dataIn, double mps, string finalVelocityString) {

            string code = string.Format("003_Lh_{0}mps_k", finalVelocityString);
            ITorrelioFunction torrelioFunction = GetTorrelioFunction(code);
            double ret = torrelioFunction.Evaluate(0);

            code = string.Format(
                "003_Lh_{0}mps_a_size_{1}", finalVelocityString, dataIn.CommercialSize);
            // Only the slope lookup is wrapped. A failure in the intercept lookup or in the
            // slope's Evaluate propagates unchanged.
            try {
                torrelioFunction = GetTorrelioFunction(code);
            }
            catch (Exception) {
                throw new Exception(string.Format(
                    "Error in GetHorizontalRangeAtxxMps(). No data for size ({0})",
                    dataIn.CommercialSize));
            }
            // With intercept 1.0, slope 2.5 and 3 m/s, the range is 8.5 m before any ceiling
            // factor.
            ret = (torrelioFunction.Evaluate(0) * mps) + ret;

            // Ceiling Effect:
            if (dataIn.WithCeilingEffect) {
                // The ceiling factor multiplies the whole range, so a factor of 1.3 turns 8.5 m
                // into 11.05 m.
                code = "003_Lh_CeilingEffect";
                torrelioFunction = GetTorrelioFunction(code);
                double aux = torrelioFunction.Evaluate(0);
                ret *= aux;
            }
            return ret; // In meters
        }
    }
}
