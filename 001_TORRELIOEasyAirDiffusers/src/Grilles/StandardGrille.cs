/*
 * Defines a standard grille by its product code, its default options and the fixing, damper and
 * mounting types it allows. It overrides no performance or price calculation. The three lists
 * match the cases GetProductCode accepts, and any other value makes it throw
 * ArgumentOutOfRangeException.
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
    public class StandardGrille : GrilleBase
    {

        #region "Constructors"
        internal StandardGrille(string productId)
            : base(productId)
        {
        }
        #endregion

        #region "Other member methods"

        /// <summary>
        /// For example, visible fixing and a manual damper at 400 x 200 give "V1 400 X 200 T-R".
        /// With no fixing, no damper and no mounting the code is "V1 400 X 200".
        /// </summary>
        public override string GetProductCode(AirDiffuserDataIn dataIn)
        {
            var sb = new StringBuilder("V1 ");
            sb.Append(string.Format("{0} X {1}", dataIn.Width, dataIn.Height));

            switch (dataIn.FixingType)
            {
                case FixingType.Concealed: // SF
                    sb.Append(" SF");
                    break;
                case FixingType.Visible: // T
                    sb.Append(" T");
                    break;
                // No fixing adds nothing to the code.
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

                // Damper types other than None and Manual are rejected.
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
                    // Only None and Frame are accepted as mounting types.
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
        /// Keep these lists in step with the switch cases in GetProductCode.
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
