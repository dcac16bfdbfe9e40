/*
 * Builds the order code and the price of the AWT models and adjusts two range calculations
 * inherited from RotationalBase. GetProductCode turns the product id, commercial size, plenum,
 * mounting and insulation choice into a code. FillWithPrice reads the ProductCode of a result and
 * uses its AWT-F or AWT-M prefix to choose the price columns. FillDefaultDataInWithDefaultOptions
 * sets the starting selections and leaves thermoacoustic insulation as the only optional extra
 * that can be switched on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORRELIO.EasyAirDiffusers.Data;
using TORRELIO.EasyAirDiffusers.Services;

namespace TORRELIO.EasyAirDiffusers.Rotationals
{
    /// <summary>
    /// This resource is for internal use only. <b>Must not</b> be used by client aplications.
    /// </summary>
    [Serializable]
    public class Awt : RotationalBase
    {
        internal Awt(string productId)
            : base(productId)
        {
        }

        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            var sb = new StringBuilder();

            #region Model and Size
            // The placeholder and its -C or -R suffix are both replaced by the commercial size, so
            // id "AWT-M/...-C" with size "400" starts the code as "AWT-M/400"; any id other than
            // these four throws.
            switch (dataIn.ProductId)
            {
                case "AWT-M/...-C":
                    sb.Append(dataIn.ProductId.Replace("...-C", dataIn.CommercialSize));
                    break;
                case "AWT-M/...-R":
                    sb.Append(dataIn.ProductId.Replace("...-R", dataIn.CommercialSize));
                    break;
                case "AWT-F/...-C":
                    sb.Append(dataIn.ProductId.Replace("...-C", dataIn.CommercialSize));
                    break;
                case "AWT-F/...-R":
                    sb.Append(dataIn.ProductId.Replace("...-R", dataIn.CommercialSize));
                    break;
                default:
                    throw new NotSupportedException("Model not supported!");
            }
            #endregion

            var regulation = "";

            #region Sizes and Plenum

            // Each plenum adds an H or V orientation with RAL9010, and the regulated kinds also
            // set "-WR", which is appended after it. Example: HorizontalRegulation with Bridge
            // mounting gives "AWT-M/400-H-RAL9010-WR-PM". PlenumType.None adds nothing and leaves
            // regulation empty.
            switch (dataIn.PlenumType)
            {
                case PlenumType.HorizontalWithoutRegulation:
                    sb.Append("-H-RAL9010");
                    break;
                case PlenumType.VerticalWithoutRegulation:
                    sb.Append("-V-RAL9010");
                    break;
                case PlenumType.HorizontalRegulation:
                    sb.Append("-H-RAL9010");
                    regulation = "-WR";
                    break;
                case PlenumType.VerticalRegulation:
                    sb.Append("-V-RAL9010");
                    regulation = "-WR";
                    break;
                case PlenumType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            sb.Append(regulation);
            #endregion

            #region Attachment

            // Only None and Bridge are accepted, matching GetSupportedMountingTypes; any other
            // mounting throws.
            switch (dataIn.MountingType)
            {
                case MountingType.None:
                    break;

                case MountingType.Bridge:
                    sb.Append("-PM");
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            #endregion


            #region Acoustic Insulation (if used)
            // SetThermoacusticInsulation stores true only while CanHaveThermoacusticInsulation is
            // set, which the defaults below enable.
            if (dataIn.OtherOptions.ThermoacusticInsulation)
            {
                sb.Append("-AI");
            }
            #endregion
            return sb.ToString();
        }

        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            #region Sizes and Plenum
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.None;
            defaultAirDiffuserDataIn.PlenumType = PlenumType.HorizontalWithoutRegulation;
            defaultAirDiffuserDataIn.FinishType = FinishType.Alb;
            #endregion

            #region Other options
            // Clearing every CanHave flag first and then re-enabling insulation means later calls
            // to the other option setters store false whatever value is passed.
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);

            defaultAirDiffuserDataIn.OtherOptions.CanHaveThermoacusticInsulation = true;
            #endregion

        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType> { MountingType.None, MountingType.Bridge};
        }
        public override List<PlenumType> GetSupportedPlenumTypes()
        {
            return new List<PlenumType> { PlenumType.None, PlenumType.HorizontalWithoutRegulation, PlenumType.HorizontalRegulation, PlenumType.VerticalWithoutRegulation, PlenumType.VerticalRegulation };
        }

        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            var productCode = airDiffuserDataOut.ProductCode;

            var series = "";

            // The code prefix selects the column group: AWT-F reads AWT_F_* columns and AWT-M
            // reads AWT_M_* columns; any other prefix throws.
            if (productCode.StartsWith("AWT-F"))
            {
                series = "AWT_F";
            }
            else if (productCode.StartsWith("AWT-M"))
            {
                series = "AWT_M";
            }
            else
            {
                throw new NotSupportedException("Awt.FillWithPrice");
            }

            double price = 0.0;

            var prices = DataBase.GetPriceDataTable("AWT");


            var commercialSize = airDiffuserDataOut.CommercialSize;
            // Single quotes in the size are doubled to fit the DataTable filter syntax, and a null
            // size is filtered as an empty string.
            var filter = string.Format("Size='{0}'", (commercialSize ?? "").Replace("'", "''"));
            prices = DataBase.Select(prices, filter);
            // A price is read only when exactly one row matches the size; with no row or several
            // rows the price stays 0.
            if (prices != null && prices.Rows.Count == 1)
            {
                var dr = prices.Rows[0];

                // Horizontal and vertical plenums share a column; for example AWT_M with
                // VerticalRegulation reads AWT_M_PL_REG.
                switch (airDiffuserDataOut.PlenumType)
                {
                    case PlenumType.None:
                        price = Convert.ToDouble(dr[string.Format("{0}_NO_PL", series)]);
                        break;
                    case PlenumType.HorizontalWithoutRegulation:
                    case PlenumType.VerticalWithoutRegulation:
                        price = Convert.ToDouble(dr[string.Format("{0}_PL_NO_REG", series)]);
                        break;
                    case PlenumType.HorizontalRegulation:
                    case PlenumType.VerticalRegulation:
                        price = Convert.ToDouble(dr[string.Format("{0}_PL_REG", series)]);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Bridge mounting and insulation are priced as extras added on top of the plenum
                // column value.
                if (airDiffuserDataOut.MountingType == MountingType.Bridge)
                {
                    price += Convert.ToDouble(dr["PM"]);
                }

                if (airDiffuserDataOut.OtherOptions.ThermoacusticInsulation)
                {
                    price += Convert.ToDouble(dr["AI"]);
                }

            }

            airDiffuserDataOut.Price = price;
        }

        internal override double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // A negative Dt gives a vertical range of 0 instead of the base calculation; zero or
            // positive Dt falls through to the base.
            if (dataIn.RoomSupplyAirDt < 0)
            {
                return 0;
            }

            return base.GetVerticalRange(dataIn, currentDataOut);
        }

        internal override double GetHorizontalRangeAt0Dot2MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            var dt = dataIn.RoomSupplyAirDt;

            // The base range at 0.2 m/s is scaled by a correction evaluated at the Dt; if the
            // function returned 0.9, a base range of 5 m would become 4.5 m.
            var p = GetTorrelioFunction("HorizontalRangeAt0.2mps_DT_Correction");

            var c = p.Evaluate(dt);

            return base.GetHorizontalRangeAt0Dot2MpsCustom(dataIn, effectiveVelocityMps) * c;
        }
    }
}
