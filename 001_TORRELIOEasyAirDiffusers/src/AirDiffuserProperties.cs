using System;

namespace TORRELIO.EasyAirDiffusers
{
    /// <summary>
    /// A class to help you to know the capabilities of each <see cref="AirDiffuser"/>
    /// </summary>
    [Serializable]
    public class AirDiffuserProperties
    {
        /// <summary>
        /// Indicates if the AirDiffuser use commercial size data for dimensions
        /// </summary>
        public bool UseCommercialSizes
        {
            // Exact match on SizeFormat; any other value, null included, makes both
            // UseCommercialSizes and UseLengthAndSlotsSizes false.
            get { return SizeFormat == "String"; }
        }

        /// <summary>
        /// Indicates if the AirDiffuser use LengthAndSlots size data for dimensions
        /// </summary>
        public bool UseLengthAndSlotsSizes
        {
            get { return SizeFormat == "LxSlots"; }
        }

        /// <summary>
        /// SizeFormat to use [strings || LxSlot]
        /// </summary>
        public string SizeFormat { get; internal set; }

        /// <summary>
        /// The supported diffuser functions.
        /// </summary>
        internal string DiffuserFunctions { get; set; }

        /// <summary>
        /// Indicates if the <see cref="AirDiffuserDataIn.WithCeilingEffect"/> is supported.
        /// </summary>
        /// <returns><c>true</c> if <see cref="AirDiffuserDataIn.WithCeilingEffect"/> is supported; otherwise, <c>false</c>.</returns>
        public bool UseCeilingEffect { get; internal set; }

        /// <summary>
        /// Indicates if the <see cref="AirDiffuserDataIn.HorizontalRange"/> is supported. If not it will be calculated always.
        /// </summary>
        /// <returns><c>true</c> if <see cref="AirDiffuserDataIn.HorizontalRange"/> is supported; otherwise, <c>false</c>.</returns>
        public bool UseHorizontalRangeAsInput { get; internal set; }

        /// <summary>
        /// Indicates if the <see cref="AirDiffuserDataIn.RoomSupplyAirDt"/> is supported.
        /// </summary>
        /// <returns><c>true</c> if <see cref="AirDiffuserDataIn.RoomSupplyAirDt"/> is supported; otherwise, <c>false</c>.</returns>
        public bool UseDt { get; internal set; }


        /// <summary>
        /// Raw configuration strings. Null, empty and "-" all mean the option is not offered, as
        /// the Use methods below check.
        /// </summary>
        internal string BladeOptions { get; set; }
        internal string DamperOptions { get; set; }
        internal string AirStreamOutlets { get; set; }

        /// <summary>
        /// Indicates if the <see cref="AirDiffuserDataIn.DiffuserFunction"/> is supported.
        /// </summary>
        /// <returns><c>true</c> if <see cref="AirDiffuserDataIn.DiffuserFunction"/> is supported; otherwise, <c>false</c>.</returns>
        public bool UseDiffuserFunction()
        {
            if (string.IsNullOrEmpty(DiffuserFunctions))
            {
                return false;
            }

            return DiffuserFunctions != "-";
        }

        /// <summary>
        /// Indicates if the  Blade Option is supported.
        /// </summary>
        /// <returns><c>true</c> if Blade Option is supported; otherwise, <c>false</c>.</returns>
        public bool UseBladeEffect()
        {
            if (string.IsNullOrEmpty(BladeOptions))
            {
                return false;
            }

            return BladeOptions != "-";
        }

        /// <summary>
        /// Indicates if the  Damper Option is supported.
        /// </summary>
        /// <returns><c>true</c> if Damper is supported; otherwise, <c>false</c>.</returns>
        public bool UseDamperEffect()
        {
            if (string.IsNullOrEmpty(DamperOptions))
            {
                return false;
            }

            return DamperOptions != "-";
        }

        /// <summary>
        /// Indicates if the Outlet is supported.
        /// </summary>
        /// <returns><c>true</c> if Outlet is supported; otherwise, <c>false</c>.</returns>
        public bool UseAirStreamOutlet(AirDiffuserDataIn dataIn)
        {
            if (string.IsNullOrEmpty(AirStreamOutlets))
            {
                return false;
            }

            // Exhaust mode suppresses the outlet only for models that support a diffuser function
            // at all; otherwise the outlet setting stands whatever DiffuserFunction holds.
            var offersOutlet = AirStreamOutlets != "-";

            if (offersOutlet && UseDiffuserFunction())
            {
                // dataIn is read only on this path, so a null dataIn throws only for models that
                // offer both an outlet and diffuser functions.
                if (dataIn.DiffuserFunction == "Exhaust")
                {
                    return false;
                }
            }

            return offersOutlet;
        }
        internal string PlenumOptions { get; set; }
        /// <summary>
        /// Same rule as the other Use methods: null, empty or "-" means no plenum correction.
        /// </summary>
        public bool UsePlenumCorrection()
        {
            if (string.IsNullOrEmpty(PlenumOptions))
            {
                return false;
            }

            return PlenumOptions != "-";
        }

        /// <summary>
        /// File name to use if using an image in a report (if not empty or NULL)
        /// </summary>
        public string PhotoFileName { get; internal set; }
    }
}
