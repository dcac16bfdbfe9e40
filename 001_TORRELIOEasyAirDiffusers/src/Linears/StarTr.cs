/*
 * Defines the StarTr linear diffuser, which fills one of three model templates into a product
 * code. It allows no mounting and no plenum, offers an optional sliding damper and turns on the
 * paired terminal-extremities option by default. A finished code is priced from the STAR_TR table
 * by width and slot count. Performance figures come from LinearBase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Linears
{

    [Serializable]
    public class StarTr : LinearBase
    {
        internal StarTr(string productId)
            : base(productId)
        {
        }

        /// <summary>
        /// The "..." placeholder in ProductId is replaced by CommercialSize, followed by "-RD" and
        /// then "-PR" when selected. Example: ProductId "STAR.TR/...-PMD", size "1000" and a
        /// sliding damper give "STAR.TR/1000-PMD-RD". Any other ProductId throws.
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {

            StringBuilder sb = new StringBuilder();


            switch (dataIn.ProductId)
            {
                case "STAR.TR/...":
                    sb.Append(dataIn.ProductId.Replace("...", dataIn.CommercialSize));
                    break;
                case "STAR.TR/...-PMD":
                    sb.Append(dataIn.ProductId.Replace("...", dataIn.CommercialSize));
                    break;
                case "STAR.TR/...-PL/H":
                    sb.Append(dataIn.ProductId.Replace("...", dataIn.CommercialSize));
                    break;
                default:
                    throw new NotSupportedException("Model not supported!");
            }

            if (dataIn.DamperType == DamperType.Sliding)
                sb.Append("-RD");

            if (dataIn.OtherOptions.PairOfTerminalExtremities)
                sb.Append("-PR");

            return sb.ToString();
        }

        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.Visible;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            // The reset has to run before the next line, otherwise it would clear the pair option
            // again.
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
            defaultAirDiffuserDataIn.OtherOptions.CanHavePairOfTerminalExtremities = true;
        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType> { MountingType.None };
        }

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType> { DamperType.None, DamperType.Sliding };

        }

        public override List<PlenumType> GetSupportedPlenumTypes()
        {
            return new List<PlenumType> { PlenumType.None };
        }

        /// <summary>
        /// Reads ProductCode, Width and Slots from the output, so the code must be set first.
        /// Exactly one matching row is needed; otherwise the price stays 0.
        /// </summary>
        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            string productCode = airDiffuserDataOut.ProductCode;
            double price = 0;


            DataTable dataTable = DataBase.GetPriceDataTable("STAR_TR");

            if (dataTable != null)
            {
                int width = airDiffuserDataOut.Width;
                int slots = airDiffuserDataOut.Slots;
                string filter = string.Format("L={0} AND Slots={1}", width, slots);
                dataTable = DataBase.Select(dataTable, filter);
                if (dataTable != null && dataTable.Rows.Count == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];
                    price = Convert.ToDouble(dataRow["STAR_TR"]);
                    // Each add-on column is added when its suffix appears in the code: "-PMD" and
                    // "-PL/H" come from the model template, while "-PR" and "-RD" come from the
                    // chosen options.
                    if (productCode.Contains("-PMD")) price += Convert.ToDouble(dataRow["PMD"]);
                    if (productCode.Contains("-PR")) price += Convert.ToDouble(dataRow["PR"]);
                    if (productCode.Contains("-RD")) price += Convert.ToDouble(dataRow["RD"]);
                    if (productCode.Contains("-PL/H")) price += Convert.ToDouble(dataRow["PL"]);
                }
            }
            airDiffuserDataOut.Price = price;
        }
    }

}
