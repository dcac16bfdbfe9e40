using System;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers.Nozzles
{
    /// <summary>
    /// Represents the class for the Nozzle types performances.
    /// </summary>
    [Serializable]
    public abstract class NozzleBase : AirDiffuserBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the NozzleBase class.
        /// </summary>
        internal NozzleBase(string productId)
            : base(productId)
        {
        }
        #endregion
    }
}
