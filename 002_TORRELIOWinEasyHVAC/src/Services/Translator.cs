/*
 * Looks up interface texts by key in a table that is loaded once and has one column per language
 * code. The static constructor fills the table on first use. GetText picks the row whose Key
 * matches and reads the column named by the uppercased language code, by default the one in the
 * application settings. The helpers use a control's or menu item's Name, or Name plus "_ToolTip",
 * as the key.
 */
namespace TORRELIO.WinEasyHVAC.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using Data;

    internal static class Translator
    {
        private static readonly DataTable TextsTable;

        static Translator()
        {
            TextsTable = TextsDataBase.GetTextsDataTable();
        }

        internal static string GetText(string key)
        {
            return GetText(key, Program.AppSettings.UserInterfaceLanguageCode);
        }

        internal static string GetTextEndedWith(string key, string endsWith)
        {
            return GetText(key) + endsWith;
        }

        internal static string GetTextEndedWith(
            string key,
            string endsWith,
            string languageCode)
        {
            return GetText(key, languageCode) + endsWith;
        }

        internal static string GetTextStartingWith(
            string key,
            string startingWith,
            string languageCode)
        {
            return startingWith + (GetText(key, languageCode));
        }

        internal static void SetFormTextByName(Form f)
        {
            f.Text = GetText(f.Name);
        }

        internal static void SetControlTextByName(Control ctrl)
        {
            ctrl.Text = GetText(ctrl.Name);
        }

        internal static void SetControlTextByName(Control ctrl, string endsWith)
        {
            ctrl.Text = GetText(ctrl.Name) + endsWith;
        }

        internal static void SetControlTextByName(ToolStripItem tsi)
        {
            tsi.Text = GetText(tsi.Name);
        }

        internal static void SetControlToolTipTextByName(ToolStripItem tsi)
        {
            tsi.ToolTipText = GetText(tsi.Name + "_ToolTip");
        }

        internal static string GetControlToolTipTextByName(Control ctrl)
        {
            return GetText(ctrl.Name + "_ToolTip");
        }

        internal static string GetText(string key, string languageCode)
        {
            // Single quotes are doubled so the key fits inside the filter's quoted literal: Don't
            // becomes Key='Don''t'.
            var selectString = string.Format(@"Key='{0}'", EscapeFilterValue(key));

            if (TextsTable == null)
            {
                // Without a table, every lookup yields "?" instead of throwing.
                return @"?";
            }

            try
            {
                // A missing row or language column lands in the catch and is rethrown as
                // ArgumentOutOfRangeException naming the key.
                return TextsTable.Select(selectString)[0][languageCode.ToUpper()].ToString();
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException(
                    @"key",
                    string.Format(@"No text related with the key ({0})", key));
            }
        }

        internal static string GetKey(string text, string languageCode)
        {
            // The reverse lookup uses languageCode as the column name exactly as given, not
            // uppercased. A text with no matching row throws IndexOutOfRangeException from the [0]
            // index.
            var selectString = string.Format("{0}='{1}'", languageCode, EscapeFilterValue(text));

            if (TextsTable == null)
            {
                return string.Empty;
            }

            return TextsTable.Select(selectString)[0]["Key"].ToString();
        }

        internal static Dictionary<string, string> GetSupportedLanguages()
        {
            return new Dictionary<string, string>
                       {
                           { "EN", "English" },
                           { "ES", "Español" }
                       };
        }

        private static string EscapeFilterValue(string value)
        {
            // A null value stays null, which string.Format renders as empty, so the filter becomes
            // Key=''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
