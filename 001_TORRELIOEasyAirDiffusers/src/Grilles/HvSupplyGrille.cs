/*
 * Models the HV supply grille by turning an AirDiffuserDataIn selection into performance figures
 * and a catalogue string. Each figure comes from named TORRELIO functions fetched with
 * GetTorrelioFunction and evaluated, mostly with the height or width as the argument.
 * Height-dependent tables are found by building a code such as "005_Lh_Slope_H300" from
 * dataIn.Height, and a missing table is rethrown as a generic Exception naming the height.
 * Induction, vertical range and horizontal range return 0 when the grille is not in supply mode.
 * Throw and vertical range use a reference velocity built from the base effective surface, while
 * GetEffectiveSurface itself adds a blade-dependent multiplier.
 */
using System;
using System.Collections.Generic;
using TORRELIO.EasyAirDiffusers.Common;
using System.Linq;
using System.Text;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable()]
    public class HvSupplyGrille : GrilleBase
    {
        internal HvSupplyGrille(string productId)
            :base(productId)
        {
        }
        
        /// <summary>
        /// Both arguments are ignored and 0 is returned for every input.
        /// </summary>
        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // Never run Max Terminal Air Velocity for these products, because they are for indoor use only.
            return 0;
        }

        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            // Returns the fixed value -999 whatever the arguments; ceiling effect, DT and range
            // are not read.
            return -999;
        }

        /// <summary>
        /// Starts from the open-damper drop at velocity mps and scales it by a constant factor for
        /// a partly closed damper. Example: if the open table gives 20 Pa and the 50% factor is
        /// 2.5, the result is 50 Pa.
        /// </summary>
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            double pressureDrop = GetTorrelioFunction("002_DpOpenDamper").Evaluate(mps);
            // damper option factor.
            double damperOptionFactor = 1;
            switch (dataIn.DamperOption)
            {
                case "50%":
                    // The factor tables are evaluated at 0, so they act as constants rather than
                    // as functions of velocity.
                    damperOptionFactor = GetTorrelioFunction("002_DpK_50Damper").Evaluate(0);
                    pressureDrop *= damperOptionFactor;
                    break;
                case "25%":
                    damperOptionFactor = GetTorrelioFunction("002_DpK_25Damper").Evaluate(0);
                    pressureDrop *= damperOptionFactor;
                    break;
                case "100%":
                    // Do nothing
                    break;
                // Any other DamperOption, including null, throws instead of returning an unscaled
                // drop.
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }

            return pressureDrop;
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            if (dataIn.IsWorkingInSupplyMode() == false)
                return 0;

            int height = dataIn.Height;
            int width = dataIn.Width;
            // The result is k(height) × width^exp(height). Example: if k = 2 and exp = 0.5 at this
            // height and the width is 400, the induction is 2 × 20 = 40.
            double k = GetTorrelioFunction("003_Induction_K").Evaluate(height);
            double exp = GetTorrelioFunction("003_Induction_Exp").Evaluate(height);
            return k * Math.Pow(width, exp);
        }

        /// <summary>
        /// Sound power level is lnMultiplier × ln(velocity) plus a height- and width-dependent
        /// constant. Velocity is read from currentDataOut, so that output must be filled before
        /// this call; a velocity of 0 makes Math.Log return negative infinity.
        /// </summary>
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            double veffMps = currentDataOut.Velocity;
            
            // constant part
            double lnMultiplier = GetTorrelioFunction("004_Lwa_Ln_Multiplier").Evaluate(0);
            // Example: Height 300 selects the table "004_Lwa_K_H300", which is then evaluated at
            // the width.
            string functionCode = string.Format("004_Lwa_K_H{0}", dataIn.Height);
            double lwaK;
            try
            {
                lwaK = GetTorrelioFunction(functionCode).Evaluate(dataIn.Width);
            }
            catch (Exception)
            {
                // Any failure of the lookup or of the evaluation is reported as missing sound data
                // for the height.
                throw new Exception(string.Format("GetSoundPower(). Error, no Sound Power data for this height (H={0})", dataIn.Height));
            }

            return lnMultiplier * Math.Log(veffMps) + lwaK;
        }

        /// <summary>
        /// Returns 0, never null, outside supply mode or for any blade option other than "0/0-1D".
        /// </summary>
        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            if (dataIn.IsWorkingInSupplyMode() == false) 
                return 0;

            // Note: Vertical Throw is ALWAYS calculated with the Reference Air Velocity (G9)
            // This calculation is different from the Horizontal Throw: [Vertical throw]= vertical range
            //	S = b (G9 in m/s) + c

            if (dataIn.BladeOption != "0/0-1D") 
                return 0;

            // Uses the base surface, so the blade multiplier applied in this class's
            // GetEffectiveSurface does not enter the reference velocity.
            double referenceVeffMps = GetReferenceAirVelocity(dataIn);

            double intercept = GetTorrelioFunction("006_Lv_Indep").Evaluate(0);
            double slope;
            try
            {
                string functionCode = string.Format("006_Lv_Slope_H{0}", dataIn.Height);

                slope = GetTorrelioFunction(functionCode).Evaluate(dataIn.Width);
            }
            catch (Exception)
            {
                throw new Exception(string.Format("GetVerticalRange(). Error, no data for this Height ({0} mm)", dataIn.Height));
            }

            // Example: slope 0.5, reference velocity 4 m/s and intercept 0.3 give 2.3 m before the
            // DT multiplier.
            double verticalRange = (slope * referenceVeffMps) + intercept;

            // [Vertical range]× DT multiplier*
            ITorrelioFunction dtFunction = GetTorrelioFunction("006_Lv_Dt_Multiplier");
            // The DT table is looked up at the negated room-supply temperature difference, so a DT
            // of -8 is evaluated at 8.
            double negatedDt = dataIn.RoomSupplyAirDt * (-1.0);
            double dtMultiplier = dtFunction.Evaluate(negatedDt);
            return verticalRange * dtMultiplier;
        }

        /// <summary>
        /// Builds codes such as "HV 600 X 300 SF-R-MM": the size comes first, then the fixing
        /// suffix, then the damper suffix, then the mounting suffix.
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder sb = new StringBuilder("HV ");
            sb.Append(String.Format("{0} X {1}", dataIn.Width, dataIn.Height));
            switch (dataIn.FixingType)
            {
                case FixingType.Concealed:
                    sb.Append(" SF");
                    break;
                case FixingType.Visible:
                    sb.Append(" T");
                    break;
                // FixingType.None or any other value throws, so an HV code always carries SF or T.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            switch (dataIn.DamperType)
            {
                case DamperType.Manual:
                    sb.Append("-R");
                    // Jumping to DamperType.None makes every damper branch go on to the mounting
                    // switch, so the damper and mounting suffixes combine. Example: Motorized with
                    // no mounting ends in "-RM/R".
                    goto case DamperType.None;
                case DamperType.Motorized:
                    sb.Append("-RM/R");
                    goto case DamperType.None;
                case DamperType.None:
                    switch (dataIn.MountingType)
                    {
                        case MountingType.None:
                            break;  // There is no Dumper nor Mounting
                        case MountingType.Frame:
                            sb.Append("-MM");
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Resets to no damper, no mounting, concealed fixing and standard finish, and
        /// ResetAllCanHave(false) leaves no extra option available.
        /// </summary>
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
            return new List<FixingType>{FixingType.Concealed,FixingType.Visible};
        }

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType> { DamperType.None,DamperType.Manual,DamperType.Motorized };
        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType> { MountingType.None, MountingType.Frame };
        }

        internal override double GetEffectiveSurface(AirDiffuserDataIn dataIn)
        {
            // The formula for calculating the Effective Are (m2) is:
            // = K5*(J12/1000)*(J13/1000) — here we multiply a coefficient defining the effective area as a percentage of the overall (6%, 17%, 25% for F type, …)
            // While the effective surface calculation applies for Grille.Hv, base this calculation
            // (which it is the same) and then multiply by the required K factor.

            double baseEffectiveSurface = base.GetEffectiveSurface(dataIn);

            // Example: BladeOption "0/0-1D" selects "001_SurfaceMultiplier_0/0-1D", which is
            // evaluated at 0 as a constant factor on the base surface.
            string functionCode = string.Format("001_SurfaceMultiplier_{0}", dataIn.BladeOption);
            double multiplier = GetTorrelioFunction(functionCode).Evaluate(0);

            return baseEffectiveSurface * multiplier;
        }

        /// <summary>
        /// Throw at 0.2 m/s is (f(width) × reference velocity + g) × blade multiplier, where the
        /// table for f is chosen by height. Example: f = 0.6, velocity 4 m/s, g = 0.5 and
        /// multiplier 1.2 give (2.4 + 0.5) × 1.2 = 3.48 m.
        /// </summary>
        internal override double GetHorizontalRangeAt0Dot2MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            if (dataIn.IsWorkingInSupplyMode() == false)
                return 0;

            double referenceVelocity = GetReferenceAirVelocity(dataIn);

            //[Horizontal throw 0.2 m / s] = f * H+ g 
            //F and g functions depend on H dimension
            string functionCode = string.Format("005_Lh_Slope_H{0}", dataIn.Height);
            double f;
            try
            {
                f = GetTorrelioFunction(functionCode).Evaluate(dataIn.Width);
            }
            catch (Exception)
            {
                throw new Exception(string.Format("GetHorizontalRangeAt0Dot2MpsCustom(). Error, no data for this height (H={0})", dataIn.Height));
            }

            double g = GetTorrelioFunction("005_Lh_K").Evaluate(0);

            double horizontalRangeAt0Dot2Mps = f * referenceVelocity + g;

            // × horizontal throw multiplier according to blade configuration; Note 1
            functionCode = string.Format("005_Lh_Multiplier_{0}", dataIn.BladeOption);
            // This second try covers only the blade multiplier lookup, so its failure names the
            // blade option rather than the height.
            try
            {
                double horizontalRangeMultiplier = GetTorrelioFunction(functionCode).Evaluate(0);

                horizontalRangeAt0Dot2Mps = horizontalRangeAt0Dot2Mps * horizontalRangeMultiplier;

                return horizontalRangeAt0Dot2Mps;
            }
            catch (Exception)
            {
                throw new Exception(string.Format("GetHorizontalRangeAt0Dot2MpsCustom(). Error, no data for this blade configuration ({0})", dataIn.BladeOption));
            }
        }


        /// <summary>
        /// Reference velocity in m/s is the airflow in m³/h divided by 3600 and by the base
        /// effective surface in m². Example: 720 m³/h over 0.05 m² gives 0.2 / 0.05 = 4 m/s. A zero
        /// surface gives infinity or NaN in double arithmetic rather than an exception.
        /// </summary>
        private double GetReferenceAirVelocity(AirDiffuserDataIn dataIn)
        {
            double effectiveAreaM2 = base.GetEffectiveSurface(dataIn);
            return dataIn.Airflow / 3600.0 / effectiveAreaM2; // Means m/s
        }
    }
}
