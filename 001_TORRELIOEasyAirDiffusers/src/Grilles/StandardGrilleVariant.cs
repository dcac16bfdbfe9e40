/*
 * Defines the "V2" grille by its product code, its default options and its allowed option lists.
 * The code follows the same pattern as the "V1" grille: size, then the fixing suffix, the "-R"
 * damper suffix and the "-MM" frame suffix. Every switch rejects unlisted values with
 * ArgumentOutOfRangeException. No calculation or pricing is overridden.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;

namespace TORRELIO.EasyAirDiffusers.Grilles
{
    [Serializable]
    public class StandardGrilleVariant : GrilleBase
    {
        #region "Constructors"
        internal StandardGrilleVariant(string productId)
            : base(productId)
        {
        }
        #endregion

        #region "Other member methods"

        /// <summary>
        /// For example, concealed fixing and a frame at 500 x 300 give "V2 500 X 300 SF-MM".
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            var sb = new StringBuilder("V2 ");
            sb.Append(string.Format("{0} X {1}", dataIn.Width, dataIn.Height));

            switch (dataIn.FixingType)
            {
                case FixingType.Concealed: // SF
                    sb.Append(" SF");
                    break;
                case FixingType.Visible: // T
                    sb.Append(" T");
                    break;
                // No fixing leaves the code without a fixing suffix.
                case FixingType.None:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            switch (dataIn.DamperType)
            {
                case DamperType.None:
                    break;
                case DamperType.Manual: // Manual	
                    sb.Append("-R");
                    break;

                // Only None and Manual dampers are accepted.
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
                    // Only None and Frame mountings are accepted.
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

        /// <summary>
        /// These lists match the values GetProductCode accepts, so adding a type here also needs a
        /// case there.
        /// </summary>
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

    }
}
