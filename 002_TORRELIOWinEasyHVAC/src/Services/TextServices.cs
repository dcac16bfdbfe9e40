/*
 * Holds unit symbols used as text labels, plus small string helpers for counting, cutting out and
 * capitalizing text.
 */
namespace TORRELIO.WinEasyHVAC.Services
{
    using System;

    internal static class TextServices
    {
        internal const string M3Ph = "m³/h";
        internal const string M2 = "m²";
        internal const string Celsius = "°C";
        internal const string DegreeSymbol = "°";
        internal const string DeltaSymbol = "Δ";

        internal static int CountNumberOfSubstringInString(string searchString,string sourceString)
        {
            // Counts non-overlapping matches by the length lost when they are removed: "," in
            // "1,2,3" gives (5 - 3) / 1 = 2.
            return (sourceString.Length - sourceString.Replace(searchString, string.Empty).Length) / searchString.Length;
        }

        internal static string GetSubstring(
            string fullString,
            string startSignal,
            string endSignal)
        {
            // Returns the text between the first startSignal and the next endSignal after it. For
            // "a[bc]d" with "[" and "]", start is 2 and end is 4, giving "bc".
            var startIndex = fullString.IndexOf(startSignal) + startSignal.Length;
            var endIndex = fullString.IndexOf(endSignal, startIndex);
            return fullString.Substring(startIndex, endIndex - startIndex);
        }

        internal static string ToUppercaseFirst(string s)
        {
            // Check for empty string.  
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            // Make all lowercase: 1 step
            var lower = s.ToLower();

            // Make first letter uppercase: 1 step
            return char.ToUpper(lower[0]) + (lower.Substring(1));
        }
    }
}
