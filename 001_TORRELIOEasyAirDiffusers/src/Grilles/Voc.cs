#define isL
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;
using TORRELIO.EasyAirDiffusers.Services;

namespace TORRELIO.EasyAirDiffusers.Grilles {
    [Serializable]
    public class Voc : GrilleBase {
        #region Constructors

        internal Voc(string productId) : base(productId) {}

        #endregion

        #region Internal Methods

        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut) {
            return 0.2;
        }

        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange) {
            return -999.0; // This is not needed for VOC
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps) {
            double pressureDrop = GetTorrelioFunction("002_DpOpenDamper").Evaluate(mps);
            double dpK = 1.0;

            switch (dataIn.DamperOption) {
            case "50%":
                dpK = GetTorrelioFunction("002_DpK_50Damper").Evaluate(0);
                goto case "100%";
            case "25%":
                dpK = GetTorrelioFunction("002_DpK_25Damper").Evaluate(0);
                goto case "100%";
            case "100%":
                pressureDrop = pressureDrop * dpK;
                break;

            default:
                throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }
            return pressureDrop;
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn) {
            if (!dataIn.IsWorkingInSupplyMode()) {
                return 0;
            }
            var functionName = string.Format("003_Induction_H{0}", dataIn.Height);

            try {
                return GetTorrelioFunction(functionName).Evaluate(dataIn.Width);
            }

            catch(Exception ex) {
                throw new Exception (string.Format ("GetInduction(). Error, no induction data for this height (H={0})", dataIn.Height));
            }
        }

        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut) {
            var v               = currentDataOut.Velocity;
            var torrelioFunction     = GetTorrelioFunction("004_Lwa_Ln_Multiplier");
            var lnMultiplier    = torrelioFunction.Evaluate(0);
            var functionName    = string.Format("004_Lwa_K_H{0}", dataIn.Height);

            try {
                torrelioFunction         = GetTorrelioFunction(functionName);
                var lwaK            = torrelioFunction.Evaluate(dataIn.Width);
                var soundPower      = (lnMultiplier * Math.Log(v)) + lwaK;

                switch (dataIn.DamperOption) {
                case "50%":
                    torrelioFunction = GetTorrelioFunction("004_Lwa_Constant_50OpenDamper");

                    soundPower += torrelioFunction.Evaluate(0);
                    goto case "100%";
                case "25%":
                    torrelioFunction = GetTorrelioFunction("004_Lwa_Constant_25OpenDamper");
                    soundPower += torrelioFunction.Evaluate(0);
                    goto case "100%";
                case "100%":
                    return soundPower;

                default:
                    throw new NotSupportedException("DamperOption not supported in GetSoundPower()");
                }
            }

            catch(Exception ex) {
                throw new Exception (string.Format ("GetSoundPower(). Error, no Sound Power data for this height (H={0})", dataIn.Height));
            }
        }

        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut) {
            if (!dataIn.IsWorkingInSupplyMode()) {
                return 0;
            }

            if (dataIn.BladeOption != "0°") {
                return 0;
            }

            var refAirVelocity   = GetReferenceAirVelocity(dataIn);
            var vlSlope          = GetTorrelioFunction("006_Lv_Slope").Evaluate(0);
            var vlInd            = GetTorrelioFunction("006_Lv_Indep").Evaluate(0);
            var verticalRange    = (vlSlope * refAirVelocity) + vlInd;
            var dtFunction       = GetTorrelioFunction("006_Lv_Dt_Multiplier");
            var dt               = dataIn.RoomSupplyAirDt*-1.0;
            var dtMultiplier     = dtFunction.Evaluate(dt);
            return verticalRange * dtMultiplier;
        }

        public override string GetProductCode(AirDiffuserDataIn dataIn) {
            var sbProductCode = new StringBuilder("VOC");

            switch (dataIn.FinishType) {
            case FinishType.GalvanizedSteel:
                sbProductCode.Append(".01 ");
                break;
            case FinishType.LacquedRal7001:
                sbProductCode.Append(".02 ");
                break;
            default:
                throw new ArgumentOutOfRangeException();
            }
            sbProductCode.Append($"{dataIn.Width} X {dataIn.Height}");
            switch(dataIn.DamperType) {
            case DamperType.SlidingExhaust:
                sbProductCode.Append("-RN");
                break;
            case DamperType.SlidingSupply:
                sbProductCode.Append("-RI");
                break;
            case DamperType.None:
                break;
            default:
                throw new ArgumentOutOfRangeException();
            }
            return sbProductCode.ToString();
        }

        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn) {
#if isL
            defaultAirDiffuserDataIn.DamperType     = DamperType.None;
            defaultAirDiffuserDataIn.MountingType   = MountingType.None;
            defaultAirDiffuserDataIn.FixingType     = FixingType.None;
            defaultAirDiffuserDataIn.FinishType     = FinishType.GalvanizedSteel;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
#endif
        }

        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut) {
            throw new NotSupportedException();
        }

        public override List<FinishType> GetSupportedFinishTypes() {
            return new List<FinishType> {
                FinishType.GalvanizedSteel,
                FinishType.LacquedRal7001,
            };
        }

        public override List<DamperType> GetSupportedDamperTypes() {
            return new List<DamperType> {
                DamperType.None,
                DamperType.SlidingSupply,
                DamperType.SlidingExhaust,
            };
        }

        #endregion .Internal methods

        #region Internal Protected methods

        internal override double GetEffectiveSurface(AirDiffuserDataIn dataIn) {
            var effectiveSurface = base.GetEffectiveSurface(dataIn);
            var functionName     = $"001_SurfaceMultiplier_{dataIn.BladeOption}";
            var multiplier       = GetTorrelioFunction(functionName).Evaluate(0);

            return effectiveSurface*multiplier;
        }

        internal override double GetHorizontalRangeAt0Dot2MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps) {
            if (!dataIn.IsWorkingInSupplyMode()) {
                return 0;
            }

            var refAirVelocity   =   GetReferenceAirVelocity(dataIn);
            var functionName     =   $"005_Lh_Slope_H{dataIn.Height}";
            double lhSlopeVal = 0;

            try {
                lhSlopeVal = GetTorrelioFunction(functionName).Evaluate(dataIn.Width);
            }
            catch (Exception ex) {
                throw new Exception($"GetHorizontalRangeAt0Dot2MpsCustom(). Error, no data for this height (H={dataIn.Height})");
            }
            var lhK         =   GetTorrelioFunction("005_Lh_K").Evaluate(0);
            var lh          =   lhSlopeVal*refAirVelocity + lhK;

            functionName   =   $"005_Lh_Multiplier_{dataIn.BladeOption}";

            try {
                var multiplier  =   GetTorrelioFunction(functionName).Evaluate(0);

                lh *= multiplier;
                return lh;
            }
            catch (Exception ex) {
                throw new Exception($"GetHorizontalRangeAt0Dot2MpsCustom(). Error, no data for this blade configuration ({dataIn.BladeOption})");
            }
        }

        #endregion

        #region Private methods

        private double GetReferenceAirVelocity(AirDiffuserDataIn dataIn) {
            var surface = base.GetEffectiveSurface(dataIn);
            return dataIn.Airflow/3600.0/surface;
        }

        #endregion
    }
}
