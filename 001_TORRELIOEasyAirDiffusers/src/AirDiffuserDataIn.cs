using System;
using TORRELIO.EasyAirDiffusers.Services;

namespace TORRELIO.EasyAirDiffusers
{
    /// <summary>
    /// Contains the data provided by the user, which will be used to calculate the <see cref="AirDiffuserDataOut"/>. Once a calculation has been done it will contain the data for the <b>last</b> calculation performed.
    /// </summary>
    [Serializable]
    public class AirDiffuserDataIn
    {
        #region Private variables

        /// <summary>
        /// Airflow and PressureDrop are alternative inputs; whichever of the two was assigned last
        /// decides, through UsePressureDrop, which one drives the calculation.
        /// </summary>
        private double _airFlow;
        private double _pressureDrop;
        /// <summary>
        /// Zero is the default and, per RoomSupplyAirDt, means the horizontal range is calculated
        /// from the Dt instead of taken as an input.
        /// </summary>
        private double _horizontalRange = 0;

        #endregion

        #region Public properties

        /// <summary>
        /// If this property is different to &lt;null&gt; it will be used ot find the related AirDiffuser in all the list of AirDiffusers contained in the assembly. Must be equal to a valid <see cref="AirDiffuserDataOut.ProductCode"/> (without the size part).
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// This property will be used to set the dimensions of the Air Diffuser.
        /// </summary>
        public string CommercialSize { get; set; }

        /// <summary>
        /// This property will be used to set the dimensions of the Air Diffuser.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// This property will be used to set the dimensions of the Air Diffuser.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// This property will be used to set the dimensions of the Air Diffuser.
        /// </summary>
        public int Slots { get; set; }

        /// <summary>
        /// Indicates if <see cref="PressureDrop"/> value has been set by the user.
        /// </summary>
        public bool UsePressureDrop { get; private set; }

        /// <summary>
        /// The airflow in m³/h. Must be >= 0.
        /// </summary>
        public double Airflow
        {
            get { return _airFlow; }
            set { SetAirflow(value); }
        }

        /// <summary>
        /// The pressure drop in Pascals. Must be >= 0.
        /// </summary>
        public double PressureDrop
        {
            get { return _pressureDrop; }
            set { SetPressureDrop(value); }
        }

        /// <summary>
        /// The horizontal range in metres. Must be >= 0.
        /// </summary>
        public double HorizontalRange
        {
            get { return _horizontalRange; }
            set { SetHorizontalRange(value); }
        }

        /// <summary>
        /// Indicates if the ceiling effect is applied.
        /// </summary>
        public bool WithCeilingEffect { get; set; }

        /// <summary>
        /// Set the Dt for the Room Supply Air. Use to calculate the Horizontal Range if HorizontalRange is set to 0.
        /// </summary>
        public double RoomSupplyAirDt { get; set; }

        /// <summary>
        /// Option Effect linked to Blades
        /// </summary>
        public string BladeOption { get; set; }

        /// <summary>
        /// Option Effect linked to Damper
        /// </summary>
        public string DamperOption { get; set; }

        /// <summary>
        /// Option Effect linked to Outlet
        /// </summary>
        public string AirStreamOutlet { get; set; }

        #endregion

        public string DiffuserFunction { get; internal set; }
        public string PlenumOption { get; set; }

        public AirDiffuserDataIn()
        {
            // "-" is the same placeholder that AirDiffuserProperties treats as no option, so a new
            // instance starts with no blade or damper effect.
            BladeOption = "-";
            DamperOption = "-";

            // OtherOptions has a private setter, so this is the only place it is created and
            // callers never see it null.
            OtherOptions = new OtherAirDiffuserOptions();
        }

        /// <summary>
        /// Clone the object. Used internally to compare different calculations
        /// </summary>
        /// <returns></returns>
        public AirDiffuserDataIn Clone()
        {
            // Deep copy through binary serialization, so OtherOptions is copied too and changing
            // the clone leaves this instance untouched. Every type reachable from here must stay
            // [Serializable].
            return ObjectServices.Clone(this) as AirDiffuserDataIn;
        }

        /// <summary>
        /// Returns true if the Air Diffuser is working in Supply mode.
        /// </summary>
        /// <returns><c>true</c> if the Air Diffuser is working in Supply mode; otherwise, <c>false</c>.</returns>
        public bool IsWorkingInSupplyMode()
        {
            // Exact, case-sensitive match; while DiffuserFunction has never been set it is null
            // and this returns false.
            return DiffuserFunction == "Supply";
        }

        public void SetDiffuserFunction(string diffuserFunction)
        {
            // Only the exact strings "Supply" and "Exhaust" are accepted; anything else, null
            // included, throws and leaves the previous value in place.
            switch (diffuserFunction)
            {
                case "Supply":
                    DiffuserFunction = diffuserFunction;
                    break;
                case "Exhaust":
                    DiffuserFunction = diffuserFunction;
                    break;
                default:
                    throw new ArgumentException("Must be 'Supply' or 'Exhaust'", diffuserFunction);
            }
        }

        /// <summary>
        /// Assign to the Dimensions behavior variable the size the information of <see cref="AirDiffuserDataOut"/> returned by a <see cref="AirDiffuser.Calculate()"/> execution.
        /// </summary>
        /// <param name="airDiffuserDataOut">A instance of <see cref="AirDiffuserDataOut"/>.</param>
        public void SetAirDiffuserSize(AirDiffuserDataOut airDiffuserDataOut)
        {
            // Copies only the size fields from a result; ProductId and the options are not
            // touched. A null argument throws.
            Width = airDiffuserDataOut.Width;
            Height = airDiffuserDataOut.Height;
            CommercialSize = airDiffuserDataOut.CommercialSize;
            Slots = airDiffuserDataOut.Slots;
        }

        #region Private methods

        private void SetAirflow(double m3Ph)
        {
            // NaN fails this comparison and is rejected; zero is accepted.
            if (m3Ph >= 0)
            {
                _airFlow = m3Ph;
                // Setting the airflow switches the calculation back to airflow-driven even if a
                // pressure drop was set before.
                UsePressureDrop = false;
            }
            else
            {
                throw new ArgumentOutOfRangeException("m3Ph", "Must be >= 0");
            }
        }


        private void SetPressureDrop(double pa)
        {
            if (pa >= 0)
            {
                _pressureDrop = pa;
                // From here on the pressure drop drives the calculation until Airflow is assigned
                // again.
                UsePressureDrop = true;
            }
            else
            {
                throw new ArgumentOutOfRangeException("pa", "Must be >= 0");
            }
        }

        private void SetHorizontalRange(double m)
        {
            if (m >= 0)
            {
                // Unlike the other two setters this does not touch UsePressureDrop.
                _horizontalRange = m;
            }
            else
            {
                throw new ArgumentOutOfRangeException("m", "Must be >= 0");
            }
        }

        #endregion

        public DamperType DamperType { get; set; }
        public MountingType MountingType { get; set; }
        public FixingType FixingType { get; set; }
        public PlenumType PlenumType { get; set; }
        public FinishType FinishType { get; set; }
        public DamperControlType DamperControlType { get; set; }
        public OtherAirDiffuserOptions OtherOptions { get; private set; }
    }
}
