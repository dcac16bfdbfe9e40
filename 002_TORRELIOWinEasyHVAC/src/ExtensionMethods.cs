/*
 * Extension helpers for the WinForms layer: parsing user text into numbers, formatting airflow,
 * area, velocity, pressure, sound level and length as display strings with or without units,
 * translating booleans, and mapping DamperType values to short codes. Airflow and area unit labels
 * come from TextServices and Yes/No text from Translator; the other units are written inline.
 */
using TORRELIO.EasyAirDiffusers;
using TORRELIO.EasyAirDiffusers.Common;
using System;
using System.Collections.Generic;
using TORRELIO.WinEasyHVAC.Services;
using System.Windows.Forms;
using System.Drawing;
namespace TORRELIO.WinEasyHVAC
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Formats an interval as "(min ... max)" with one format for both ends; for example, 0.5
        /// and 2 with "0.0" give "(0.5 ... 2.0)" where the decimal separator is a dot.
        /// </summary>
        public static string ToStringWithDots(this TorrelioInterval interval, string stringFormat)
        {
            string minText = interval.MinValue.ToString(stringFormat);
            string maxText = interval.MaxValue.ToString(stringFormat);
            return string.Format("({0} ... {1})", minText, maxText);
        }
        internal static double ToDouble(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                return 0;
            }
            if (text == "-")
            {
                return 0;
            }
            return Convert.ToDouble(text);
        }
        internal static int ToInteger(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                return 0;
            }
            if (text == "-")
            {
                return 0;
            }
            return Convert.ToInt32(text);
        }
        internal static bool IsNumeric(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            double numericValue;
            return double.TryParse(text, out numericValue);
        }
        /// <summary>
        /// Airflow is rounded to a whole number; for example, 1234.6 becomes "1235" followed by the
        /// TextServices unit.
        /// </summary>
        internal static string ToM3pH(this double value, bool includeUnits = true)
        {
            if (includeUnits)
            {
                return string.Format("{0:0} {1}", value, TextServices.M3Ph);
            }
            return value.ToString("0");
        }
        internal static string ToM2(this double value, bool includeUnits = true)
        {
            if (includeUnits)
            {
                return string.Format("{0:0.000} {1}", value, TextServices.M2);
            }
            return value.ToString("0.000");
        }
        /// <summary>
        /// With units, the speed keeps one decimal; for example, 2.46 gives "2.5 m/s".
        /// </summary>
        internal static string ToMpS(this double value, bool includeUnits = true)
        {
            if (includeUnits)
            {
                return string.Format("{0:0.0} m/s", value);
            }
            return value.ToString("0");
        }
        internal static string ToPascals(this double value, bool includeUnits = true)
        {
            if (includeUnits)
            {
                return string.Format("{0:0} Pa", value);
            }
            return value.ToString("0");
        }
        /// <summary>
        /// Values below 15 print as "&lt;15", so 14.6 gives "&lt;15 dB(A)" even though it would
        /// round to 15; from 15 up, values are rounded to whole decibels.
        /// </summary>
        internal static string ToDbA(this double value, bool includeUnits = true)
        {
            if (includeUnits)
            {
                if (value < 15)
                {
                    return "<15 dB(A)";
                }
                return string.Format("{0:0} dB(A)", value);
            }
            if (value < 15)
            {
                return "<15";
            }
            return value.ToString("0");
        }
        /// <summary>
        /// With allowNegatives false, zero as well as negative lengths print as "-"; otherwise two
        /// decimals are kept, so 1.234 gives "1.23 m".
        /// </summary>
        internal static string ToLengthInM(this double value, bool includeUnits = true, bool allowNegatives = true)
        {
            if (value <= 0 && !allowNegatives)
            {
                return "-";
            }
            if (includeUnits)
            {
                return string.Format("{0:0.00} m", value);
            }
            return value.ToString("0.00");
        }
        /// <summary>
        /// A null length yields null rather than a placeholder.
        /// </summary>
        internal static string ToLengthInM(this double? value, bool includeUnits = true, bool allowNegatives = true)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return value.Value.ToLengthInM(includeUnits, allowNegatives);
        }
        internal static string ToStringTranslated(this bool value)
        {
            return ToStringTranslated(value, Program.AppSettings.UserInterfaceLanguageCode);
        }
        internal static string ToStringTranslated(this bool value, string languageCode)
        {
            return Translator.GetText(value ? "Yes" : "No", languageCode);
        }
        /// <summary>
        /// Returns a new Font whose style is Bold alone, so an italic or underlined source loses
        /// those styles.
        /// </summary>
        internal static Font ToBoldFont(this Font value)
        {
            return new Font(value, FontStyle.Bold);
        }

        internal static void Fill(this ComboBox cbo, List<string> list, string selectedItem)
        {
            GuiServices.FillComboBox(cbo, list, selectedItem);
        }
        /// <summary>
        /// None maps to an empty string, and any value not listed throws
        /// ArgumentOutOfRangeException naming dt.
        /// </summary>
        internal static string ToStringCode(this DamperType dt)
        {
            switch (dt)
            {
                case DamperType.None:
                    return string.Empty;
                case DamperType.Manual:
                    return "R";
                case DamperType.Motorized:
                    return "RM/R";
                case DamperType.SlidingExhaust:
                    return "RN";
                case DamperType.SlidingSupply:
                    return "RI";
                case DamperType.CircularButterfly:
                    return "CR";
                case DamperType.SquareButterfly:
                    return "CC";
                case DamperType.Sliding:
                    return "RD";
                case DamperType.CircularW:
                    return "WR";
                case DamperType.Nozzle:
                    return "CT";
                default:
                    throw new ArgumentOutOfRangeException("dt");
            }
        }
    }
}
