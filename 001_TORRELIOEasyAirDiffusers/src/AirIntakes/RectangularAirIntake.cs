/*
 * Builds the product code, pressure drop and sound power for a rectangular air intake. Each figure
 * comes from the input data plus curves fetched by fixed string keys through GetTorrelioFunction.
 * Pressure drop depends only on velocity, while sound power also depends on Width.
 */
using System;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.AirIntakes {
    /// <summary>
    /// Rectangular air intake (see <see cref="AirIntakeBase"/>).
    /// </summary>
    [Serializable]
    public class RectangularAirIntake : AirIntakeBase {
        internal RectangularAirIntake(string productId) : base(productId) {
        }

        public override string GetProductCode(AirDiffuserDataIn dataIn) {

            // Example: "TAE 150 X 500-MI"

            StringBuilder sb = new StringBuilder("TAE ");
            // For Width 150 and Height 500 this gives "TAE 150 X 500".
            sb.Append(string.Format("{0} X {1}", dataIn.Width, dataIn.Height));

            // With the insect screen option set, the example becomes "TAE 150 X 500-MI".
            if (dataIn.OtherOptions.MetallicScreenAgainstInsects)
                sb.Append("-MI");
            return sb.ToString();
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps) {

            string code = "001_Dp";

            // One curve serves every size, so dataIn does not affect the result.
            ITorrelioFunction torrelioFunction = GetTorrelioFunction(code);
            return torrelioFunction.Evaluate(mps);
        }

        internal override double GetSoundPower(AirDiffuserDataIn dataIn,
            AirDiffuserDataOut currentDataOut) {

            double velocity = currentDataOut.Velocity;
            ITorrelioFunction torrelioFunction = GetTorrelioFunction("002_Lwa_Log_Multiplier");
            // Evaluating at 0 turns this curve into a constant.
            double multiplier = torrelioFunction.Evaluate(0);

            // K
            string code = "002_Lwa_K";
            torrelioFunction = GetTorrelioFunction(code);
            double kResult = torrelioFunction.Evaluate(dataIn.Width);

            // Math.Log is the natural logarithm, so velocity must be positive for a finite result.
            // For example, a multiplier of 10 at 2 m/s adds about 6.93 to K.
            return (multiplier * Math.Log(velocity)) + kResult;
        }
    }
}
