/*
 * Converts the text of WinForms controls to numbers and fills combo boxes from lists, locking a
 * box when it offers only one choice. The key-press handlers are meant for TextBox KeyPress
 * events. They set Handled to drop unwanted characters, using the current culture's decimal, group
 * and minus symbols, and RealTextBoxKeyPress also reports whether the key was kept. GetDouble and
 * GetInteger then read those boxes, returning zero for the partial states that typing leaves, such
 * as an empty box or a lone minus sign.
 */
namespace TORRELIO.WinEasyHVAC.Services
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;

    internal static class GuiServices
    {
        /// <summary>
        /// Using the ctrl's Text property converts it to a double value. 
        /// In case the Text property is referring to a null,empty ,whitespace or - 0 is returned</summary>
        /// <returns>Zero if the ctrl's text is either null,empty,whitespace or -  </returns>
        /// <remarks>Call this method instead of a Convert.ToDouble(ctrlWithTextProperty.Text) if the text
        /// property can be any of the values specified</remarks>
        internal static double GetDouble(Control ctrlWithTextProperty)
        {
            var text = ctrlWithTextProperty.Text;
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

            return Convert.ToDouble(ctrlWithTextProperty.Text);
        }

        /// <summary>
        /// Using the ctrl's Text property converts it to a Int value. 
        /// In case the Text property is referring to a null,empty ,whitespace or - 0 is returned</summary>
        /// <returns>Zero if the ctrl's text is either null,empty,whitespace or -  </returns>
        /// <remarks>Call this method instead of a Convert.ToInt32(ctrlWithTextProperty.Text) if the text
        /// property can be any of the values specified</remarks>
        internal static int GetInteger(Control ctrlWithTextProperty)
        {
            // Blank text and "-" are handled as in GetDouble. Convert.ToInt32 then throws
            // FormatException for text with a decimal separator, such as "2.5", and
            // OverflowException for values beyond the int range.
            var text = ctrlWithTextProperty.Text;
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

            return Convert.ToInt32(ctrlWithTextProperty.Text);
        }

        /// <summary>
        /// BeginUpdate and EndUpdate keep the box from redrawing between clearing it and disabling
        /// it, so it ends up empty and locked in one repaint.
        /// </summary>
        internal static void ClearComboBox(ComboBox cbo)
        {
            cbo.BeginUpdate();
            cbo.Items.Clear();
            cbo.Enabled = false;
            cbo.EndUpdate();
        }

        /// <summary>
        /// selectedIndex must be -1 or a valid index into list, because the ComboBox throws
        /// ArgumentOutOfRangeException otherwise. The box is enabled only for two or more items: a
        /// single item is shown but locked, and an empty list leaves the box empty and disabled.
        /// </summary>
        internal static void FillComboBox(ComboBox cbo, List<string> list, int selectedIndex)
        {
            cbo.BeginUpdate();
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.Items.Clear();
            foreach (var str in list)
            {
                cbo.Items.Add(str);
            }

            cbo.SelectedIndex = selectedIndex;
            cbo.Enabled = list.Count > 1;
            cbo.EndUpdate();
        }

        internal static void FillComboBox(ComboBox cbo, List<int> list, int selectedValue)
        {
            cbo.BeginUpdate();
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.Items.Clear();

            foreach (var i in list)
            {
                cbo.Items.Add(i);
            }

            // Selection is by value: for list {10, 20, 30} and selectedValue 20, IndexOf gives 1.
            // A value not in the list gives -1, and then no index is set.
            var selectedIndex = list.IndexOf(selectedValue);

            if (selectedIndex >= 0)
            {
                cbo.SelectedIndex = selectedIndex;
            }

            cbo.Enabled = list.Count > 1;
            cbo.EndUpdate();
        }

        internal static void FillComboBox(ComboBox cbo, List<string> list, string selectedItem)
        {
            cbo.BeginUpdate();
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.Items.Clear();

            // An empty list adds nothing and sets no selection. Otherwise selectedItem is matched
            // against the added strings by equality.
            if (list.Count > 0)
            {
                foreach (var str in list)
                {
                    cbo.Items.Add(str);
                }

                cbo.SelectedItem = selectedItem;
            }

            cbo.Enabled = list.Count > 1;
            cbo.EndUpdate();
        }

        /// <summary>
        /// Items are stored as formatted strings, so SelectedItem returns text rather than a
        /// double. For example, 0.5 with format "0.00" becomes "0.50", written with the current
        /// culture's decimal separator.
        /// </summary>
        internal static void FillComboBox(
            ComboBox cbo,
            List<double> list,
            string formatDoubleToString,
            int selectedIndex)
        {
            cbo.Items.Clear();
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.BeginUpdate();

            foreach (var d in list)
            {
                cbo.Items.Add(d.ToString(formatDoubleToString));
            }

            cbo.SelectedIndex = selectedIndex;
            cbo.Enabled = list.Count > 1;
            cbo.EndUpdate();
        }

        /// <summary>
        /// Returns true when the key is accepted, that is, when Handled is still false. A sender
        /// that is not a TextBox gives false and leaves the event untouched. Digits always pass.
        /// </summary>
        internal static bool RealTextBoxKeyPress(
            object sender,
            KeyPressEventArgs e,
            bool allowNegatives)
        {
            var txt = sender as TextBox;
            if (txt == null)
            {
                return false;
            }

            var nfi = CultureInfo.CurrentCulture.NumberFormat;

            var decSep = nfi.NumberDecimalSeparator;
            var groupSep = nfi.NumberGroupSeparator;
            var negativeSign = nfi.NegativeSign;

            var key = e.KeyChar.ToString(CultureInfo.InvariantCulture);

            if (!char.IsDigit(e.KeyChar))
            {
                // The minus sign is rejected only when negatives are not allowed. Its position in
                // the text is not checked.
                if (key.Equals(negativeSign))
                {
                    if (!allowNegatives)
                    {
                        e.Handled = true;
                    }
                }
                else if (key.Equals(decSep))
                {
                    // A second decimal separator is rejected, judged by counting the separators
                    // already in the text.
                    if (TextServices.CountNumberOfSubstringInString(decSep, txt.Text) > 0)
                    {
                        e.Handled = true;
                    }
                }
                else if (key.Equals(groupSep))
                {
                    // A group-separator key is turned into the decimal separator. In a culture
                    // with "," as decimal and "." as group, pressing "." types ",", which is then
                    // held to the same single-separator rule.
                    e.KeyChar = Convert.ToChar(decSep);
                    if (TextServices.CountNumberOfSubstringInString(decSep, txt.Text) > 0)
                    {
                        e.Handled = true;
                    }
                }
                #region Delete Char Pressed
                else
                {
                    // Any other non-digit is rejected, except character code 8, backspace, so
                    // deleting still works.
                    if (e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                }
                #endregion
            }

            return !e.Handled;
        }

        internal static void IntegerTextBoxKeyPress(
            object sender,
            KeyPressEventArgs e,
            bool allowNegatives)
        {
            var negativeSign = CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
            var key = e.KeyChar.ToString();

            // Digits pass. The minus sign is rejected only for a TextBox sender when negatives are
            // off. Every other key except backspace (code 8) is rejected, including decimal
            // separators.
            if (char.IsDigit(e.KeyChar))
            {
                return;
            }

            if (key.Equals(negativeSign))
            {
                if (sender is TextBox)
                {
                    if (!allowNegatives)
                    {
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Selecting all the text on focus lets the next typed value replace the old one instead of
        /// being appended to it.
        /// </summary>
        internal static void TextBoxGotFocus(object sender, EventArgs e)
        {
            var txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }

            txt.SelectAll();
        }
    }
}
