using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TORRELIO.EasyAirDiffusers.Services
{
    /// <summary>
    /// Collection of general calculations methods and properties
    /// </summary>
    internal static class CalculationServices
    {
        internal const double SpecificHeatOfAir = 1.006; // Kj/(Kg*K)

        internal static double GetAirVelocityInMps(double airflowM3Ph, double operativeFrontalAreainM2)
        {
            // Divides m³/h by 3600 to get m³/s. E.g. 360 m³/h over 0.05 m² gives 0.1 / 0.05 = 2
            // m/s. A zero area gives infinity, not an exception.
            return (airflowM3Ph / 3600) / operativeFrontalAreainM2;
        }
        internal static double GetAirflow(double airVelocityMps, double operativeSurfaceInM2)
        {
            // Inverse of GetAirVelocityInMps: 2 m/s over 0.05 m² gives 360 m³/h.
            return (airVelocityMps * operativeSurfaceInM2) * 3600.0;
        }
        internal static double GetOfaInM2(double widthInMm, double heightInMm)
        {
            // E.g. 600 x 150 mm gives 0.6 x 0.15 = 0.09 m².
            var widthInM = (widthInMm / 1000.0);
            var heightInM = (heightInMm / 1000.0);
            return widthInM * heightInM;
        }

        internal static bool IsOdd(int value)
        {
            // Tests against zero rather than one so negative values work: -3 % 2 is -1 in C#.
            return value % 2 != 0;
        }

        internal static bool IsEven(int value)
        {
            return !IsOdd(value);
        }

        /// <summary>
        /// Gets the <i>Standard</i> length. That means that sizes will go in jumps of <paramref name="step"/> each jump.
        /// <example>E.g. With a step of 5mm the size of 134mm will return 135mm.</example>
        /// </summary>
        /// <param name="length">The length in millimetres to know the standard</param>
        /// <param name="step">The increase value (in millimetres)</param>
        /// <returns></returns>
        internal static double GetStandardLength(double length, double step)
        {
            if (step <= 0)
            {
                throw new ArgumentOutOfRangeException("step", "step must be > 0");
            }

            // Rounds up to the next multiple; exact multiples stay, e.g. 140 with step 5 stays
            // 140, and negative lengths round toward zero, -12 gives -10.
            return Math.Ceiling(length / step) * step;
        }

        internal static double GetMax(double x1, double x2, double x3, double x4)
        {
            return GetMax(new List<double> { x1, x2, x3, x4 });
        }

        internal static double GetMax(double x1, double x2, double x3)
        {
            return GetMax(new List<double> { x1, x2, x3 });
        }


        internal static double GetMax(List<double> list)
        {
            // The sentinel keeps Max from throwing on an empty list; an empty list returns
            // double.MinValue.
            return list.Concat(new[] { double.MinValue }).Max();
        }

        internal static double GetMin(List<double> list)
        {
            // Likewise an empty list returns double.MaxValue instead of throwing.
            return list.Concat(new[] { double.MaxValue }).Min();
        }

        internal static double GetMin(double x1, double x2, double x3, double x4)
        {
            return GetMin(new List<double> { x1, x2, x3, x4 });
        }

        internal static double GetDouble(string str)
        {
            if (!IsNumeric(str))
            {
                throw new ArgumentException("A number is expected");
            }

            string s;

            // IsNumeric parses with the current culture; this then turns either separator into the
            // culture's decimal separator, so "1.5" and "1,5" both give 1.5.
            if (GetDecimalSeparator() == ",")
            {
                s = str.Replace(".", ",");
            }
            else
            {
                s = str.Replace(",", ".");
            }

            return Convert.ToDouble(s);
        }

        internal static bool IsNumeric(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            double result;
            return double.TryParse(str, out result);
        }

        internal static string GetDecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }


        internal static double GetMassFlowInKgPerSecond(double airflowM3Ph, double airDensityKgPerM3)
        {
            // E.g. 3600 m³/h at 1.2 kg/m³ gives 1.2 kg/s.
            return (airflowM3Ph / 3600) * airDensityKgPerM3;
        }


        /// <summary>
        /// Calculation of Eurovent Heat Recovery Humidity effectivness
        /// </summary>
        /// <param name="x21">Outdoor air humidity in g/Kg</param>
        /// <param name="x22">Supply Air humidity in g/Kg</param>
        /// <param name="x11">Exhaust air humidity in g/Kg</param>
        /// <returns>Value between 0 and 100</returns>
        internal static double GetEuroventHeatRecoveryHumidityEfficiency(double x21, double x22, double x11)
        {
            // Equal outdoor and exhaust humidity divide by zero and give infinity or NaN rather
            // than an exception.
            return ((x22 - x21) / (x11 - x21)) * 100;
        }

        /// <summary>
        /// Eurovent Heat Recovery Temperature effectivness
        /// </summary>
        /// <param name="t21">Outdoor air temperature in ºC</param>
        /// <param name="t22">Supply Air temperature in ºC</param>
        /// <param name="t11">Exhaust air temperature in ºC</param>
        /// <returns>Value between 0 and 100</returns>
        internal static double GetEuroventHeatRecoveryTemperatureEfficiency(double t21, double t22, double t11)
        {
            // E.g. t21 = 0, t22 = 15, t11 = 20 gives 75. Equal outdoor and exhaust temperatures
            // divide by zero.
            return (t22 - t21) / (t11 - t21) * 100;
        }

        internal static double GetFanEfficiency(double totalPowerConsumptionWatts, double airflowM3Ph, double pressureInPa)
        {
            // Returns a fraction, not a percentage: 3600 m³/h at 500 Pa with 1000 W gives 0.5.
            // Zero power gives infinity.
            return ((airflowM3Ph / 3600) * pressureInPa)/totalPowerConsumptionWatts;
        }
    }
}
