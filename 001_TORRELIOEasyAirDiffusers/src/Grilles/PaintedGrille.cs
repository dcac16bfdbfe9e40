/*
 * Describes a painted grille. Its "VO" code always carries a RAL9010 text, whatever the finish.
 * Its price is read from a "VO" price table row that matches the width and height, and option
 * costs are added when the already built product code contains their suffixes. For exhaust or
 * return operation, pressure drop and sound power are computed by the base class on a Clone
 * switched to Supply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Data;

using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable]
    public class PaintedGrille : GrilleBase
    {

        #region "Constructors"
        internal PaintedGrille(string productId)
            : base(productId)
        {
        }
        #endregion

        #region "Other member methods"

        /// <summary>
        /// For example, concealed fixing, a manual damper and a frame at 300 x 150 give "VO 300 X
        /// 150 SF RAL9010-R-MM".
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            var sb = new StringBuilder("VO ");
            sb.Append(string.Format("{0} X {1}", dataIn.Width, dataIn.Height));

            // Each switch throws ArgumentOutOfRangeException for values outside the lists returned
            // by the GetSupported methods.
            switch (dataIn.FixingType)
            {
                case FixingType.Concealed: // SF
                    sb.Append(" SF");
                    break;
                case FixingType.Visible: // T
                    sb.Append(" T");
                    break;
                case FixingType.None:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The colour text is appended after fixing and before the damper and mounting
            // suffixes.
            sb.Append(" RAL9010");

            switch (dataIn.DamperType)
            {
                case DamperType.None:
                    break;
                case DamperType.Manual: // Manual	
                    sb.Append("-R");
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            switch (dataIn.MountingType)
            {
                case MountingType.None:
                    break;
                case MountingType.Frame: // Marco(MM)
                    sb.Append("-MM");
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            return sb.ToString();
        }
        /// <summary>
        /// The defaults are visible fixing, standard finish, no damper or mounting, and all other
        /// options turned off.
        /// </summary>
        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.Visible;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;

            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }
        #endregion

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType>() { DamperType.None, DamperType.Manual };
        }
        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType>() { MountingType.None, MountingType.Frame };
        }
        public override List<FixingType> GetSupportedFixingTypes()
        {
            return new List<FixingType>() { FixingType.None, FixingType.Concealed, FixingType.Visible };
        }

        /// <summary>
        /// ProductCode must already be filled in, because the options are detected by searching
        /// that string.
        /// </summary>
        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            var productCode = airDiffuserDataOut.ProductCode;

            var productPrice = 0.0;

            var dataTable = TORRELIO.EasyAirDiffusers.Data.DataBase.GetPriceDataTable("VO");
            var L = airDiffuserDataOut.Width;
            var H = airDiffuserDataOut.Height;          

            // The price row is chosen by exact width and height.
            var filter = string.Format("L={0} AND H={1}", L, H);
            dataTable = DataBase.Select(dataTable, filter);

            // If the lookup returns null, or zero or several rows match, the price stays 0.
            if ((dataTable != null) && dataTable.Rows.Count == 1)
            {
                var row = dataTable.Rows[0];

                productPrice = Convert.ToDouble(row["VO"]);

                // Check for options
                if (productCode.Contains("-MM"))
                {
                    // The frame cost comes from the "MM" column of the same row.
                    productPrice += Convert.ToDouble(row["MM"]);                     
                }
                if (productCode.Contains("-R"))
                {
                    // The damper cost comes from a separate lookup by L and H, not from this row.
                    productPrice += DataBase.GetPriceStandarDamperR(L, H);
                }     
            }
            
            airDiffuserDataOut.Price = productPrice;
        }

        #region"Exhaust / RF"
        /// <summary>
        /// Outside supply mode, the base calculation runs on the result of Clone with the function
        /// set to "Supply", so the supply pressure-drop data is used.
        /// </summary>
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {

            // geometric similarity
            // Same as VHE in  order to obtain the pressure drop for exhaust / RF (use supply ∆p function)
            if (!dataIn.IsWorkingInSupplyMode())
            {
                // We need to obtain the measures in order to use method with  "__Supply"
                // 50(W) X 50(H) - 125(W) X 50 (H)
                var auxDataIn = dataIn.Clone();
                // This runs on auxDataIn, the value returned by Clone.
                auxDataIn.SetDiffuserFunction("Supply");

                return base.GetPressureDrop(auxDataIn, mps);
            }

            return base.GetPressureDrop(dataIn, mps);
        }
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // geometric similarity
            // Same as VHE in order to obtain the pressure drop for exhaust / RF (use supply ∆p function)
            if (!dataIn.IsWorkingInSupplyMode())
            {
                // Sound power follows the same path as pressure drop, and currentDataOut is passed
                // through unchanged.
                var auxDataIn = dataIn.Clone();
                auxDataIn.SetDiffuserFunction("Supply");

                return base.GetSoundPower(auxDataIn, currentDataOut);
            }

            return base.GetSoundPower(dataIn, currentDataOut);
        }


        #endregion
    }
}
