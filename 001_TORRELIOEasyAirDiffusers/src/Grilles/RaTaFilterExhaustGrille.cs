/*
 * Models the RA.TA filter exhaust grille, which offers no fixing, damper or mounting choices. Each
 * supported list holds only None, and the code carries just the size and the filter suffixes.
 * Pressure drop and sound power follow the same damper-dependent formulas as the RA grille, using
 * tables of the same names fetched through GetTorrelioFunction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable()]
    public class RaTaFilterExhaustGrille : GrilleExhaustOnlyBase
    {
        internal RaTaFilterExhaustGrille(string productId) :
            base(productId)
        {
        }

        /// <summary>
        /// Fixing, damper and mounting are not read. Both suffixes can appear together, e.g. "RA.TA
        /// 600 X 300-FIL-FILTRO".
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder sb = new StringBuilder("RA.TA ");
            sb.Append(String.Format("{0} X {1}", dataIn.Width, dataIn.Height));
            if (dataIn.OtherOptions.FilterHousing)
                sb.Append("-FIL");
            if (dataIn.OtherOptions.Filter)
                sb.Append("-FILTRO");

            return sb.ToString();
        }

        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            // FixingType.None matches the single fixing type this product supports.
            defaultAirDiffuserDataIn.FixingType = FixingType.None;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
            defaultAirDiffuserDataIn.OtherOptions.CanHaveFilterHousing = true;
            // Filter housing and filter are the only extra options left available after the reset.
            defaultAirDiffuserDataIn.OtherOptions.CanHaveFilter = true;
        }

        public override List<FixingType> GetSupportedFixingTypes()
        {
            return new List<FixingType> { FixingType.None };
        }

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType> { DamperType.None };
        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType> { MountingType.None };
        }

        /// <summary>
        /// For 50% or 25%, the open-damper drop is the argument of the second table; any other
        /// DamperOption, including null, throws.
        /// </summary>
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            double pressureDrop = GetTorrelioFunction("Dp100Open").Evaluate(mps);
            switch (dataIn.DamperOption)
            {
                case "50%":
                    pressureDrop = GetTorrelioFunction("Dp50Open").Evaluate(pressureDrop);
                    goto case "100%";
                case "25%":
                    pressureDrop = GetTorrelioFunction("Dp25Open").Evaluate(pressureDrop);
                    goto case "100%";
                case "100%":
                    // Do nothing
                    break;
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }

            return pressureDrop;
        }

        /// <summary>
        /// The level is multiplier × ln(velocity) plus an area-dependent constant, plus a constant
        /// correction for a 50% or 25% damper; a velocity of 0 makes the log term negative
        /// infinity.
        /// </summary>
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // Find the area in m2
            double areaM2 = (dataIn.Width * dataIn.Height) * Math.Pow(10, -6); // it means m2
            double veffMps = currentDataOut.Velocity;

            ITorrelioFunction lwaFunction;
            double lnVeffMultiplier = GetTorrelioFunction("Lwa_multiplier_lnVeff").Evaluate(0);
            lwaFunction = GetTorrelioFunction("Lwa_add_constant");
            double addConstant = lwaFunction.Evaluate(areaM2);

            double soundPower = lnVeffMultiplier * Math.Log(veffMps) + addConstant;

            // Dependant from the damper.
            switch (dataIn.DamperOption)
            {
                case "50%":
                    lwaFunction = GetTorrelioFunction("Lwa_Damper50OpenCorrection");
                    soundPower += lwaFunction.Evaluate(0);
                    goto case "100%";
                case "25%":
                    lwaFunction = GetTorrelioFunction("Lwa_Damper25OpenCorrection");
                    soundPower += lwaFunction.Evaluate(0);
                    goto case "100%";
                case "100%":
                    // Do nothing                    
                    break;
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }

            return soundPower;
        }
    }
}
