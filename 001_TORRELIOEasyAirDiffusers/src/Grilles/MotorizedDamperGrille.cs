using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    /// <summary>
    /// Grille with an optional motorized damper. Its throws are computed from a reference velocity
    /// based on airflow and gross surface, with tables for each exact height.
    /// </summary>
    [Serializable]
    public class MotorizedDamperGrille: GrilleBase
    {
        #region "Constructors"
        internal MotorizedDamperGrille(string productId)
            : base(productId)
        {
        }
        #endregion

        #region "Other member methods"

        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // 20160418 Not in use in this ProductLine, previously: 0.512 (from old software with different methodology)
            return 0;
        }

        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            // 20160418 Not in use in this ProductLine

            return -999;
        }
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            var F = GetTorrelioFunction("002_DpOpenDamper");
           
            // We have to write different rules for exhaust/RF/Supply

            var dp = F.Evaluate(mps);
            // IMPORTANT NOTE in excel: We need to multiply the result above by K, 
            // where the 2nd grilla is always assumed as the main one (blue digit) with K = 1. 
            // In case of any other grilla (red digit) we should consider the difference (value of K)  from the graph below.
            // This ´K´ factor need to be multiplied by the above delta to fund the new ∆p for that opening %.

            var K = 1.0;
            // A partly closed damper scales the open drop by a constant K from the table. 100%
            // keeps K at 1.
            switch (dataIn.DamperOption)
            {
                case "50%":

                    F = GetTorrelioFunction("002_DpK_50Damper");
                    K = F.Evaluate(0);
                    dp *= K;

                    break;

                case "25%":

                    F = GetTorrelioFunction("002_DpK_25Damper");
                    K = F.Evaluate(0);
                    dp *= K;

                    break;

                case "100%":
                    break;
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }

            return dp;
        }
        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            // Induction is only defined for supply. Exhaust returns 0.
            if (!dataIn.IsWorkingInSupplyMode())
            {
                return 0;
            }
            // Working in Supply Mode

            var F = GetTorrelioFunction("003_Induction_K");

            var H = dataIn.Height;
            var L = dataIn.Width;
          
            var k = F.Evaluate(H);

            F = GetTorrelioFunction("003_Induction_Exp");

            var exp = F.Evaluate(H);
            // A power law in width, I = k·L^exp, with k and the exponent both read at the height.
            return k * Math.Pow(L, exp);
        }
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            var v = currentDataOut.Velocity;

            var F = GetTorrelioFunction("004_Lwa_Ln_Multiplier");
            var multiplier = F.Evaluate(0);

            // Same function work with accurate values for H=300

            var lwaKKey = string.Format("004_Lwa_K_H{0}", dataIn.Height);
            // Only heights that have their own "004_Lwa_K_H{height}" table are supported. A lookup
            // or evaluation failure becomes a generic Exception naming the height.
            try
            {
                F = GetTorrelioFunction(lwaKKey);
                var k = F.Evaluate(dataIn.Width);

                return multiplier * Math.Log(v) + k;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("GetSoundPower(). Error, no Sound Power data for this height (H={0})", dataIn.Height));
            }
        }

        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            if (!dataIn.IsWorkingInSupplyMode())
                return 0;

            // Vertical range is only computed for the "0/0-1D" blade option. Every other blade
            // option gives 0.
            if (dataIn.BladeOption != "0/0-1D")
                return 0;

            // 20160415 Using new data base
            // Detailed calculation per height
            var refAirVelocity = GetReferenceAirVelocity(dataIn);

            var F = GetTorrelioFunction("006_Lv_Indep");
            var indep = F.Evaluate(0);

            // Each height has a  slope
            var slopeKey = string.Format("006_Lv_Slope_H{0}", dataIn.Height);
            var slope = 0.0;
            try
            {
                F = GetTorrelioFunction(slopeKey);
                slope = F.Evaluate(dataIn.Width);
            }catch(Exception ex)
            {
                throw new Exception(string.Format("GetVerticalRange(). Error, no data for this Height ({0} mm)", dataIn.Height));
            }
            
            // Linear in the reference velocity, with a slope taken from the height table at the
            // given width.
            var verticalRange = slope * refAirVelocity + indep;

            // Needed to work with ∆t
            F = GetTorrelioFunction("006_Lv_Dt_Multiplier");

            // The ∆t is sign-inverted before it is used as the argument of the ∆t multiplier
            // table.
            var dt = dataIn.RoomSupplyAirDt * -1;
            var multiplier = F.Evaluate(dt);

            return verticalRange * multiplier;

        }

        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            var sb = new StringBuilder("VH ");
            sb.Append(string.Format("{0} X {1}", dataIn.Width, dataIn.Height));

            // Unlike the other grilles, None is not accepted here and throws. This matches
            // GetSupportedFixingTypes.
            switch (dataIn.FixingType)
            {
                case FixingType.Concealed: // SF
                    sb.Append(" SF");
                    break;
                case FixingType.Visible: // T
                    sb.Append(" T");
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            switch (dataIn.DamperType)
            {
                case DamperType.None:
                    break;
                case DamperType.Manual: // Manual	
                    sb.Append("-R");
                    break;

                // A motorized damper adds "-RM/R". That text also contains "-R", so a plain
                // Contains("-R") test would match it.
                case DamperType.Motorized: // Motorized
                    sb.Append("-RM/R");
                    break;
               
                default:
                    throw new ArgumentOutOfRangeException();
            }

            switch (dataIn.MountingType)
            {
                case MountingType.None:
                    break;
                case MountingType.Frame: // Marco(MM)
                    sb.Append("-MM");
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            return sb.ToString();
        }
        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.Visible;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;

            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }
        #endregion

        public override List<FixingType> GetSupportedFixingTypes()
        {
            return new List<FixingType>() { FixingType.Concealed, FixingType.Visible };
        }
        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType>() {  DamperType.None, DamperType.Manual, DamperType.Motorized };
        }
        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType>() { MountingType.None,  MountingType.Frame };
        }

        /// <summary>
        /// The gross surface from the base class is scaled by a constant for each blade option. An
        /// unknown blade option fails in GetTorrelioFunction.
        /// </summary>
        internal override double GetEffectiveSurface(AirDiffuserDataIn dataIn)
        {
            // 20160415 Difusores Honeycomb: New Series. Section dedicated to “Free Opening calculation”. 
            var effectiveSurface = base.GetEffectiveSurface(dataIn);
            var multiplierKey = string.Format("001_SurfaceMultiplier_{0}", dataIn.BladeOption);
            var F = GetTorrelioFunction(multiplierKey);
            var multiplier = F.Evaluate(0);
            return effectiveSurface * multiplier;
        }

        internal override double GetHorizontalRangeAt0Dot2MpsCustom (AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            #region "Honeycomps"
            // Exhaust and return give zero throw. The effective velocity argument is not used in
            // this method.
            if (!dataIn.IsWorkingInSupplyMode())
                return 0;

            // Method 1
            // 20160415 Using new data base
            // Detailed calculation per height
            var refAirVelocity = GetReferenceAirVelocity(dataIn);
    
            var slopeKey = string.Format("005_Lh_Slope_H{0}", dataIn.Height);
            double slope;
            try
            {
                var SlopeFunc = GetTorrelioFunction(slopeKey);
                slope = SlopeFunc.Evaluate(dataIn.Width);
            }catch(Exception ex)
            {
                throw new Exception(string.Format("GetHorizontalRangeAt0Dot2MpsCustom(). Error, no data for this height (H={0})", dataIn.Height));
            }

            var F = GetTorrelioFunction("005_Lh_K");
            var indep = F.Evaluate(0);

            // Lh =	(m⋅Vr) + k
            var L02 = slope * refAirVelocity + indep;

            // A blade-dependent factor is applied after the linear law. A missing table is
            // reported as an unsupported blade configuration.
            var multKeyName = string.Format("005_Lh_Multiplier_{0}", dataIn.BladeOption);
            try
            {
                var multFnc = GetTorrelioFunction(multKeyName);
                var multiplier = multFnc.Evaluate(0);

                L02 *= multiplier;

                return L02;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("GetHorizontalRangeAt0Dot2MpsCustom(). Error, no data for this blade configuration ({0})", dataIn.BladeOption));
            }
          
            #endregion
        }


        /// <summary>
        /// Get the reference Airflow (or air velocity)
        /// </summary>
        /// <param name="dataIn"></param>
        /// <returns></returns>
        private double GetReferenceAirVelocity(AirDiffuserDataIn dataIn)
        {
            // This uses the base, unscaled surface rather than the blade-scaled override, so the
            // reference velocity does not depend on the blade option. Airflow is divided by 3600,
            // so m³/h of airflow becomes m³/s. For example, 360 m³/h over 0.05 m² gives 2 m/s.
            var effectiveSurface = base.GetEffectiveSurface(dataIn);
            return (dataIn.Airflow) / 3600 / effectiveSurface;
        }

    }
}
