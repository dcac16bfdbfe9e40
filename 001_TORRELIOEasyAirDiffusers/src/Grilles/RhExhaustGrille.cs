/*
 * Models the RH exhaust-only grille, whose codes carry size, fixing, damper and mounting suffixes
 * and whose performance comes from TORRELIO function tables. Unlike the RA grilles, neither
 * pressure drop nor sound power reads DamperOption, so the damper choice changes only the
 * catalogue code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable()]
    public class RhExhaustGrille : GrilleExhaustOnlyBase
    {
        internal RhExhaustGrille(string productId) :
            base(productId)
        {
        }


        /// <summary>
        /// Example: 400 × 200, Concealed, Manual and Frame give "RH 400 X 200 SF-R-MM". A fixing
        /// type other than Concealed or Visible throws.
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder sb = new StringBuilder("RH ");
            sb.Append(String.Format("{0} X {1}", dataIn.Width, dataIn.Height));
            switch (dataIn.FixingType)
            {
                case FixingType.Concealed:
                    sb.Append(" SF");
                    break;
                case FixingType.Visible:
                    sb.Append(" T");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            switch (dataIn.DamperType)
            {
                case DamperType.Manual:
                    sb.Append("-R");
                    // Jumping to DamperType.None appends the mounting suffix after the damper
                    // suffix.
                    goto case DamperType.None;
                case DamperType.Motorized:
                    sb.Append("-RM/R");
                    goto case DamperType.None;
                case DamperType.None:
                    switch (dataIn.MountingType)
                    {
                        case MountingType.Frame:
                            sb.Append("-MM");
                            goto case MountingType.None;
                        case MountingType.FrameWithFilter:
                            sb.Append("-MMF");
                            goto case MountingType.None;
                        case MountingType.None:
                            break;  // There is no Dumper nor Mounting
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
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
            defaultAirDiffuserDataIn.FixingType = FixingType.Concealed;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            // Defaults to no damper, no mounting, concealed fixing and standard finish, with every
            // extra option made unavailable.
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }

        public override List<FixingType> GetSupportedFixingTypes()
        {
            return new List<FixingType> { FixingType.Concealed, FixingType.Visible };
        }

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType> { DamperType.None, DamperType.Manual, DamperType.Motorized };
        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType> { MountingType.None, MountingType.Frame, MountingType.FrameWithFilter };
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            // A single table maps face velocity in m/s to pressure drop, with no damper
            // correction.
            return GetTorrelioFunction("Dp").Evaluate(mps);
        }

        /// <summary>
        /// The level is multiplier × ln(velocity) plus a constant from the face area. The velocity
        /// comes from currentDataOut, which must be filled first.
        /// </summary>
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
