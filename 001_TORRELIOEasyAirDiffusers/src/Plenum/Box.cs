/*
 * Models a plenum box whose product code comes from a dimensions table and whose pressure drop
 * comes from a single velocity function. The remaining performance hooks return fixed constants,
 * and pricing throws NotSupportedException. Width and Height in the input select the table row, so
 * they must already be set before GetProductCode is called.
 */
using System;
using System.Data;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Plenum
{
    [Serializable]
    public class Box : AirDiffuserBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Box class.
        /// </summary>
	    internal Box(string productId) : base(productId)
	    {
	    }

        #endregion

        #region Public methods
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            DataTable tableResult = GetDataTable();

            // Filters the product's data table on its L and H columns, e.g. Width 600 and Height
            // 300 give "L=600 AND H=300"; if the filtered table has no rows, Rows[0] below throws.
            string filter = string.Format("L={0} AND H={1}", dataIn.Width, dataIn.Height);

            // Takes the third ';'-separated field of DimsLegend and strips the "D=" prefix, so a
            // legend ending in "; D=200" yields "200"; a legend with fewer than three fields
            // throws IndexOutOfRangeException.
            string strDiameter = DataBase.Select(tableResult, filter).Rows[0]["DimsLegend"].ToString().Split(";")[2].Trim().Replace("D=", "");

            StringBuilder name = new StringBuilder(dataIn.ProductId);

            name.Append(string.Format(" {0} x {1} Ø{2}", dataIn.Width.ToString("0"), dataIn.Height.ToString("0"), strDiameter));

            return name.ToString();
        }
        #endregion

        #region Internal methods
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
            return 0.0;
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
            throw new NotSupportedException();
        }

        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
	    {
		    // Pressure drop depends only on velocity here; the damper and plenum options in dataIn
		    // are not consulted.
		    ITorrelioFunction f = GetTorrelioFunction("Dp");
		
		    return f.Evaluate(mps);
	    }

	    internal override double GetInduction(AirDiffuserDataIn dataIn)
	    {
		    return 0;
	    }
	    internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
	    {
            return -999;
	    }

        #endregion
    }
}
