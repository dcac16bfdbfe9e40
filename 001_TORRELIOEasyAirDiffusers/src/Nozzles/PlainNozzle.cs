/*
 * Sizes a nozzle with no damper options by evaluating per-size curves named after CommercialSize
 * for pressure drop, sound power, induction and horizontal throw, with the ceiling-effect flag
 * choosing between two throw curves. Price and vertical range are always 0, and maximum terminal
 * velocity, critical velocity and dt at horizontal range are fixed constants.
 */
namespace TORRELIO.EasyAirDiffusers.Nozzles
{
    using System;
    using System.Text;
    using TORRELIO.EasyAirDiffusers.Common;

    /// <summary>   A plain nozzle. </summary>
    [Serializable]
    public class PlainNozzle : NozzleBase
    {
        /// <summary>   Initializes a new instance of the TORRELIO.EasyAirDiffusers.Nozzles.PlainNozzle class. </summary>
        /// <param name="productId">    The product identifier. </param>
        public PlainNozzle(string productId)
            : base(productId)
        {
        }

        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder productCodeStringBuilder = new StringBuilder(dataIn.ProductId);
            productCodeStringBuilder.Append(" ");
            // ProductId "P" and size "100" give "P 100".
            productCodeStringBuilder.Append(dataIn.CommercialSize);
            return productCodeStringBuilder.ToString();
        }

        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0;
        }

        internal override double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange)
        {
            return -999;
        }

        protected override double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt)
        {
            return 0;
        }

        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.None;
            defaultAirDiffuserDataIn.PlenumType = PlenumType.None;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }

        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            // Every plain nozzle is priced at 0; no price table is read.
            airDiffuserDataOut.Price = 0;
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            // Size "100" reads "Dp_size_100"; unlike the damper nozzles there is no opening
            // correction.
            string functionName = "Dp_size_" + dataIn.CommercialSize;

            return this.GetTorrelioFunction(functionName).Evaluate(mps);
        }

        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            if (dataIn.DiffuserFunction == "Exhaust")
            {
                return 0;
            }

            // Read at 0, so induction is a per-size constant; exhaust gives 0 and any other
            // function value reads the curve.
            return this.GetTorrelioFunction("Induction_size_" + dataIn.CommercialSize).Evaluate(0);
        }

        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            string functionName = "Lwa_size_" + dataIn.CommercialSize;

            double mps = currentDataOut.Velocity;
            // Depends only on size and velocity; no damper or mode adjustment is made.
            return this.GetTorrelioFunction(functionName).Evaluate(mps);
        }

        #region HorizontalRange
        
        internal override double GetHorizontalRangeAt0Dot3MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            string withOrWithoutCeilingEffect = dataIn.WithCeilingEffect ? "Con" : "Sin";
            // With ceiling effect and size "100" this reads "L_ConEfectoTecho_0.5_size_100", and
            // without it "Sin" replaces "Con". No mode or outlet check is made, so exhaust also
            // gets a value.
            string functionName = "L_" + withOrWithoutCeilingEffect + "EfectoTecho_0.5_size_" + dataIn.CommercialSize;
            return this.GetTorrelioFunction(functionName).Evaluate(effectiveVelocityMps);
        }

        internal override double GetHorizontalRangeAt0Dot5MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            string withOrWithoutCeilingEffect = dataIn.WithCeilingEffect ? "Con" : "Sin";
            // Same scheme with "1.0" in the name, e.g. "L_SinEfectoTecho_1.0_size_100" without
            // ceiling effect.
            string functionName = "L_" + withOrWithoutCeilingEffect + "EfectoTecho_1.0_size_" + dataIn.CommercialSize;
            return this.GetTorrelioFunction(functionName).Evaluate(effectiveVelocityMps);
        }
        #endregion HorizontalRange

        #region VerticalRange

        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // Always 0, never null, for every input.
            return 0;
        }

        #endregion VerticalRange
    }
}
