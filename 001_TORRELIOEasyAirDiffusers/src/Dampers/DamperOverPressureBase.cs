/*
 * Computes over-pressure damper results from catalogue functions looked up by key: pressure drop
 * from "Dp" and sound power from "Lwa", both evaluated at an air velocity. The product code is the
 * product id followed by the width and height.
 */
#define isL
#define isD

using System;
using System.Text;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Dampers {
    [Serializable]
    public abstract class DamperOverPressureBase : DamperBase {
        #region Constructors

        internal DamperOverPressureBase(string productId) : base(productId) { }

        #endregion

        #region Public methods

        public override string GetProductCode(AirDiffuserDataIn dataIn) {
            var sbProductCode = new StringBuilder("");

            sbProductCode.Append(dataIn.ProductId);
            // For width 600 and height 400 this appends " 600 X 400".
            sbProductCode.Append($" {dataIn.Width} X {dataIn.Height}");
            return sbProductCode.ToString();
        }

        #endregion

        #region Internal protected methods

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps) {
            var function = GetTorrelioFunction("Dp");

            return function.Evaluate(mps);
        }

        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut) {
            var function        =   GetTorrelioFunction("Lwa");
            // Reads the velocity already stored in the current output, so that velocity must be
            // computed before the sound power.
            var v               =   currentDataOut.Velocity;
            return function.Evaluate(v);
        }

        #endregion
    }
}
