/*
 * Shared performance model for rotational diffusers, driven by string fields of the input:
 * DiffuserFunction, AirStreamOutlet, PlenumOption, DamperOption and CommercialSize pick which
 * named functions are looked up and chained. Results start from a base curve for a reference
 * configuration. Outlet, plenum, damper and size corrections then follow in a fixed order, either
 * mapping the running value through a correction function or adding a constant. Combined sizes
 * such as "24-36" are reduced to their first part before any size lookup, and exhaust returns 0
 * for throw, vertical range and induction.
 */
using System;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Rotationals
{
    [Serializable]
    public abstract class RotationalBase : AirDiffuserBase
    {
        #region Constructors

        internal RotationalBase(string productId) : base(productId)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Replaces the placeholder together with its suffix, so "AWT-M/...-C" with size "12" gives
        /// "AWT-M/12"; the C and R variants therefore produce the same code for the same size, and
        /// any other ProductId throws.
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
		    StringBuilder name = new StringBuilder();

		    switch (dataIn.ProductId)
		    {
			    case "AWT-M/...-C":
				    name.Append(dataIn.ProductId.Replace("...-C", dataIn.CommercialSize));
				    break;

			    case "AWT-M/...-R":
				    name.Append(dataIn.ProductId.Replace("...-R", dataIn.CommercialSize));
				    break;

			    case "AWT-F/...-C":
				    name.Append(dataIn.ProductId.Replace("...-C", dataIn.CommercialSize));
				    break;

			    case "AWT-F/...-R":
				    name.Append(dataIn.ProductId.Replace("...-R", dataIn.CommercialSize));
				    break;

			    default:
				    throw new NotSupportedException("Model not supported!");
		    }

		    return name.ToString();
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Maximum terminal velocity and critical velocity are fixed at 0, and the temperature
        /// difference at a range at -999, for every rotational model.
        /// </summary>
        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0.0;
        }
        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            return -999.0;
        }

        internal override double GetHorizontalRangeAt0Dot2MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            // Only the exact text "Exhaust" short-circuits; any other DiffuserFunction is treated
            // as supply here, whereas GetPressureDrop rejects anything but "Supply" or "Exhaust".
            if (dataIn.DiffuserFunction == "Exhaust")
            {
                return 0;
            }
            else
            {
                // A purely vertical outlet has no horizontal throw; the horizontal and split
                // outlets read separate curves for with and without ceiling effect, each taking
                // the effective velocity directly. Unknown outlet text throws ArgumentException.
                switch (dataIn.AirStreamOutlet)
                {
                    case "100V":
                        return 0;
                    case "100H":
                        if (dataIn.WithCeilingEffect)
                        {
                            // with ceiling effect
                            return GetTorrelioFunction("HorizontalRangeAt0.2mps_100H_WithCeilingEffect").Evaluate(effectiveVelocityMps);
                        }
                        else
                        {
                            // without ceiling effect
                            return GetTorrelioFunction("HorizontalRangeAt0.2mps_100H_WithoutCeilingEffect").Evaluate(effectiveVelocityMps);
                        }
                    case "50H50V":
                        if (dataIn.WithCeilingEffect)
                        {
                            // with ceiling effect
                            return GetTorrelioFunction("HorizontalRangeAt0.2mps_50H_WithCeilingEffect").Evaluate(effectiveVelocityMps);
                        }
                        else
                        {
                            // without ceiling effect
                            return GetTorrelioFunction("HorizontalRangeAt0.2mps_50H_WithoutCeilingEffect").Evaluate(effectiveVelocityMps);
                        }
                    default:
                        throw new ArgumentException("Wrong AirStreamOutlet in GetHorizontalRangeAt0Dot2MpsCustom()", "dataIn");
                }
            }
        }

        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // Exhaust and purely horizontal outlets report a vertical range of 0 without any
            // lookup.
            if (dataIn.DiffuserFunction == "Exhaust")
            {
                return 0;
            }
            else
            {
                // Every outlet other than "100H", including "100V" and unrecognized text, reaches
                // the interpolation below.
                if (dataIn.AirStreamOutlet == "100H")
                {
                    return 0;
                }
                else
                {

                    #region 50H50V functions
                    // All five curves are looked up before dT is checked, so a missing one throws
                    // even when its bracket is not used. They describe size 12 with the split
                    // outlet; later steps adjust for other outlets and sizes.
                    ITorrelioFunction f50H50V_DT0 = GetTorrelioFunction("001_Lv_T12_50H50V_DT0");     // @ dT=0 [m]
                    ITorrelioFunction f50H50V_DT5 = GetTorrelioFunction("001_Lv_T12_50H50V_DT5");     // @ dT=5 [m]
                    ITorrelioFunction f50H50V_DT10 = GetTorrelioFunction("001_Lv_T12_50H50V_DT10");   // @ dT=10 [m]
                    ITorrelioFunction f50H50V_DT15 = GetTorrelioFunction("001_Lv_T12_50H50V_DT15");   // @ dT=15 [m]
                    ITorrelioFunction f50H50V_DT20 = GetTorrelioFunction("001_Lv_T12_50H50V_DT20");   // @ dT=20 [m]
                    #endregion

                    #region Interpolation vs DT
                    // Velocity comes from the output computed so far, so currentDataOut.Velocity
                    // must be filled before this call.
                    double v = currentDataOut.Velocity;
                    double dT = dataIn.RoomSupplyAirDt;
                    TorrelioPoint p1, p2; 

                    // dT must lie in 0..20; NaN fails every comparison and reaches the final
                    // throw. The sign is the opposite of MinAwt's vertical range, where negative
                    // values are the ones corrected.
                    if (dT < 0)
                    {
                        throw new ArgumentOutOfRangeException("dataIn", "DT out of range in GetVerticalRange.");
                    }

                    else if (dT <= 5)
                    {
                        // Brackets are closed at their upper end, so dT = 5 uses the 0–5 pair and
                        // dT = 5.1 the 5–10 pair.
                        double LvAtDTChosenRef = f50H50V_DT0.Evaluate(v);
                        p1 = new TorrelioPoint(0, LvAtDTChosenRef);

                        double LvAtDTChosen = f50H50V_DT5.Evaluate(v);
                        p2 = new TorrelioPoint(5, LvAtDTChosen);                 
                    }
                    else if (dT <= 10)
                    {
                        double LvAtDTChosenRef = f50H50V_DT5.Evaluate(v);
                        p1 = new TorrelioPoint(5, LvAtDTChosenRef);

                        double LvAtDTChosen = f50H50V_DT10.Evaluate(v);
                        p2 = new TorrelioPoint(10, LvAtDTChosen);                 
                    }
                    else if (dT <= 15)
                    {
                        double LvAtDTChosenRef = f50H50V_DT10.Evaluate(v);
                        p1 = new TorrelioPoint(10, LvAtDTChosenRef);

                        double LvAtDTChosen = f50H50V_DT15.Evaluate(v);
                        p2 = new TorrelioPoint(15, LvAtDTChosen);                 
                    }
                    else if (dT <= 20)
                    {
                        double LvAtDTChosenRef = f50H50V_DT15.Evaluate(v);
                        p1 = new TorrelioPoint(15, LvAtDTChosenRef);

                        double LvAtDTChosen = f50H50V_DT20.Evaluate(v);
                        p2 = new TorrelioPoint(20, LvAtDTChosen);                 
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("dataIn", "DT out of range in GetVerticalRange.");
                    }
                    #endregion

                    #region Linear Interpolation @ dt & size default
                    // Interpolates between the two bracket values, e.g. dT 7 with 4 m at 5 and 3 m
                    // at 10 gives 3.6 m.
                    TorrelioLine line = new TorrelioLine(p1, p2);
                    double lvVS = line.Evaluate(dT);
                    #endregion

                    #region Air Stream Outlet correction
                    // The vertical-outlet correction maps the interpolated split-outlet value; for
                    // "50H50V" or unrecognized outlets it is left as is.
                    if (dataIn.AirStreamOutlet == "100V")
                    {
                        lvVS = GetTorrelioFunction("001_Lv_100V_AirStreamOutletCorrectionFactor").Evaluate(lvVS);
                    }

                    #endregion

                    #region Size correction
                    // Size 12 needs no correction because the base curves are for it; every other
                    // listed size maps the value through its own function, and sizes outside the
                    // list throw.
                    string size = GetSizeIdForCalculations(dataIn);

                    switch (size)
                    {
                        case "8":
                            lvVS = GetTorrelioFunction("001_Lv_T8_Correction").Evaluate(lvVS);
                            break;
                        case "12":
                            break;
                        case "16":
                            lvVS = GetTorrelioFunction("001_Lv_T16_Correction").Evaluate(lvVS);
                            break;
                        case "24":
                            lvVS = GetTorrelioFunction("001_Lv_T24_Correction").Evaluate(lvVS);
                            break;
                        case "36":
                            lvVS = GetTorrelioFunction("001_Lv_T36_Correction").Evaluate(lvVS);
                            break;
                        case "48":
                            lvVS = GetTorrelioFunction("001_Lv_T48_Correction").Evaluate(lvVS);
                            break;
                        case "40G":
                            lvVS = GetTorrelioFunction("001_Lv_T40G_Correction").Evaluate(lvVS);
                            break;
                        case "48G":
                            lvVS = GetTorrelioFunction("001_Lv_T48G_Correction").Evaluate(lvVS);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("dataIn", "CommercialSize out of range in GetVerticalRange().");
                    }
                    #endregion

                    return lvVS;
                }
            }
        }

        protected override double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt)
        {
            return 0.0;
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            double result;

            // Supply starts from the horizontal-outlet, horizontal-plenum, fully open curve and
            // corrects for outlet; exhaust has its own base curve with no outlet step.
            if (dataIn.DiffuserFunction == "Supply")
            {
                result = GetTorrelioFunction("Dp_Supply_100H_PlenumH_Damper100Open").Evaluate(mps);

                // Outlet corrections map the horizontal-outlet drop; unknown outlet text throws.
                switch (dataIn.AirStreamOutlet)
                {
                    case "100H":
                        break;
                    case "50H50V":
                        result = GetTorrelioFunction("Dp_Supply_50H50V_AirStreamOutletCorrectionFactor").Evaluate(result);
                        break;
                    case "100V":
                        result = GetTorrelioFunction("Dp_Supply_100V_AirStreamOutletCorrectionFactor").Evaluate(result);
                        break;
                    default:
                        throw new NotSupportedException("AirStreamOutlet not supported in GetPressureDrop()");
                }
            }
            else if (dataIn.DiffuserFunction == "Exhaust")
            {
                result = GetTorrelioFunction("Dp_Exhaust_PlenumH_Damper100Open").Evaluate(mps);
            }
            else
            {
                // Any DiffuserFunction other than "Supply" or "Exhaust" throws before corrections
                // run.
                throw new ArgumentException("Wrong AirStreamDirection", "dataIn");
            }

            // Corrections chain in order, each mapping the previous result, e.g. supply, "50H50V",
            // vertical plenum and 75% give f75(fVertical(f50H50V(fBase(mps)))). Any PlenumOption
            // other than "Vertical" leaves the value unchanged.
            if (dataIn.PlenumOption == "Vertical")
            {
                result = GetTorrelioFunction("Dp_Vertical_PlenumCorrectionFactor").Evaluate(result);
            }

            // The damper step is last and required: any text other than the four percentages
            // throws, even for exhaust.
            switch (dataIn.DamperOption)
            {
                case "75%":
                    result = GetTorrelioFunction("Dp_75_DamperOpenCorrectionFactor").Evaluate(result);
                    break;
                case "50%":
                    result = GetTorrelioFunction("Dp_50_DamperOpenCorrectionFactor").Evaluate(result);
                    break;
                case "25%":
                    result = GetTorrelioFunction("Dp_25_DamperOpenCorrectionFactor").Evaluate(result);
                    break;
                case "100%":
                    break;
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }

            return result;
        }
        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            throw new NotSupportedException();
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            // Induction is a per-size constant: the function is evaluated at 0, and size "12-24"
            // reads "Induction_12".
            if (dataIn.DiffuserFunction == "Exhaust")
            {
                return 0;
            }
            else
            {
                string size = GetSizeIdForCalculations(dataIn);
                ITorrelioFunction f = GetTorrelioFunction(string.Format("Induction_{0}", size));
                return f.Evaluate(0);
            }
        }
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            #region Preliminary definitions
            // Each size has its own fully open, horizontal-plenum curve of velocity; unlisted
            // sizes throw before any correction.
            ITorrelioFunction fSize, fCorrection;

            // Velocity for calculations
            double v = currentDataOut.Velocity;
            #endregion

            // Commercial size for calculations
            string size = GetSizeIdForCalculations(dataIn);

            // Get Lwa Size
            switch (size)
            {
                case "8":
                    fSize = GetTorrelioFunction("002_Lwa_T8_PlenumH_Damper100Open");
                    break;
                case "12":
                    fSize = GetTorrelioFunction("002_Lwa_T12_PlenumH_Damper100Open");
                    break;
                case "16":
                    fSize = GetTorrelioFunction("002_Lwa_T16_PlenumH_Damper100Open");
                    break;
                case "24":
                    fSize = GetTorrelioFunction("002_Lwa_T24_PlenumH_Damper100Open");
                    break;
                case "36":
                    fSize = GetTorrelioFunction("002_Lwa_T36_PlenumH_Damper100Open");
                    break;
                case "48":
                    fSize = GetTorrelioFunction("002_Lwa_T48_PlenumH_Damper100Open");
                    break;
                case "40G":
                    fSize = GetTorrelioFunction("002_Lwa_T40G_PlenumH_Damper100Open");
                    break;
                case "48G":
                    fSize = GetTorrelioFunction("002_Lwa_T48G_PlenumH_Damper100Open");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("dataIn", "CommercialSize out of range in GetSoundPower().");
            }

            double Lwa = fSize.Evaluate(v);
            #region Plenum correction
            // Unlike GetPressureDrop, plenum and damper corrections here are constants evaluated
            // at 0 and added to the level rather than mapped.
            if (dataIn.PlenumOption == "Vertical")
            {
                fCorrection = GetTorrelioFunction("002_Lwa_Vertical_PlenumCorrectionFactor");
                Lwa += fCorrection.Evaluate(0);
            }
            #endregion
            #region Damper correction
            // Damper offsets are added after the plenum offset; 100% adds nothing and unknown text
            // throws NotSupportedException.
            switch (dataIn.DamperOption)
            {
                case "75%":
                    fCorrection = GetTorrelioFunction("002_Lwa_75_DamperOpenCorrectionFactor");
                    Lwa += fCorrection.Evaluate(0);
                    break;
                case "50%":
                    fCorrection = GetTorrelioFunction("002_Lwa_50_DamperOpenCorrectionFactor");
                    Lwa += fCorrection.Evaluate(0);
                    break;
                case "25%":
                    fCorrection = GetTorrelioFunction("002_Lwa_25_DamperOpenCorrectionFactor");
                    Lwa += fCorrection.Evaluate(0);
                    break;
                case "100%":
                    break;
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }
            #endregion
            return Lwa;
        }

        /// <summary>
        /// Splits on "-" and keeps the trimmed first part, so "24-36" gives "24" and " 40G " gives
        /// "40G"; a null CommercialSize throws NullReferenceException.
        /// </summary>
        private static string GetSizeIdForCalculations(AirDiffuserDataIn dataIn)
        {
            // If the product has size combination, for calculations, we select the first size only.
            return dataIn.CommercialSize.Split(new string[] { "-" }, StringSplitOptions.None)[0].Trim();
        }

        #endregion
    }
}
