using System;

namespace TORRELIO.EasyAirDiffusers.AirIntakes {
    /// <summary>
    /// Base class for air intakes.
    /// </summary>
    [Serializable]
    public abstract class AirIntakeBase : AirDiffuserBase {

        /// <summary>
        /// Creates an instance of AirIntakeBase.
        /// </summary>
        /// <param name="productId">
        /// Id of the product. For example "Tae", "Trr".
        /// </param>
        internal AirIntakeBase(string productId) : base(productId) {
        }

        /// <summary>
        /// Intakes have no air throw, so the terminal velocity is 0.
        /// </summary>
        internal override double GetMaxTerminalAirVelocity(
            AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut) {

            return 0; // meters
        }

        /// <summary>
        /// -999 marks "not applicable" because 0 is a valid horizontal range for diffusers. Callers
        /// must check for it before using the value as a distance.
        /// </summary>
        internal override double GetDtAtHorizontalRange(
            bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange) {

            // For air intakes don't exists the horizontal range so is returned -999 for the
            // horizontal range, because 0 in proper horizontal range for diffusers.
            return -999;
        }

        protected override double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt) {
            return 0; // m/s.
        }

        /// <summary>
        /// Clears every option flag, then allows only the insect screen, so it is the one extra
        /// option an intake can offer by default.
        /// </summary>
        internal override void FillDefaultDataInWithDefaultOptions(
            AirDiffuserDataIn defaultAirDiffuserDataIn) {

            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.None;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;

            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
            defaultAirDiffuserDataIn.OtherOptions.CanHaveMetallicScreenAgainstInsects = true;
        }

        /// <summary>
        /// Intakes report no induction.
        /// </summary>
        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut) {
            throw new NotSupportedException();
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn) {
            return 0;
        }
    }
}
