/*
 * Builds product codes and pressure drops for the circular diffuser family. Concrete models add
 * sound power, induction and throw range. GetProductCode assembles a text code from the model, the
 * commercial size and suffixes for the damper and mounting options. GetPressureDrop reads a curve
 * for a fully open damper at the given velocity, then passes the result through a correction curve
 * for partly open dampers. The remaining members give the option lists and default options that
 * apply to this family unless a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TORRELIO.EasyAirDiffusers.Circulars
{
    [Serializable]
    public abstract class CircularBase : AirDiffuserBase
    {
        internal CircularBase(string productId) :
            base(productId)
        {
        }

        /// <summary>
        /// The code begins with the model id, a space and the commercial size, followed by at most
        /// one damper suffix and then at most one mounting suffix. For example, DR75 with size S, a
        /// circular butterfly damper and bridge mounting gives "DR75 S-CR-PM". Any model id outside
        /// the four listed cases throws before anything is appended.
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder sb = new StringBuilder();
            // The match is exact and case-sensitive, so "dr50" or "DR50 " with a trailing space
            // falls through to the default case and throws.
            switch (dataIn.ProductId)
            {
                case "DR50":
                    sb.Append("DR50 " + dataIn.CommercialSize);
                    break;
                case "DR75":
                    sb.Append("DR75 " + dataIn.CommercialSize);
                    break;
                case "DC75ND":
                    sb.Append("DC75ND " + dataIn.CommercialSize);
                    break;
                case "DRZ":
                    sb.Append("DRZ " + dataIn.CommercialSize);
                    break;
                default:
                    throw new NotSupportedException("Model not supported!");
            }//switch

            // DamperType.None, or any type not listed here, adds no suffix. SquareButterfly and
            // Manual are handled here even though this class's supported list leaves them out,
            // because a subclass can offer them.
            if (dataIn.DamperType == DamperType.CircularButterfly)
                sb.Append("-CR");
            else if (dataIn.DamperType == DamperType.SquareButterfly)
                sb.Append("-CC");
            else if (dataIn.DamperType == DamperType.Manual)
                sb.Append("-R");

            // MountingType.None adds nothing. Frame produces "-MM" for subclasses that list it.
            if (dataIn.MountingType == MountingType.Bridge)
                sb.Append("-PM");
            else if (dataIn.MountingType == MountingType.Frame)
                sb.Append("-MM");
            else if (dataIn.MountingType == MountingType.BridgeButterflyDamper)
                sb.Append("-XAPO");


            return sb.ToString();
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            // The base value is always taken from the fully open curve at the face velocity.
            double pa = GetTorrelioFunction("001_Dp_Damper100Open").Evaluate(mps);

            // A partial opening feeds the Pa value, not the velocity, into a correction curve, so
            // the correction maps open-damper pressure to throttled pressure. "100%" returns the
            // open value unchanged, and any other text, null included, throws.
            switch (dataIn.DamperOption)
            {
                case "75%":
                    pa = GetTorrelioFunction("001_Dp_75_DamperOpenCorrectionFactor").Evaluate(pa);
                    break;
                case "50%":
                    pa = GetTorrelioFunction("001_Dp_50_DamperOpenCorrectionFactor").Evaluate(pa);
                    break;

                case "25%":
                    pa = GetTorrelioFunction("001_Dp_25_DamperOpenCorrectionFactor").Evaluate(pa);
                    break;

                case "100%":
                    break;

                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }//switch
            return pa;
        }//GetPressureDrop()

        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0;
        }//GetMaxTerminalAirVelocity()

        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            return -999;
        }//GetDtAtHorizontalRange()

        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            throw new NotSupportedException();
        }

        protected override double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt)
        {
            return 0;
        }//GetCriticalVelocityWithCeilingEffect()

        public override List<DamperType> GetSupportedDamperTypes()
        {
            // Product code suffixes exist for more damper types than this list offers. Subclasses
            // replace the list to widen the choice.
            return new List<DamperType>() { DamperType.None, DamperType.CircularButterfly };
        }//GetSupportedDamperTypes()

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType>() { MountingType.None, MountingType.Bridge, MountingType.BridgeButterflyDamper };
        }//GetSupportedMountingTypes()

        /// <summary>
        /// Resets a data-in object to the plainest configuration: no damper, mounting or fixing,
        /// standard finish, and every other option flag cleared.
        /// </summary>
        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.None;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }
    }//CircularBase
}//namespace
