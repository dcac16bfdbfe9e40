using System.Collections.Generic;
using System.Linq;
using TORRELIO.EasyAirDiffusers.Common;

namespace TORRELIO.EasyAirDiffusers
{
    /// <summary>
    /// Class that contains a set of useful extension methods
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Convert to user friendly format of the TorrelioInterval. With the format varibale you could customize the output format. 
        /// </summary>
        /// <param name="interval">A TorrelioInterval to get the format.</param>
        /// <returns>A string with the output format interval expression.</returns>
        public static string ToString(this TorrelioInterval interval, string format)
        {
            // Reached only with the format argument; a plain interval.ToString() still binds to
            // the instance method. Numbers follow the current culture, e.g. 1.24 and 3 with "0.0"
            // give "(1.2 ... 3.0)" where the separator is a point.
            return string.Format("({0} ... {1})", interval.MinValue.ToString(format), interval.MaxValue.ToString(format));
        }

        /// <summary>
        /// Converts a double to a string for noise output. If the value is lower than 15, it will return "&lt; 15", otherwise it will return the value with a "0.0" format.
        /// </summary>
        /// <param name="dBa">The db ato convert</param>
        /// <returns>The string with the noise value ready for output. If the value is lower tha 15, it will return "&lt; 15", otherwise it will return the value with a "0.0" format.</returns>
        public static string LwaToString(this double dBa)
        {
            // The threshold is strict: 14.99 gives "< 15", exactly 15 gives "15.0".
            if (dBa < 15.0)
            {
                return "< 15";
            }

            return dBa.ToString("0.0");
        }

        /// <summary>
        /// Converts a csv string of comma separated values in a List.
        /// </summary>
        /// <param name="csvString">The CSV string.</param>
        /// <param name="separator">The separator character use in the CSV string.</param>
        /// <returns>A string list with the intems contained in the CSV string.</returns>
        public static List<string> CsvToList(this string csvString, string separator)
        {
            var items = new List<string>();
            // Binds to the string-separator extension below. A null csvString throws here.
            var parts = csvString.Split(separator);
            if (parts == null)
            {
                return items;
            }
            // Items are trimmed but empty ones are kept, so "a, ,b" gives "a", "", "b".
            items.AddRange(parts.Select(s => s.Trim()));

            return items;
        }

        /// <summary>
        /// Split a string to a string array by the separator.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="separator">The separator.</param>
        /// <returns></returns>
        public static string[] Split(this string text, string separator)
        {
            // The separator matches as a whole string, not per character, and empty entries are
            // kept.
            return text.Split(new[] {separator}, System.StringSplitOptions.None);
        }
    }
}
