/*
 * Adapts the air diffuser base to dampers, which have no terminal velocity, induction or ceiling
 * effect, so those calculations return zero. The horizontal-range temperature difference returns
 * −999, and pricing throws NotSupportedException.
 */
using System;

namespace TORRELIO.EasyAirDiffusers.Dampers {
    [Serializable]
    public abstract class DamperBase : AirDiffuserBase {
        #region Constructors

        internal DamperBase(string productId) : base(productId) {}

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns zero for any input, because no terminal velocity applies to a damper.
        /// </summary>
        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn,
                                                           AirDiffuserDataOut currentDataOut) {
            return 0.0;
        }

        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt,
                                                        double horizontalRange) {
            // Not needed for dampers
            return -999.0;
        }

        protected override double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt) {
            return 0.0;
        }

        /// <summary>
        /// The insect-screen flag is set after ResetAllCanHave(false), so the reset cannot undo it.
        /// The screen is the one other option switched back on.
        /// </summary>
        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn) {
            defaultAirDiffuserDataIn.DamperType     = DamperType.None;
            defaultAirDiffuserDataIn.MountingType   = MountingType.None;
            defaultAirDiffuserDataIn.FixingType     = FixingType.None;
            defaultAirDiffuserDataIn.FinishType     = FinishType.Standard;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
            defaultAirDiffuserDataIn.OtherOptions.CanHaveMetallicScreenAgainstInsects = true;
        }

        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Dampers report zero induction whatever the input.
        /// </summary>
        internal override double GetInduction(AirDiffuserDataIn dataIn) {
            return 0.0;
        }

        #endregion
    }
}
