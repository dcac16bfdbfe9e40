/*
 * Computes the DL75 rectangular diffuser's product code, pressure drop, sound power and horizontal
 * throw from named functions looked up through GetTorrelioFunction. Sound power and throw first
 * call FillWidthAndHeight, which overwrites dataIn.Width and dataIn.Height from the data-table row
 * whose Id equals CommercialSize. The caller's input object is therefore changed as a side effect,
 * and the size must exist in the table. Damper corrections are keyed on the DamperOption text, and
 * throw estimates need ProductId to be exactly "DL75 1" or "DL75 2".
 */
using System.Text;
using System.Collections.Generic;
using TORRELIO.EasyAirDiffusers.Common;
using System;
using System.Data;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Rectangulars
{
    /// <summary>
    /// Represents the DL75 air diffuser class.
    /// </summary>
	[Serializable]
    public class Dl75 : RectangularBase
    {
        internal Dl75(string productId) : base(productId)
        {
        }

        #region Public Methods

        /// <summary>
        /// Appends suffixes in a fixed order, e.g. ProductId "DL75 1", size "S", Frame mounting and
        /// Manual damper give "DL75 1 S T-MM-R"; other mounting or damper types add nothing.
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder s = new StringBuilder(dataIn.ProductId);
            s.Append(" ");
            s.Append(dataIn.CommercialSize);
            s.Append(" T");
            if (dataIn.MountingType == MountingType.Frame)
            {
                s.Append("-MM");
            }
            if (dataIn.DamperType == DamperType.Manual)
            {
                s.Append("-R");
            }

            return s.ToString();
        }
        #endregion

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
            double result;

            // Starts from the fully open drop at the given velocity; a partly open damper then
            // maps that drop through its own correction function, so the correction receives a
            // pressure drop, not a velocity. Any DamperOption other than the four percentages
            // throws.
            result = GetTorrelioFunction("001_Dp_Damper100Open").Evaluate(mps);

            switch (dataIn.DamperOption)
            {
                case "75%":
                    result = GetTorrelioFunction("001_Dp_75_DamperOpenCorrectionFactor").Evaluate(result);
                    break;
                case "50%":
                    result = GetTorrelioFunction("001_Dp_50_DamperOpenCorrectionFactor").Evaluate(result);
                    break;
                case "25%":
                    result = GetTorrelioFunction("001_Dp_25_DamperOpenCorrectionFactor").Evaluate(result);
                    break;
                case "100%":
                    break;
                default:
                    throw new NotSupportedException("DamperOption not supported in GetPressureDrop()");
            }

            return result;
        }
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            FillWidthAndHeight(dataIn);

            // Get Lwa Size Function
            double v = currentDataOut.Velocity;
            // The multiplier function is evaluated at 0 below, so it acts as a constant slope m on
            // ln(v).
            ITorrelioFunction function = GetTorrelioFunction("002_Lwa_DamperOpen100_Multiplier");

            // Get Lwa

            double m = function.Evaluate(0.0);     // Dummy evaluate

            // Scales Width × Height by 10^-6 before looking up the constant term, e.g. 600 × 100
            // gives 0.06.
            double A = dataIn.Width * dataIn.Height * Math.Pow(10,-6.0);
            function = GetTorrelioFunction("002_Lwa_Constant_Function");
            double c = function.Evaluate(A);

            // Uses the natural logarithm; a velocity of 0 gives negative infinity and a negative
            // one gives NaN.
            double Lwa = m * Math.Log(v) + c;

            #region Damper correction
            // Damper corrections are added as constant offsets rather than mapped as in
            // GetPressureDrop, and an unknown option throws ArgumentOutOfRangeException here
            // instead of NotSupportedException.
            switch (dataIn.DamperOption)
            {
                case "75%":
                    function = GetTorrelioFunction("002_Lwa_75_DamperOpenCorrectionFactor");
                    Lwa += function.Evaluate(0);
                    break;
                case "50%":
                    function = GetTorrelioFunction("002_Lwa_50_DamperOpenCorrectionFactor");
                    Lwa += function.Evaluate(0);
                    break;
                case "25%":
                    function = GetTorrelioFunction("002_Lwa_25_DamperOpenCorrectionFactor");
                    Lwa += function.Evaluate(0);
                    break;
                case "100%":
                    break;
                default:
                    throw new ArgumentOutOfRangeException("dataIn",
                                                          "Damper option not supported:  " + dataIn.DamperOption);
            }
            #endregion

            return Lwa;
        }

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType>() { DamperType.None, DamperType.Manual };
        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType>() { MountingType.None, MountingType.Frame };
        }

        internal override double GetHorizontalRangeAt0Dot2MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            return GetHorizontalRangeForVelocity(dataIn,effectiveVelocityMps, "0.2");
        }

        internal override double GetHorizontalRangeAt0Dot5MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            return GetHorizontalRangeForVelocity(dataIn, effectiveVelocityMps, "0.5");
        }

        /// <summary>
        /// Throw is linear in velocity: the slope depends on the table height and the intercept is
        /// constant, e.g. slope 2, velocity 3 and intercept 0.5 give 6.5 before any ceiling
        /// correction. finalVelocity is spliced into the function names, so only values with
        /// matching functions work.
        /// </summary>
        private double GetHorizontalRangeForVelocity(AirDiffuserDataIn dataIn, double mps, string finalVelocity)
        {
            FillWidthAndHeight(dataIn);

            int fmlIndex;

            // The product id picks the formula set; any other id throws ArgumentException.
            if (dataIn.ProductId == "DL75 1")
            {
                fmlIndex = 1;
            }
            else if (dataIn.ProductId == "DL75 2")
            {
                fmlIndex = 2;
            }
            else
            {
                throw new ArgumentException(string.Format("ProductId = ({0}) not supported.", dataIn.ProductId));
            }

            string s = string.Format("003_HorizontalRangeAt{0}mps_DL75_{1}_Slope", finalVelocity, fmlIndex);
            int height = dataIn.Height;
            ITorrelioFunction f = GetTorrelioFunction(s);
            double slope = f.Evaluate(height);

            s= string.Format("003_HorizontalRangeAt{0}mps_DL75_{1}_Indep", finalVelocity, fmlIndex);
            f = GetTorrelioFunction(s);
            double intercept = f.Evaluate(0);

            double result = slope * mps + intercept;

            // The ceiling-effect correction maps the finished throw value, not its slope or the
            // velocity.
            if (dataIn.WithCeilingEffect)
            {
                f = GetTorrelioFunction("003_HorizontalRange_CorrectionFactor_For_CeilingEffect");
                result = f.Evaluate(result);
            }
         
            return result;
        }

        private void FillWidthAndHeight(AirDiffuserDataIn dataIn)
        {
            DataTable dataTable = this.GetDataTable();
            // Single quotes are doubled to keep the DataTable filter expression valid, and a null
            // CommercialSize filters on an empty Id.
            string expression = string.Format("Id='{0}'", (dataIn.CommercialSize ?? string.Empty).Replace("'", "''"));
            dataTable = DataBase.Select(dataTable, expression);


            #region Get L & H

            // Only the first matching row is used; an empty result makes Rows[0] throw.
            dataIn.Height = Convert.ToInt32(dataTable.Rows[0]["H"]);
            dataIn.Width = Convert.ToInt32(dataTable.Rows[0]["L"]);
            #endregion

        }
    }
}
