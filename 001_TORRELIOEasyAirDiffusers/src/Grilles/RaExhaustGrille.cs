/*
 * Models the RA exhaust-only grille. It builds catalogue codes with fixing, damper and mounting
 * suffixes, lists the options that can be chosen, and computes pressure drop and sound power from
 * named TORRELIO functions. Both performance methods depend on dataIn.DamperOption: they accept
 * only "100%", "50%" and "25%" and throw for anything else. Sound power reads the face velocity
 * from currentDataOut, so that output has to be filled first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable()]
    public class RaExhaustGrille:GrilleExhaustOnlyBase
    {
        internal RaExhaustGrille(string productId) :
            base(productId)
        {
        }



        /// <summary>
        /// Example: 600 × 300, Visible, no damper and FrameWithFilter give "RA 600 X 300 T-MMF".
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder sb = new StringBuilder("RA ");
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
                    goto case DamperType.None;
                case DamperType.Motorized:
                    sb.Append("-RM/R");
                    goto case DamperType.None;
                case DamperType.None:
                    switch (dataIn.MountingType)
                    {
                        case MountingType.Frame:
                            sb.Append("-MM");
                            // Jumping to MountingType.None only leaves the switch, because the
                            // suffix has already been appended.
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

        /// <summary>
        /// The fully open drop is computed first from the velocity. For 50% or 25%, that drop, not
        /// the velocity, is the argument of the partly-open table, so those tables turn an
        /// open-damper drop into a throttled one.
        /// </summary>
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            double pressureDrop = GetTorrelioFunction("Dp100Open").Evaluate(mps);
            switch (dataIn.DamperOption)
            {
                case "50%":
                    pressureDrop = GetTorrelioFunction("Dp50Open").Evaluate(pressureDrop);
                    // goto case "100%" just breaks, so each option applies exactly one conversion.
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
        /// Sound power is multiplier × ln(velocity) plus a constant that depends on face area, plus
        /// a fixed correction for a partly closed damper.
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
                    // The correction table is evaluated at 0, so it adds a constant; a 100% damper
                    // adds nothing.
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
