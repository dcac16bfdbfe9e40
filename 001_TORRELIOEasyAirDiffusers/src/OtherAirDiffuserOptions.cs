using System;
using TORRELIO.EasyAirDiffusers.Services;

namespace TORRELIO.EasyAirDiffusers
{
    /// <summary>
    /// Collection of accesories that could be placed in one or several Air Diffusers. 
    /// </summary>
    [Serializable]
    public class OtherAirDiffuserOptions
    {
        /// <summary>
        /// Used to indicate if Air Diffuser has an access hatch. Used internally and in <see cref="AirDiffuserDataOut"/>.
        /// </summary>
        public bool AccessHatch { get; private set; }

        /// <summary>
        /// Each CanHave flag gates its matching setter; it must be set before the setter is called,
        /// since changing it afterwards does not change the option value.
        /// </summary>
        public bool CanHaveAccessHatch { get; internal set; }

        /// <summary>
        /// Used to indicate if Air Diffuser has a pair of terminal extremities. Used internally and in <see cref="AirDiffuserDataOut"/>.
        /// </summary>
        public bool PairOfTerminalExtremities { get; private set; }

        public bool CanHavePairOfTerminalExtremities { get; internal set; }

        /// <summary>
        /// Used to indicate if Air Diffuser has thermoacoustic insulation. Used internally and in <see cref="AirDiffuserDataOut"/>.
        /// </summary>
        public bool ThermoacusticInsulation { get; private set; }

        public bool CanHaveThermoacusticInsulation { get; internal set; }

        /// <summary>
        /// Used to indicate if Air Diffuser has a filter housing. Used internally and in <see cref="AirDiffuserDataOut"/>.
        /// </summary>
        public bool FilterHousing { get; private set; }

        public bool CanHaveFilterHousing { get; internal set; }

        /// <summary>
        /// Used to indicate if Air Diffuser has a filter. Used internally and in <see cref="AirDiffuserDataOut"/>.
        /// </summary>
        public bool Filter { get; private set; }

        public bool CanHaveFilter { get; internal set; }

        /// <summary>
        /// Used to indicate if Air Diffuser has a metallic screen against insects. Used internally and in <see cref="AirDiffuserDataOut"/>.
        /// </summary>
        public bool MetallicScreenAgainstInsects { get; private set; }
        public bool CanHaveMetallicScreenAgainstInsects { get; internal set; }

        public void SetAccessHatch(bool value)
        {
            if (!CanHaveAccessHatch)
            {
                // A request for an option the model cannot have is forced to false instead of
                // throwing.
                AccessHatch = false;
                return;
            }
            AccessHatch = value;
        }

        public void SetPairOfTerminalExtremities(bool value)
        {
            if (!CanHavePairOfTerminalExtremities)
            {
                PairOfTerminalExtremities = false;
                return;
            }
            PairOfTerminalExtremities = value;
        }

        public void SetThermoacusticInsulation(bool value)
        {
            if (!CanHaveThermoacusticInsulation)
            {
                ThermoacusticInsulation = false;
                return;
            }
            ThermoacusticInsulation = value;
        }

        public void SetFilterHousing(bool value)
        {
            if (!CanHaveFilterHousing)
            {
                FilterHousing = false;
                return;
            }

            FilterHousing = value;
        }

        public void SetFilter(bool value)
        {
            if (!CanHaveFilter)
            {
                Filter = false;
                return;
            }
            Filter = value;
        }

        public void SetMetallicScreenAgainstInsects(bool value)
        {
            if (!CanHaveMetallicScreenAgainstInsects)
            {
                MetallicScreenAgainstInsects = false;
                return;
            }

            MetallicScreenAgainstInsects = value;
        }

        /// <summary>
        /// Only changes what is allowed; option values already set stay as they are, so an option
        /// set earlier can remain true after its CanHave flag is cleared.
        /// </summary>
        internal void ResetAllCanHave(bool value)
        {
            CanHaveAccessHatch = value;
            CanHavePairOfTerminalExtremities = value;
            CanHaveThermoacusticInsulation = value;
            CanHaveFilterHousing = value;
            CanHaveFilter = value;
            CanHaveMetallicScreenAgainstInsects = value;
        }

        /// <summary>
        /// Clone the object. Used internally to compare different calculations.
        /// </summary>
        /// <returns></returns>
        public OtherAirDiffuserOptions Clone()
        {
            // Deep copy through binary serialization; the class must stay [Serializable].
            return ObjectServices.Clone(this) as OtherAirDiffuserOptions;
        }
    }
}
