/*
 * Holds a closed range of doubles and enforces that the minimum never exceeds the maximum; every
 * constructor except the parameterless one checks this, and so does each setter. The parameterless
 * form spans the whole double range. Each property setter checks against the other stored bound,
 * so moving to a range that does not overlap the current one needs the right order or SetValues.
 */
using System;

namespace TORRELIO.EasyAirDiffusers.Common {
    [Serializable]
    public class TorrelioInterval {
        private double _minValue;
        private double _maxValue;

        #region Properties

        public double MinValue {
            get {
                return _minValue;
            }
            set {
                SetMinValue(value);
            }
        }

        public double MaxValue {
            get {
                return _maxValue;
            }
            set {
                SetMaxValue(value);
            }
        }

        #endregion

        #region Constructors

        public TorrelioInterval() {
            _minValue = double.MinValue;
            _maxValue = double.MaxValue;
        }

        public TorrelioInterval(double minValue, double maxValue) {
            SetValues(minValue, maxValue);
        }

        /// <summary>
        /// Splits on ';' and converts the first two parts with the current culture, so "10;20"
        /// gives [10, 20]. Fewer than two parts throws, and any extra parts are ignored.
        /// </summary>
        public TorrelioInterval(string csvMinMaxValues) {
            var parts       = csvMinMaxValues.Split(';');

            var minValue    = Convert.ToDouble(parts[0]);
            var maxValue    = Convert.ToDouble(parts[1]);

            SetValues(minValue, maxValue);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Checks once and then sets both bounds together, which is how to move to a range lying
        /// wholly above or below the current one.
        /// </summary>
        internal void SetValues(double minValue, double maxValue) {
            if (minValue > maxValue) {
                throw new Exception("Min value must be <= Max value");
            }

            _minValue = minValue;
            _maxValue = maxValue;
        }

        /// <summary>
        /// Both ends are included: with bounds 10 and 20, the values 10 and 20 are inside.
        /// </summary>
        internal static bool IsInClosedInterval(double minValue, double maxValue, double value) {
            return (value >= minValue && value <= maxValue);
        }

        #endregion

        #region Public methods

        public bool Contains(double value) {
            return IsInClosedInterval(MinValue, MaxValue, value);
        }

        public TorrelioInterval Clone() {
            return new TorrelioInterval(_minValue, _maxValue);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The new minimum is compared with the stored maximum. On [0, 10], setting MinValue to 20
        /// throws even if MaxValue is about to become 30, so set MaxValue first.
        /// </summary>
        private void SetMinValue(double minValue) {
            if (minValue > _maxValue) {
                throw new ArgumentOutOfRangeException(nameof(minValue), "Min value must be <= Max value");
            }

            _minValue = minValue;
        }

        private void SetMaxValue(double maxValue) {
            if (maxValue < _minValue) {
                throw new ArgumentOutOfRangeException(nameof(maxValue), "Max value must be >= Min value");
            }

            _maxValue = maxValue;
        }

        #endregion

    }
}
