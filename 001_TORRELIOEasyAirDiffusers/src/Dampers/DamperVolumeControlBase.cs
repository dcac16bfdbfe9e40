/*
 * Computes volume-control damper results. The product code gets a suffix for each control type,
 * and the effective surface shrinks by a blade-angle factor read from catalogue functions at the
 * damper height. Pressure drop comes from the "Dp" function. The defaults select ToMotorize
 * control with every other option off, and all four control types are offered.
 */
#define isD

using System;
using System.Collections.Generic;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Dampers {
    [Serializable]
    public abstract class DamperVolumeControlBase : DamperBase {
        #region Constructors

        internal DamperVolumeControlBase(string productId) : base (productId) {}

        #endregion

        #region Public methods

        public override string GetProductCode(AirDiffuserDataIn dataIn) {
            var sbProductCode = new StringBuilder("");
            sbProductCode.Append(dataIn.ProductId);

            sbProductCode.Append($" {dataIn.Width} X {dataIn.Height}");
            // Each control type adds its own suffix: ManualControl turns "... 600 X 400" into "...
            // 600 X 400-CMM", while None adds nothing. Any other enum value throws.
            switch(dataIn.DamperControlType) {
            case DamperControlType.ManualControl:
                sbProductCode.Append("-CMM");
                break;
            case DamperControlType.ToMotorize:
                sbProductCode.Append("-MPM");
                break;
            case DamperControlType.Motorized:
                sbProductCode.Append("-MCM");
                break;
            case DamperControlType.None:
                break;
            default:
                throw new ArgumentOutOfRangeException();
            }
            return sbProductCode.ToString();
        }

        #endregion

        #region Internal protected methods

        internal override double GetEffectiveSurface(AirDiffuserDataIn dataIn) {
            var netSurface = base.GetEffectiveSurface(dataIn);
            ITorrelioFunction kVeffFunction;

            // At "0°" the net surface is returned unchanged, and each of the three other listed
            // angles has its own factor function. Any other text leaves the function null, so the
            // check below throws.
            switch (dataIn.BladeOption) {
            case "0°":
                return netSurface;
            case "22.5°":
                kVeffFunction  = GetTorrelioFunction("001_K_Veff_22dot5");
                break;
            case "45°":
                kVeffFunction  = GetTorrelioFunction("001_K_Veff_45");
                break;
            case "67.5°":
                kVeffFunction  = GetTorrelioFunction("001_K_Veff_67dot5");
                break;
            default:
                kVeffFunction  = null;
                break;
            }
            if (kVeffFunction == null) {
                throw new ArgumentException("BladeOption for Damper not supported", nameof(dataIn));
            }

            // The factor is read as a function of the damper height.
            var kVeff           = kVeffFunction.Evaluate(dataIn.Height);
            // The velocity through the net surface is scaled by kVeff, so the surface shrinks by
            // it, e.g. 0.4 m² with kVeff 2 gives 0.2 m², whatever the airflow (0 included).
            return netSurface / kVeff;
        }

        /// <summary>
        /// Only the velocity matters here; the input's options do not change the pressure drop.
        /// </summary>
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps) {
            return GetTorrelioFunction("Dp").Evaluate(mps);
        }

        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut) {
            return -999.0; // This is not needed for a damper
        }

        /// <summary>
        /// Unlike the DamperBase defaults, no other option is re-enabled after the reset, and the
        /// control type defaults to ToMotorize.
        /// </summary>
        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn) {
            defaultAirDiffuserDataIn.DamperType         = DamperType.None;
            defaultAirDiffuserDataIn.DamperControlType  = DamperControlType.ToMotorize;
            defaultAirDiffuserDataIn.MountingType       = MountingType.None;
            defaultAirDiffuserDataIn.FixingType         = FixingType.None;
            defaultAirDiffuserDataIn.FinishType         = FinishType.Standard;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }

        /// <summary>
        /// Lists every control type that GetProductCode accepts, None included.
        /// </summary>
        public override List<DamperControlType> GetSupportedDamperControlTypes() {
            return new List<DamperControlType> {
                DamperControlType.None,
                DamperControlType.ManualControl,
                DamperControlType.ToMotorize,
                DamperControlType.Motorized
            };
        }

        #endregion
    }
}
