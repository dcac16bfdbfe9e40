/*
 * Holds unit symbols and three small string helpers.
 */
using System;

namespace TORRELIO.EasyAirDiffusers.Services
{
    /// <summary>
    /// Collection of text-related functions
    /// </summary>
    internal class TextServices
    {
        internal const string M3Ph = "m³/h";
        internal const string M2 = "m²";
        internal const string Celsius = "°C";
        internal const string Delta = "Δ";

        internal static int CountNumberOfSubstringInString(string searchString, string sourceString)
        {
            // Counts matches by removed length: "ab" in "abcab" leaves "c", so (5 - 1) / 2 = 2; an
            // empty search string makes Replace throw.
            return (sourceString.Length - sourceString.Replace(searchString, "").Length) / searchString.Length;
        }

        internal static string GetSubstring(string fullString, string startSignal, string endSignal)
        {
            // Gets the text between each string
            int startF = fullString.IndexOf(startSignal) + startSignal.Length;
            // The end signal is searched only after the start signal: for "[a]b" with "[" and "]",
            // startF is 1, endF is 2, giving "a". A missing end signal makes Substring throw.
            int endF = fullString.IndexOf(endSignal, startF);
            return fullString.Substring(startF, endF - startF);
        }

        internal static string ToUppercaseFirst(string s)
        {
            if (String.IsNullOrEmpty(s))
            {
                return String.Empty;
            }
            // ToLower before conversion to handle the string :"UPPERCASE"
            s = s.ToLower();
            return Char.ToUpper(s[0]) + s.Substring(1);
        }
    }
}
