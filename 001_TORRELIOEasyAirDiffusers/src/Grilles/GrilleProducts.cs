/*
 * Defines three grille products, H1, H2 and Ho, on top of GrilleBase. Each builds its product code
 * from a model prefix, the size and suffixes for fixing, damper and mounting, and each sets its
 * default options and lists the options it accepts. Ho also prices a finished code from the HO
 * price table. In exhaust mode Ho computes pressure drop and sound power from a supply-mode clone
 * of the input. H1 and H2 keep GrilleBase's pricing, which throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    /// <summary>
    /// H1 and H2 behave the same apart from the code prefix; both default to visible fixing.
    /// </summary>
    [Serializable]
    public class H1 : GrilleBase
    {
        internal H1(string productId)
            : base(productId)
        {
        }

        /// <summary>
        /// Suffixes come in a fixed order: fixing, then damper, then mounting. Example: width 400,
        /// height 200, Visible, Manual and Frame give "H1 400 X 200 T-R-MM". Enum values not listed
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder sb = new StringBuilder("H1 ");
            sb.Append(string.Format("{0} X {1}", dataIn.Width, dataIn.Height));


            // Concealed appends " SF" and Visible " T", each with a leading space; None appends
            // nothing.
            switch (dataIn.FixingType)
            {
                case FixingType.Concealed:
                    sb.Append(" SF");
                    break;
                case FixingType.Visible:
                    sb.Append(" T");
                    break;
                case FixingType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            switch (dataIn.DamperType)
            {
                case DamperType.Manual:
                    sb.Append("-R");
                    break;
                case DamperType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }


            switch (dataIn.MountingType)
            {
                case MountingType.Frame:
                    sb.Append("-MM");
                    break;
                case MountingType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }



            return sb.ToString();
        }

        /// <summary>
        /// Overwrites the option fields on the given input and clears every other option's CanHave
        /// flag, so anything set earlier on that input is lost.
        /// </summary>
        internal override void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn)
        {
            defaultAirDiffuserDataIn.DamperType = DamperType.None;
            defaultAirDiffuserDataIn.MountingType = MountingType.None;
            defaultAirDiffuserDataIn.FixingType = FixingType.Visible;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }

        /// <summary>
        /// Each supported-type list holds exactly the values that GetProductCode's switches handle
        /// without throwing.
        /// </summary>
        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType> { DamperType.None, DamperType.Manual };
        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType> { MountingType.None, MountingType.Frame };

        }

        public override List<FixingType> GetSupportedFixingTypes()
        {
            return new List<FixingType> { FixingType.None, FixingType.Concealed, FixingType.Visible };

        }
    }


    /// <summary>
    /// Same behaviour as H1 except for the "H2 " prefix.
    /// </summary>
    [Serializable]
    public class H2 : GrilleBase
    {
        internal H2(string productId)
            : base(productId)
        {
        }

        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder sb = new StringBuilder("H2 ");
            sb.Append(string.Format("{0} X {1}", dataIn.Width, dataIn.Height));


            switch (dataIn.FixingType)
            {
                case FixingType.Concealed:
                    sb.Append(" SF");
                    break;
                case FixingType.Visible:
                    sb.Append(" T");
                    break;
                case FixingType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            switch (dataIn.DamperType)
            {
                case DamperType.Manual:
                    sb.Append("-R");
                    break;
                case DamperType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }


            switch (dataIn.MountingType)
            {
                case MountingType.Frame:
                    sb.Append("-MM");
                    break;
                case MountingType.None:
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
            defaultAirDiffuserDataIn.FixingType = FixingType.Visible;
            defaultAirDiffuserDataIn.FinishType = FinishType.Standard;
            defaultAirDiffuserDataIn.OtherOptions.ResetAllCanHave(false);
        }

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType> { DamperType.None, DamperType.Manual };
        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType> { MountingType.None, MountingType.Frame };
        }

        public override List<FixingType> GetSupportedFixingTypes()
        {
            return new List<FixingType> { FixingType.None, FixingType.Concealed, FixingType.Visible };

        }
    }



    /// <summary>
    /// Uses the same code scheme with an "HO " prefix, defaults to concealed fixing, and overrides
    /// pricing, pressure drop and sound power.
    /// </summary>
    [Serializable]
    public class Ho : GrilleBase
    {
        internal Ho(string productId)
            : base(productId)
        {
        }

        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            StringBuilder sb = new StringBuilder("HO ");
            sb.Append(string.Format("{0} X {1}", dataIn.Width, dataIn.Height));


            switch (dataIn.FixingType)
            {
                case FixingType.Concealed:
                    sb.Append(" SF");
                    break;
                case FixingType.Visible:
                    sb.Append(" T");
                    break;
                case FixingType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            switch (dataIn.DamperType)
            {
                case DamperType.Manual:
                    sb.Append("-R");
                    break;
                case DamperType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }


            switch (dataIn.MountingType)
            {
                case MountingType.Frame:
                    sb.Append("-MM");
                    break;
                case MountingType.None:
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
        }

        public override List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType> { DamperType.None, DamperType.Manual };
        }

        public override List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType> { MountingType.None, MountingType.Frame };

        }

        public override List<FixingType> GetSupportedFixingTypes()
        {
            return new List<FixingType> { FixingType.None, FixingType.Concealed, FixingType.Visible };

        }

        /// <summary>
        /// Prices from the ProductCode, Width and Height already stored on the output, so the code
        /// must be filled in first. The HO table is filtered to rows with matching L and H, and
        /// exactly one match is required.
        /// </summary>
        internal override void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut)
        {
            string productCode = airDiffuserDataOut.ProductCode;
            double price = 0;

            DataTable dataTable = DataBase.GetPriceDataTable("HO");

            int width = airDiffuserDataOut.Width;
            int height = airDiffuserDataOut.Height;
            // Example: width 600 and height 300 give the filter "L=600 AND H=300".
            string filter = string.Format("L={0} AND H={1}", width, height);
            dataTable = DataBase.Select(dataTable, filter);

            // A null result, no row or several rows all leave the price at 0 instead of throwing.
            if (dataTable != null && dataTable.Rows.Count == 1)
            {
                DataRow dataRow = dataTable.Rows[0];
                price = Convert.ToDouble(dataRow["HO"]);
                // Add-ons are detected by substring in the code: "-MM" adds the MM column, and
                // "-R" adds the damper price from GetPriceStandarDamperR for the same size.
                if (productCode.Contains("-MM")) price += Convert.ToDouble(dataRow["MM"]);

                if (productCode.Contains("-R")) price += DataBase.GetPriceStandarDamperR(width, height);


            }

            airDiffuserDataOut.Price = price;
        }

        /// <summary>
        /// GrilleBase applies DpK_Exhuaust only when not in supply mode, so handing it a
        /// supply-mode clone makes that step drop out.
        /// </summary>
        internal override double GetPressureDrop(AirDiffuserDataIn dataIn, double mps)
        {
            if (!dataIn.IsWorkingInSupplyMode())
            {
                /* Para modo de extracción, creamos un dataIn de tipo impulsión, para que los coeficientes de pérdida de carga K
                 * nos den los mismos valores (en extracción, las tablas multiplican la pérdida de carga por un factor
                 * respecto al mismo difusor funcionando como impulsión. Hay tablas en extracción que contienen los coef K ya multiplicados
                 * o sea, ya tienen en cuenta este coeficiente.
                 */
                AirDiffuserDataIn dataInSupplyMode = dataIn.Clone();
                // SetDiffuserFunction is called on the clone rather than on dataIn.
                dataInSupplyMode.SetDiffuserFunction("Supply");
                return base.GetPressureDrop(dataInSupplyMode, mps);
            }
            return base.GetPressureDrop(dataIn, mps);
        }

        /// <summary>
        /// currentDataOut is passed through as is, so the base reads the same stored PressureDrop;
        /// only the curve choice moves from Lwa_Exhaust to Lwa.
        /// </summary>
        internal override double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            /* Para modo de extracción, creamos un dataIn de tipo impulsión, para que los coeficientes de pérdida de carga K
                * nos den los mismos valores (en extracción, las tablas multiplican la presión por un factor
                * respecto al mismo difusor funcionando como impulsión. Hay tablas en extracción que contienen los coef K ya multiplicados
                * o sea, ya tienen en cuenta este coeficiente.
                */
            if (!dataIn.IsWorkingInSupplyMode())
            {
                AirDiffuserDataIn dataInSupplyMode = dataIn.Clone();
                dataInSupplyMode.SetDiffuserFunction("Supply");
                return base.GetSoundPower(dataInSupplyMode, currentDataOut);
            }

            return base.GetSoundPower(dataIn, currentDataOut);
        }
    }
}
