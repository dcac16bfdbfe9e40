using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Services;

namespace TORRELIO.EasyAirDiffusers
{
    /// <summary>
    /// Class with the calculated information after a <see cref="AirDiffuser.Calculate()"/> execution.
    /// </summary>
    public class AirDiffuserDataOut
    {
        #region Public properties

        /// <summary>
        /// The unique key associated with the result, generated when the instance is created.
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// Returns the product code of the Air Diffuser (including the size primitives).
        /// </summary>
        public string ProductCode { get; internal set; }

        /// <summary>
        /// Returns the airflow in m³/h.
        /// </summary>
        public double Airflow { get; internal set; }

        /// <summary>
        /// If the model and size has been determined returns the height in mm.
        /// </summary>
        public int Height { get; internal set; }

        /// <summary>
        /// If the model and size has been determined returns the slots.
        /// </summary>
        public int Slots { get; internal set; }

        /// <summary>
        /// If the model and size has been determined returns the width in mm.
        /// </summary>
        public int Width { get; internal set; }

        /// <summary>
        /// If the model and size has been determined returns the commercial Size.
        /// </summary>
        public string CommercialSize { get; internal set; }

        /// <summary>
        /// Returns the airflow interval in m³/h.
        /// </summary>
        public TorrelioInterval AirflowInterval
        {
            get
            {
                // Recomputed on every read from the current VelocityInterval and EffectiveSurface;
                // nothing is cached. E.g. 1 to 3 m/s over 0.02 m² gives 72 to 216 m³/h.
                var velocityInterval = VelocityInterval;
                // GetAirflow is linear in velocity, so with a positive surface MinValue maps to
                // the lower airflow; a zero surface gives (0 ... 0).
                var minAirflow = CalculationServices.GetAirflow(velocityInterval.MinValue, EffectiveSurface);
                var maxAirflow = CalculationServices.GetAirflow(velocityInterval.MaxValue, EffectiveSurface);
                return new TorrelioInterval(minAirflow, maxAirflow);
            }
        }

        /// <summary>
        /// Returns the effective surface of the Diffuser in m².
        /// </summary>
        public double EffectiveSurface { get; internal set; }

        /// <summary>
        /// Returns the velocity value in m/s
        /// </summary>
        public double Velocity { get; internal set; }

        /// <summary>
        /// Velocity Interval in m/s
        /// </summary>
        public TorrelioInterval VelocityInterval { get; internal set; }

        /// <summary>
        /// Max Terminal Velocity in m/s
        /// </summary>
        public double MaxTerminalVelocity { get; internal set; }

        /// <summary>
        /// Critical Velocity in m/s
        /// </summary>
        public double CriticalVelocity { get; internal set; }

        /// <summary>
        /// If the model and size has been determined returns the pressure drop in Pascals.
        /// </summary>
        public double PressureDrop { get; internal set; }

        /// <summary>
        /// If the model and size has been determined returns the sound power LwA in dBA.
        /// </summary>
        public double SoundPower { get; internal set; }

        /// <summary>
        /// Return the current diffuser function, Supply (active) or Exhaust (passive).
        /// </summary>
        public string DiffuserFunction { get; internal set; }


        /// <summary>
        /// Returns the largest horizontal range. This value has been obtained by assuming a terminal velocity of 0,5 m/s in  the case of jets from intake/exhaust series otherwise, 0,2 m/s. 
        /// </summary>
        public double HorizontalRange { get; internal set; }
        /// <summary>
        /// Returns the largest horizontal range assuming a terminal velocity of 0,2 m/s
        /// </summary>
        public double HorizontalRangeAt0Dot2 { get; internal set; }
        /// <summary>
        /// Returns the largest horizontal range assuming a terminal velocity of 0,3 m/s
        /// </summary>
        public double HorizontalRangeAt0Dot3 { get; internal set; }
        /// <summary>
        /// Returns the largest horizontal range assuming a terminal velocity of 0,37 m/s
        /// </summary>
        public double HorizontalRangeAt0Dot37 { get; internal set; }
        /// <summary>
        /// Returns the largest horizontal range assuming a terminal velocity of 0,5 m/s
        /// </summary>
        public double HorizontalRangeAt0Dot5 { get; internal set; }
        /// <summary>
        /// Returns the largest horizontal range. Only available when the <see cref="AirDiffuserDataIn.WithCeilingEffect"/> is false
        /// </summary>
        public TorrelioInterval HorizontalRangeInterval { get; internal set; }

        /// <summary>
        /// Returns the vertical jet length (vertical range) at 0,5 m/s. Returns &lt;Null&gt; if <see cref="AirDiffuserDataIn.WithCeilingEffect"/> is true.
        /// </summary>
        public double? VerticalRange { get; internal set; }

        /// <summary>
        /// Returns the vertical jet length (vertical range) at 0,2 m/s. Returns &lt;Null&gt; if <see cref="AirDiffuserDataIn.WithCeilingEffect"/> is true.
        /// </summary>
        public double VerticalRangeAt0Dot2 { get; internal set; }
        /// <summary>
        /// Returns the vertical jet length (vertical range) at 0,3 m/s. Returns &lt;Null&gt; if <see cref="AirDiffuserDataIn.WithCeilingEffect"/> is true.
        /// </summary>
        public double VerticalRangeAt0Dot3 { get; internal set; }
        /// <summary>
        /// Returns the vertical jet length (vertical range) at 0,5 m/s. Returns &lt;Null&gt; if <see cref="AirDiffuserDataIn.WithCeilingEffect"/> is true.
        /// </summary>
        public double VerticalRangeAt0Dot5 { get; internal set; }

        /// <summary>
        /// The temperature difference detected at the maximum horizontal range.
        /// </summary>
        public double DtAtHorizontalRange { get; internal set; }

        /// <summary>
        /// The percentage of induction. A value between 0 and 100.
        /// </summary>
        public double Induction { get; internal set; }

        /// <summary>
        /// Returns the error code, if present. Return zero if there is no error.
        /// </summary>
        public int ErrorCode { get; internal set; }
        /// <summary>
        /// The error description. An empty string if there is no error.
        /// </summary>
        public string ErrorDescription { get; internal set; }

        /// <summary>
        /// The horizontal blade angle applied
        /// </summary>
        public string BladesAngle { get; internal set; }

        /// <summary>
        /// The damper opening applied
        /// </summary>
        public string DamperOpening { get; internal set; }

        /// <summary>
        /// Returns the ceiling effect value (<see cref="AirDiffuserDataIn.WithCeilingEffect"/>).
        /// </summary>
        public bool WithCeilingEffect { get; internal set; }

        /// <summary>
        /// Returns the path and the file name of the dimensions image to use in a report that contains a <see cref="AirDiffuserDataOut"/>.
        /// </summary>
        public string DimensionsImageFileName { get; internal set; }

        /// <summary>
        /// Returns the legend of the dimensions image to use in a report that contains a <see cref="AirDiffuserDataOut"/>.
        /// </summary>
        public string DimensionsLegend { get; internal set; }

        /// <summary>
        /// Returns the price (if obtained)
        /// </summary>
        public double Price { get; internal set; }

        #endregion

        public DamperType DamperType { get; set; }
        public MountingType MountingType { get; set; }
        public FixingType FixingType { get; set; }
        /// <summary>
        /// Awt.FillWithPrice reads PlenumType, MountingType and OtherOptions from this result, not
        /// from the input, so they must be set before a price is looked up.
        /// </summary>
        public PlenumType PlenumType { get; set; }
        public FinishType FinishType { get; set; }
        public DamperControlType DamperControlType { get; set; }
        /// <summary>
        /// The constructor does not create OtherOptions, so it stays null until assigned, and
        /// pricing reads it.
        /// </summary>
        public OtherAirDiffuserOptions OtherOptions { get; internal set; }

        public AirDiffuserDataOut()
        {
            // Both intervals start at (0, 0) so reading them, or AirflowInterval, never meets null
            // before a calculation fills them.
            VelocityInterval = new TorrelioInterval(0, 0);
            HorizontalRangeInterval = new TorrelioInterval(0, 0);
            // A fresh GUID per instance: two results for identical inputs still get different
            // keys, so Key identifies the result object, not its content.
            Key = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Returns true if there is an error. The error description could be read in the <see cref="ErrorDescription"/> property.
        /// </summary>
        /// <returns><c>true</c> if there is an error.</returns>
        public bool HasErrors()
        {
            // Only ErrorCode counts; a description left with a zero code is not reported as an
            // error.
            return ErrorCode != 0;
        }

        internal void SetError(int errorCode, string errorDescription)
        {
            // Code and description are set together; SetError(0, ...) makes HasErrors return false
            // again.
            ErrorCode = errorCode;
            ErrorDescription = errorDescription;
        }

        /// <summary>
        /// Returns true if the Air Diffuser is working in Supply mode.
        /// </summary>
        /// <returns><c>true</c> if the Air Diffuser is working in Supply mode; otherwise, <c>false</c>.</returns>
        public bool IsWorkingInSupplyMode()
        {
            // Exact, case-sensitive comparison; a null or differently cased function reports
            // false.
            return DiffuserFunction == "Supply";
        }
    }
}
