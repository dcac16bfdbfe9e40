/*
 * Models the RP-CM exhaust-only grille, whose code is just the size and whose defaults set every
 * option to None or unavailable. Pressure drop is a single velocity table, and sound power uses
 * the log-velocity formula with an area-dependent constant; neither reads DamperOption.
 */
using System;
using System.Linq;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable()]
    public class RpExhaustGrille : GrilleExhaustOnlyBase
    {
        internal RpExhaustGrille(string productId) :
            base(productId)
        {
        }
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            // Example: 300 × 300 gives "RP-CM 300 X 300"; fixing, damper and mounting are not
            // read.
            StringBuilder sb = new StringBuilder("RP-CM ");
            sb.Append(String.Format("{0} X {1}", dataIn.Width, dataIn.Height));

            return sb.ToString();
        }

        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.None;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            return GetTorrelioFunction("Dp100Open").Evaluate(mps);
        }

        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // Find the area in m2
            double areaM2 = (dataIn.Width * dataIn.Height) * Math.Pow(10, -6); // it means m2
            double veffMps = currentDataOut.Velocity;

            double lnVeffMultiplier = GetTorrelioFunction("Lwa_multiplier_lnVeff").Evaluate(0);

            double addConstant = GetTorrelioFunction("Lwa_add_constant").Evaluate(areaM2);

            return lnVeffMultiplier * Math.Log(veffMps) + addConstant;
        }
    }
}
