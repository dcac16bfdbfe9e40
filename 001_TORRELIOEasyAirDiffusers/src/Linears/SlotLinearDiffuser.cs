/*
 * Computes pressure drop, sound power and horizontal throw for a slot linear diffuser by building
 * a curve name and evaluating that curve at an air velocity. Some curve names come from the
 * product id and others from the slot count in the commercial size. The slot count is the integer
 * before the first '/' of CommercialSize, and supply versus exhaust mode picks the curve suffix.
 * Overrides that take a dataIn work on the data passed in, while the public single-argument
 * methods read the instance's DataIn instead. A failure in curve lookup or evaluation is rethrown
 * as an ArgumentException.
 */
namespace TORRELIO.EasyAirDiffusers.Linears
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORRELIO.EasyAirDiffusers.Common;

    /// <summary>   A slot linear diffuser. </summary>
    [Serializable]
    public class SlotLinearDiffuser : LinearBase
    {
        internal SlotLinearDiffuser(string productId)
            : base(productId)
        {
        }
        
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            // Every non-supply mode falls to the exhaust curve without filter; the G2-filter curve
            // is reachable only through GetPressureDropExhaustG2FilterMode.
            if (dataIn.IsWorkingInSupplyMode())
            {
                return this.GetPressureDropSupplyMode(dataIn, mps);
            }

            return this.GetPressureDropExhaustNoFilterMode(dataIn, mps);
        }

        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            double mps = currentDataOut.Velocity;
            // The slot count is parsed outside the try block, so a size that does not start with
            // an integer surfaces as the parse exception itself, not as the ArgumentException
            // below.
            int numberOfSlots = SlotLinearDiffuser.GetNumberOfSlots(dataIn.CommercialSize);

            string functionName;
            if (dataIn.IsWorkingInSupplyMode())
            {
                // For 3 slots this builds "002_Lw_3way_supply"; the exhaust branch differs only in
                // the suffix.
                functionName = string.Format("002_Lw_{0}way_supply", numberOfSlots);
            }
            else
            {
                functionName = string.Format("002_Lw_{0}way_exhaust", numberOfSlots);
            }

            try
            {
                return this.GetTorrelioFunction(functionName).Evaluate(mps);
            }
            catch (Exception)
            {
                // The original exception is not kept as the inner exception, so a missing curve
                // and a failing Evaluate give the same message.
                throw new ArgumentException("Error- GetSoundPower(). Wrong number of slots.");
            }
        }
        
        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // Always null for this product, unlike the nozzle classes, which return a number.
            return null;
        }
        
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder productCodeStringBuilder = new StringBuilder(dataIn.ProductId);
            // For ProductId "P" and CommercialSize "3/600" the code is "P-3/600"; the nozzle
            // classes join the parts with a space instead.
            productCodeStringBuilder.Append("-" + dataIn.CommercialSize);
            return productCodeStringBuilder.ToString();
        }

        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.None;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            // PlenumType is left as it was, unlike the nozzle defaults, which reset it to None.
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }
        
        public override List<MountingType> GetSupportedMountingTypes()
        {
            // A new list is built on each call, so a caller that edits the result does not change
            // what later calls return.
            return new List<MountingType> { MountingType.None };
        }
        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType> { DamperType.None };
        }
        public override List<PlenumType> GetSupportedPlenumTypes()
        {
            return new List<PlenumType> { PlenumType.None };
        }

        public double GetPressureDropSupplyMode(double mps)
        {
            // These wrappers read the instance's DataIn at call time, so results follow whatever
            // product and size it holds then.
            return this.GetPressureDropSupplyMode(DataIn, mps);
        }

        public double GetPressureDropExhaustNoFilterMode(double mps)
        {
            return this.GetPressureDropExhaustNoFilterMode(DataIn, mps);
        }

        public double GetPressureDropExhaustG2FilterMode(double mps)
        {
            return this.GetPressureDropExhaustG2FilterMode(DataIn, mps);
        }

        /// <summary>
        /// The slot count and mode both come from dataIn. The slot count is parsed before the mode
        /// check, so a malformed size throws even for exhaust.
        /// </summary>
        public override double GetHorizontalRangeAt0Dot37Mps(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            int numberOfSlots = SlotLinearDiffuser.GetNumberOfSlots(dataIn.CommercialSize);

            if (!dataIn.IsWorkingInSupplyMode())
            {
                // A non-supply mode yields a range of 0 rather than an exception.
                return 0;
            }

            // For 2 slots the curve is "003_Lh_2way"; the name has no mode suffix because only
            // supply reaches this point.
            string functionName = string.Format("003_Lh_{0}way", numberOfSlots);
            try
            {
                return this.GetTorrelioFunction(functionName).Evaluate(effectiveVelocityMps);
            }
            catch (Exception)
            {
                throw new ArgumentException("Error- GetHorizontalRangeAt0Dot37Mps(). Wrong number of Slots.");
            }
        }

        public double GetSoundPowerSupplyMode(double mps)
        {
            // Same curve as the supply branch of GetSoundPower, but supply is forced whatever mode
            // DataIn holds.
            int numberOfSlots = SlotLinearDiffuser.GetNumberOfSlots(this.DataIn.CommercialSize);
            string functionName = string.Format("002_Lw_{0}way_supply", numberOfSlots);
            try
            {
                return this.GetTorrelioFunction(functionName).Evaluate(mps);
            }
            catch (Exception)
            {
                throw new ArgumentException("Error- GetSoundPowerSupplyMode(). Wrong number of slots.");
            }
        }

        public double GetSoundPowerExhaustMode(double mps)
        {
            int numberOfSlots = SlotLinearDiffuser.GetNumberOfSlots(this.DataIn.CommercialSize);
            // Forces the exhaust curve whatever mode DataIn holds.
            string functionName = string.Format("002_Lw_{0}way_exhaust", numberOfSlots);
            try
            {
                return this.GetTorrelioFunction(functionName).Evaluate(mps);
            }
            catch (Exception)
            {
                throw new ArgumentException("Error- GetSoundPowerExhaustMode(). Wrong number of slots.");
            }
        }
        
        private double GetPressureDropSupplyMode(AirDiffuserDataIn dataIn, double mps)
        {
            // For ProductId "P" this looks up "001_Dp_P_Supply"; the curve depends on the product,
            // not on the size or slot count.
            string functionName = "001_Dp_" + dataIn.ProductId + "_Supply";

            try
            {
                return this.GetTorrelioFunction(functionName).Evaluate(mps);
            }
            catch (Exception)
            {
                throw new ArgumentException("Error- GetPressurDropSupplyMode(). Wrong ProductId");
            }
        }
        
        private double GetPressureDropExhaustNoFilterMode(AirDiffuserDataIn dataIn, double mps)
        {
            // Same scheme with the "_Exhaust_NoFilter" suffix, e.g. "001_Dp_P_Exhaust_NoFilter".
            string functionName = "001_Dp_" + dataIn.ProductId + "_Exhaust_NoFilter";
            try
            {
                return this.GetTorrelioFunction(functionName).Evaluate(mps);
            }
            catch (Exception)
            {
                throw new ArgumentException("Error- GetPressureDropExhaustNoFilterMode(). Wrong ProductId");
            }
        }
        
        private double GetPressureDropExhaustG2FilterMode(AirDiffuserDataIn dataIn, double mps)
        {
            // Same scheme with the "_Exhaust_G2" suffix.
            string functionName = "001_Dp_" + dataIn.ProductId + "_Exhaust_G2";
            try
            {
                return this.GetTorrelioFunction(functionName).Evaluate(mps);
            }
            catch (Exception)
            {
                throw new ArgumentException("Error- GetPressureDropExhaustNoFilterMode(). Wrong ProductId");
            }
        }

        private static int GetNumberOfSlots(string commercialSize)
        {
            // "3/600" splits into "3" and "600" and yields 3, and a size without '/' is parsed
            // whole, so "3" also gives 3. An empty size or "x/600" throws FormatException, and a
            // null size throws NullReferenceException.
            string[] sizeSplit = commercialSize.Split('/');
            return Convert.ToInt32(sizeSplit[0]);
        }
    }
}
