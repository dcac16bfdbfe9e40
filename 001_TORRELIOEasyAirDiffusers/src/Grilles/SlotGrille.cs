/*
 * Describes a slot grille whose figures come from named lookup functions. Pressure drop and sound
 * power pick supply or exhaust functions by mode. For a 50% or 25% damper, pressure drop is mapped
 * through a further function of dp, and sound power gets a constant added. Induction is computed
 * in every mode from height tables, with a fallback to the next listed height. Vertical range and
 * maximum terminal velocity are always 0, and horizontal range is 0 outside supply mode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable]
    public class SlotGrille : GrilleBase
    {
        #region "Constructors"

        internal SlotGrille(string productId)
            : base(productId)
        {
        }
        #endregion

        #region "Other member methods"

        /// <summary>
        /// The -999 result does not depend on any argument.
        /// </summary>
        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            // 20160418 Not in use in this ProductLine

            return -999;
        }
        /// <summary>
        /// The vertical range is 0 in every mode.
        /// </summary>
        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0;
        }
        /// <summary>
        /// The open curve is the supply one unless the grille is not in supply mode, in which case
        /// the exhaust curve is used.
        /// </summary>
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            var F = GetTorrelioFunction("001_Dp100OpenSupply");
            if (!dataIn.IsWorkingInSupplyMode())
            {
                F = GetTorrelioFunction("001_Dp100OpenExhaust");
            }
            var dp = F.Evaluate(mps);
            
            // Unlike a constant factor, the partial-opening function is evaluated at the open dp
            // itself, so it maps one pressure drop to another.
            switch (dataIn.DamperOption)
            {
                case "50%":

                    F = GetTorrelioFunction("001_Dp_K_50Open");
                    dp = F.Evaluate(dp);
                    break;

                case "25%":

                    F = GetTorrelioFunction("001_Dp_K_25Open");
                    dp = F.Evaluate(dp);
                    break;

                case "100%":
                    break;
                // Any other DamperOption, null included, throws.
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }

            return dp;
        }
        /// <summary>
        /// First tries a table for H formatted with no decimals, evaluated at the width.
        /// </summary>
        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {

            var H = dataIn.Height;
            var L = dataIn.Width;

            ITorrelioFunction F;
            try
            {
                var name = string.Format("002_Induction_H{0}", H.ToString("0"));
                F = GetTorrelioFunction(name);
                return F.Evaluate(L);
            }
            catch (Exception )
            {
                // When the exact table is missing or fails, the next listed height at or above H
                // is used: 75, 100, 150, 200, 250, 300 or 400. For example, H = 120 uses the H150
                // table, and H above 400 throws.
                if (H <= 75)
                {
                    F = GetTorrelioFunction("002_Induction_H75");
                }
                else if (H <= 100)
                {
                    F = GetTorrelioFunction("002_Induction_H100");
                }
                else if (H <= 150)
                {
                    F = GetTorrelioFunction("002_Induction_H150");
                }
                else if (H <= 200)
                {
                    F = GetTorrelioFunction("002_Induction_H200");
                }
                else if (H <= 250)
                {
                    F = GetTorrelioFunction("002_Induction_H250");
                }
                else if (H <= 300)
                {
                    F = GetTorrelioFunction("002_Induction_H300");
                }
                else if (H <= 400)
                {
                    F = GetTorrelioFunction("002_Induction_H400");
                }
                else
                {
                    throw new NotSupportedException("H not supported in GetInduction()");
                }
                
                // An error from a fallback lookup or evaluation is not caught and propagates.
                return F.Evaluate(L);
            }
         
        }
        /// <summary>
        /// Lwa = multiplier * ln(velocity) + k(A). A 50% or 25% damper then adds a constant.
        /// </summary>
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            var v = currentDataOut.Velocity;
            var H = dataIn.Height;
            var L = dataIn.Width;

            // A is Height * Width * 10^-6, so 300 x 100 gives 0.03.
            var A = H * L * Math.Pow(10, -6);

            ITorrelioFunction F;
            double k;
            // The k table depends on mode, while the log multiplier below is shared.
            if (dataIn.IsWorkingInSupplyMode())
            {
                F = GetTorrelioFunction("003_Lwa_K_Supply");
                k = F.Evaluate(A);
            }
            else
            {
                F = GetTorrelioFunction("003_Lwa_K_Exhaust");
                k = F.Evaluate(A);
            }


            F = GetTorrelioFunction("003_Lwa_Log_Multiplier");
            var Lwa = F.Evaluate(0) * Math.Log(v) + k;


            switch (dataIn.DamperOption)
            {
                case "50%":

                    F = GetTorrelioFunction("003_Lwa_50OpenDamper");
                    Lwa += F.Evaluate(0);

                    break;

                case "25%":

                    F = GetTorrelioFunction("003_Lwa_25OpenDamper");
                    Lwa += F.Evaluate(0);

                    break;

                case "100%":
                    break;
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }

            return Lwa;
        }
        
        /// <summary>
        /// The limit is 0 whatever the inputs.
        /// </summary>
        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0;
        }
        /// <summary>
        /// The code is the ProductId, then " W X H", then "-R" for a manual damper.
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            var sb = new StringBuilder(dataIn.ProductId);
            sb.Append(string.Format(" {0} X {1}", dataIn.Width, dataIn.Height));

            switch (dataIn.DamperType)
            {
                case DamperType.None:
                    break;
                case DamperType.Manual: // Manual	
                    sb.Append("-R");
                    break;
              
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return sb.ToString();
        }
        /// <summary>
        /// The defaults are standard finish with no damper, mounting or fixing, and all other
        /// options turned off.
        /// </summary>
        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.None;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;

            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }
        #endregion

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType>() { DamperType.None, DamperType.Manual };
        }

        /// <summary>
        /// In supply mode the range is B(A) * effectiveVelocityMps + intercept, with A computed as
        /// in GetSoundPower.
        /// </summary>
        internal override double GetHorizontalRangeAt0Dot2MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            if (dataIn.IsWorkingInSupplyMode())
            {
                // 20160415 Using new data base

                var H = dataIn.Height;
                var L = dataIn.Width;

                var A = H * L * Math.Pow(10, -6);

                var F = GetTorrelioFunction("004_HorizontalRange_B");

                var B = F.Evaluate(A);

                F = GetTorrelioFunction("004_HorizontalRange_Indep");
                var indep = F.Evaluate(0);

                return B * effectiveVelocityMps + indep;
            }
            else
            {
                // Term of H is not applied for Exhaust/RF
                return 0;
            }
        }

    }
}
