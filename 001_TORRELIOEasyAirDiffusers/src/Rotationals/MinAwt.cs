/*
 * Computes MIN-AWT performance from per-size functions whose names embed CommercialSize,
 * overriding the rotational base's product code, pressure drop, throw, vertical range and sound
 * power. Each size-based lookup is wrapped so that any failure surfaces as a plain Exception
 * naming the method, without the original exception attached. This includes a missing function for
 * the given size.
 */
using System;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Rotationals
{
    /// <summary>
    /// Represents the MIN-AWT air diffuser class.
    /// </summary>
	[Serializable]
    public class MinAwt : RotationalBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MinAwt class
        /// </summary>
	    internal MinAwt(string productId) : base(productId)
	    {
	    }

        #endregion

        #region Public methods

	    public override string GetProductCode(AirDiffuserDataIn dataIn)
	    {
		    // Ignores ProductId, so size "250" gives "MIN-AWT/250" whatever the product id.
		    StringBuilder s = new StringBuilder("MIN-AWT/");
		    s.Append(dataIn.CommercialSize);

		    return s.ToString();
	    }

        #endregion

        #region Internal methods

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
	    {
		    ITorrelioFunction f = GetTorrelioFunction("001_Dp");
		    return f.Evaluate(mps);
	    }
	    internal override double GetHorizontalRangeAt0Dot2MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
	    {

		    string fName= string.Format("002_Lh_K_size_{0}", dataIn.CommercialSize);
		
		    try
		    {
			    ITorrelioFunction f = GetTorrelioFunction(fName);
			
			    // The size function is evaluated at 0, giving a constant K so throw grows linearly
			    // with velocity; it is then scaled by a correction of the room-supply temperature
			    // difference, e.g. K 4, velocity 2 and correction 0.9 give 7.2.
			    double Z = f.Evaluate(0) * effectiveVelocityMps;
			    double deltaTemp = dataIn.RoomSupplyAirDt;

			    f = GetTorrelioFunction("HorizontalRangeAt0.2mps_DT_Correction");
			    double fCorr = f.Evaluate(deltaTemp);

			    return Z * fCorr ;
		    }
		    catch (Exception)
		    {
			    throw new Exception("Error MinAwt.GetHorizontalRangeAt0Dot2MpsCustom()");
		    }
	    }
	    internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut  currentDataOut)
	    {
            #region Preliminary Calculations

            double v = currentDataOut.Velocity;
		
            #endregion

            string fName= string.Format("003_Lv_K_size_{0}", dataIn.CommercialSize);
		
		    try
		    {
			    ITorrelioFunction f = GetTorrelioFunction(fName);
			
				double LvRef = f.Evaluate(0);
				double Lv = LvRef * v;

                // Negates the temperature difference so the multiplier is applied only when
                // RoomSupplyAirDt is negative, e.g. -6 looks up the multiplier at 6; zero or
                // positive values leave K × velocity unchanged.
                double dT = dataIn.RoomSupplyAirDt * (-1);
			    if (dT > 0)
			    {
				    f = GetTorrelioFunction("003_Lv_DT_Multiplier");
				    double fCorr = f.Evaluate(dT);
				    Lv *= fCorr;
			    }
			
                return Lv;
		    }
		    catch (Exception)
		    {
			    throw new Exception("Error MinAwt.GetVerticalRange()");
		    }
	    }
	    internal override double GetInduction(AirDiffuserDataIn dataIn)
	    {
		    return 0;
	    }
	    internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
	    {
            #region Preliminary Calculations

            double v = currentDataOut.Velocity;

            #endregion

            // Sound power is read straight from the size-specific curve at the face velocity, with
            // no damper or plenum correction.
            string fName = string.Format("004_Lwa_size_{0}", dataIn.CommercialSize);

            try
            {
                ITorrelioFunction f = GetTorrelioFunction(fName);

                // Get Lwa
                return f.Evaluate(v);
            }
            catch (Exception)
            {
                throw new Exception("Error MinAwt.GetSoundPower()");
            }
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

        #endregion
    }
}
