/*
 * Models the LO supply grille family, whose product id (for example "LO/A") starts the catalogue
 * code and selects the price column. Induction defers to GrilleBase in supply mode. Terminal
 * velocity comes from the base in ceiling mode; without a ceiling, it is computed as if the grille
 * were in a ceiling and then passed through a correction table. FillWithPrice reads ProductCode,
 * Width and Height from an AirDiffuserDataOut, so ProductCode must already be set for the suffix
 * checks to find anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable()]
    public class LoSupplyGrille : GrilleBase
    {
        internal LoSupplyGrille(string productId) : base(productId) { }

        /// <summary>
        /// Returns 0 outside supply mode and otherwise returns the base induction unchanged.
        /// </summary>
        internal override double GetInduction(AirDiffuserDataIn dataIn)
        {
            if (dataIn.IsWorkingInSupplyMode() == false) 
                return 0;

            return base.GetInduction(dataIn);
        }

        internal override double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            // Terminal air velocity is affected whether it is working in ceiling,wall position or in open space.
            // At the same time it is affected by the height of the duct core.
            if (dataIn.WithCeilingEffect == true)
                return base.GetMaxTerminalAirVelocity(dataIn, currentDataOut);        

            // We need to calculate the Terminal Velocity as if we were working IN the ceiling and then do a correction.
            // For this we create a value copy of the dataIn.
            AirDiffuserDataIn ceilingDataIn = dataIn.Clone();
            // The flag is set on the object returned by Clone, not on dataIn, so the caller's
            // input keeps WithCeilingEffect false.
            ceilingDataIn.WithCeilingEffect = true;

            double maxTVAs = base.GetMaxTerminalAirVelocity(ceilingDataIn, currentDataOut);
            // The ceiling-case result is the argument of the no-ceiling correction table, so the
            // table maps one velocity to another.
            maxTVAs = GetTorrelioFunction("002_Vmax_Veff_No_Ceiling_Correction").Evaluate(maxTVAs);

            return maxTVAs;
        }

        /// <summary>
        /// Unlike the other grilles, the prefix is the product id, and FixingType.None is accepted
        /// with no fixing suffix. Example: id "LO/A", 400 × 200, Visible, Manual, no mounting and
        /// an access hatch give "LO/A 400 X 200 T-R-AB".
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder sb = new StringBuilder(GetProductId());
            sb.Append(String.Format(" {0} X {1}", dataIn.Width, dataIn.Height));
            switch (dataIn.FixingType)
            {
                case FixingType.Concealed:
                    sb.Append(" SF");
                    goto case FixingType.None;
                case FixingType.Visible:
                    sb.Append(" T");
                    goto case FixingType.None;
                case FixingType.None:
                    switch (dataIn.DamperType)
                    {
                        case DamperType.Manual:
                            sb.Append("-R");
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
                            // The access hatch suffix is appended after the damper and mounting
                            // suffixes, whatever they are.
                            if (dataIn.OtherOptions.AccessHatch) sb.Append("-AB");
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

        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.Concealed;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
            // After every extra option has been made unavailable, only the access hatch is enabled
            // again.
            defaultAirDiffuserDataIn.OtherOptions.CanHaveAccessHatch = true;
        }

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType> { DamperType.None, DamperType.Manual };
        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType> { MountingType.None };
        }

        /// <summary>
        /// The price is the base price for the id plus damper and access-hatch surcharges, all read
        /// from the one row of the "LO" table that matches width and height. If the selection is
        /// null, or matches no row or several rows, the price is stored as 0.
        /// </summary>
        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            string productCode = airDiffuserDataOut.ProductCode;
            double priceValue = 0;

            // First get price table for this family.

            var priceDataTable = Data.DataBase.GetPriceDataTable("LO");
            int width = airDiffuserDataOut.Width;
            int height = airDiffuserDataOut.Height;
            
            // Example: width 400 and height 200 give the filter "L=400 AND H=200".
            var query = string.Format("L={0} AND H={1}", width, height);
            
            // Variation of the product according to variation required
            priceDataTable = Data.DataBase.Select(priceDataTable, query);
            if (priceDataTable != null && priceDataTable.Rows.Count == 1)
            {
                var row = priceDataTable.Rows[0];

                // The A and B ids share one column, as do AD and BD; any other id throws.
                switch (GetProductId())
                {
                    case "LO/A":
                        priceValue = Convert.ToDouble(row["LO_A_B"]);
                        break;
                    case "LO/B":
                        priceValue = Convert.ToDouble(row["LO_A_B"]);
                        break;
                    case "LO/AD":
                        priceValue = Convert.ToDouble(row["LO_AD_BD"]);
                        break;
                    case "LO/BD":
                        priceValue = Convert.ToDouble(row["LO_AD_BD"]);
                        break;
                    default:
                        throw new NotSupportedException(string.Format("Lo.FillWithPrice(). {0} Not supported!"
                           , GetProductId()));
                }

                // This is a substring test, so any code that contains "-R" adds the R column.
                if (productCode.Contains("-R"))
                    priceValue += Convert.ToDouble(row["R"]);

                if (productCode.Contains("-AB"))
                    priceValue += Convert.ToDouble(row["AB"]);
   
            }
           
            airDiffuserDataOut.Price = priceValue;

        }

    }
}
