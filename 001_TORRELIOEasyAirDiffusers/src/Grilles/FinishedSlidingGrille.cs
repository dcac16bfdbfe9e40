/*
 * Computes a grille's performance figures from named lookup functions fetched with
 * GetTorrelioFunction. Each function is keyed by a fixed name, by Height or by BladeOption, and is
 * evaluated at Width, at 0 or at another input. Induction, vertical range and horizontal range
 * return 0 outside supply mode. In supply mode both ranges are linear in a reference velocity:
 * Airflow divided by 3600 and then by the gross surface from the base class. A missing height or
 * blade lookup is rethrown as a plain Exception that names the value. The product code is built
 * from finish, size and damper type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable]
    public class FinishedSlidingGrille: GrilleBase
    {
        #region "Constructors"
        internal FinishedSlidingGrille(string productId)
            : base(productId)
        {
        }
        #endregion

        #region "Other member methods"

        /// <summary>
        /// The limit is the constant 0.2 whatever the inputs.
        /// </summary>
        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0.2;       
        }

        /// <summary>
        /// The -999 result does not depend on any argument.
        /// </summary>
        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            // 20160418 Not in use in this ProductLine

            return -999;
        }
        /// <summary>
        /// Evaluates the open-damper curve at mps, then scales it by a constant K for partly open
        /// dampers. For example, a curve value of 12 with a K of 1.5 gives 18.
        /// </summary>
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
            // DamperOption is matched as an exact string. Any other value, null included, reaches
            // the default branch and throws.
            switch (dataIn.DamperOption)
            {
                case "50%":

                    F = GetTorrelioFunction("002_DpK_50Damper");
                    // K is a constant, read by evaluating its function at 0.
                    K = F.Evaluate(0);
                    dp *= K;

                    break;

                case "25%":

                    F = GetTorrelioFunction("002_DpK_25Damper");
                    K = F.Evaluate(0);
                    dp *= K;

                    break;

                // A fully open damper leaves dp as the curve value, since K stays 1.
                case "100%":
                    break;
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }
            
            return dp;
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            if (!dataIn.IsWorkingInSupplyMode())
            {
                return 0;
            }
            // Working in Supply Mode

            var inductionKey = string.Format("003_Induction_H{0}", dataIn.Height);
            // Both the lookup and Evaluate are inside the try, so a missing height table and a
            // failed evaluation both end in the same message naming H.
            try
            {
                var F = GetTorrelioFunction(inductionKey);
                return F.Evaluate(dataIn.Width); // Induction value
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("GetInduction(). Error, no induction data for this height (H={0})", dataIn.Height));
            }
        }
        /// <summary>
        /// Lwa = multiplier * ln(velocity) + k, where k comes from the height-keyed table at Width.
        /// Math.Log is the natural logarithm, so a velocity of 0 gives negative infinity.
        /// </summary>
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            var v = currentDataOut.Velocity;

            var F = GetTorrelioFunction("004_Lwa_Ln_Multiplier");
            var multiplier = F.Evaluate(0);
           
            var lwaKKey = string.Format("004_Lwa_K_H{0}", dataIn.Height);
            // Only the height-keyed lookup is wrapped. A failure in the multiplier lookup above
            // propagates unchanged.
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

        /// <summary>
        /// The result is slope * reference velocity + intercept. That product is multiplied first
        /// by a factor read at the negated temperature difference, then by a factor for the blade
        /// option.
        /// </summary>
        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            if (!dataIn.IsWorkingInSupplyMode())
                return 0;

            // 20160415 Using new data base
            // Detailed calculation (no slope) not depending on Height
            var refAirVelocity = GetReferenceAirVelocity(dataIn);
           
            var F = GetTorrelioFunction("006_Lv_Slope");
            var slope = F.Evaluate(0);

            F = GetTorrelioFunction("006_Lv_Indep");
            var indep = F.Evaluate(0);

            var verticalRange = slope * refAirVelocity + indep; ; 

            // Needed to work with ∆t
            F = GetTorrelioFunction("006_Lv_Dt_Multiplier");

            // The sign of RoomSupplyAirDt is flipped before the lookup, so a Dt of -8 is evaluated
            // at 8.
            var dt = dataIn.RoomSupplyAirDt * -1;
            var multiplier = F.Evaluate(dt);

            verticalRange *= multiplier;

            var multKeyName = string.Format("006_Lv_Multiplier_{0}", dataIn.BladeOption);
            // Only the blade-option lookup is inside this try. The slope, intercept and Dt lookups
            // above are not wrapped.
            try
            {
                var multFnc = GetTorrelioFunction(multKeyName);
                multiplier = multFnc.Evaluate(0);
                verticalRange *= multiplier;

                return verticalRange;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("GetVerticalRange(). Error, no data for this blade configuration ({0})", dataIn.BladeOption));
            }            
        }


        /// <summary>
        /// Builds "VHC", the finish suffix, "W X H" and the damper suffix. For example, galvanized
        /// steel at 400 x 200 with a supply damper gives "VHC.01 400 X 200-RI".
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            var sb = new StringBuilder("VHC");

            switch (dataIn.FinishType)
            {
                case FinishType.GalvanizedSteel: // (.01)
                    sb.Append(".01 ");
                    break;
                case FinishType.LacquedRal7001: // (.02)
                    sb.Append(".02 ");
                    break;

                default:
                    // Finishes other than the two in GetSupportedFinishTypes throw here.
                    throw new ArgumentOutOfRangeException();
            }

            sb.Append(string.Format("{0} X {1}", dataIn.Width, dataIn.Height));

            switch (dataIn.DamperType)
            {
                case DamperType.None:
                    break;

                case DamperType.SlidingExhaust: // Exhaust Valve	
                    sb.Append("-RN");
                    break;

                case DamperType.SlidingSupply: // Supply Valve	
                    sb.Append("-RI");
                    break;

                default:
                    // The accepted damper cases are the same three that GetSupportedDamperTypes
                    // lists.
                    throw new ArgumentOutOfRangeException();
            }

            return sb.ToString();
        }
        /// <summary>
        /// The defaults are galvanized steel with no damper, mounting or fixing, and every other
        /// option's CanHave is reset to false.
        /// </summary>
        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.None;
            defaultAirDiffuserDataIn.FinishType = FinishType.GalvanizedSteel;

            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }
        #endregion

        #region "Model definition"
        public override List<FinishType> GetSupportedFinishTypes()
        {
            return new List<FinishType>() { FinishType.GalvanizedSteel, FinishType.LacquedRal7001 };
        }

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType>() { DamperType.None, DamperType.SlidingSupply, DamperType.SlidingExhaust };
        }
        #endregion

        /// <summary>
        /// Scales the base gross surface by a constant for the blade option. An unknown blade
        /// option is not caught here. GetReferenceAirVelocity uses the unscaled base surface, not
        /// this value.
        /// </summary>
        internal override double GetEffectiveSurface(AirDiffuserDataIn dataIn)
        {
            var effectiveSurface = base.GetEffectiveSurface(dataIn);
            var multiplierKey = string.Format("001_SurfaceMultiplier_{0}", dataIn.BladeOption);
            var F = GetTorrelioFunction(multiplierKey);
            var multiplier = F.Evaluate(0);
            return effectiveSurface * multiplier;
        }

        /// <summary>
        /// Lh = slope(Height, Width) * reference velocity + k, then multiplied by the blade-option
        /// factor. A missing height or blade entry is rethrown with that value in the message.
        /// </summary>
        internal override double GetHorizontalRangeAt0Dot2MpsCustom (AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            #region "Honeycomps"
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
            // This calls the base surface, not the blade-scaled override above, so blade options
            // affect the ranges only through their own multipliers.
            var effectiveSurface = base.GetEffectiveSurface(dataIn);
            return (dataIn.Airflow) / 3600 / effectiveSurface;
        }
    }
}
