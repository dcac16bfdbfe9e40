/*
 * Holds the colour, font and icon-size palette for one of the Theme values and applies it to
 * WinForms controls. Assigning Theme runs Init, which calls the initialiser for that theme to fill
 * its colours, and that initialiser then calls InitForCommon for the values every theme shares.
 * Each theme change therefore overwrites the whole palette. The ApplyStyleTo methods copy these
 * properties onto labels, inputs, buttons, radio buttons, check boxes, headers and context menus.
 * ApplyStyleToMultipleControls walks a control collection: IThemeable controls style themselves,
 * and the rest go to the per-type methods on Program.AppTheme.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace TORRELIO.WinEasyHVAC
{
    public class AppTheme
    {
        /// <summary>
        /// Backing field for Theme; it is written only through the property, so the palette stays
        /// in step with it.
        /// </summary>
        private Theme _theme;

        public Theme Theme
        {
            get { return _theme; }
            // Each assignment rebuilds the whole palette, so colours or fonts set directly on this
            // instance are lost when the theme changes; a value outside the four handled themes
            // throws ArgumentOutOfRangeException from Init.
            set
            {
                _theme = value;
                Init();
            }
        }

        public Color ElegantColor { get; set; }
        public Color ControlBackColor { get; set; }
        public Color FormBackgroundColor { get; set; }
        public Color FormForeColor { get; set; }
        public Color HighLightColor { get; set; }
        public Color HighLightColor2 { get; set; }
        public Color HighLightColor3 { get; set; }
        public Color ThemeForeColor { get; set; }
        public Color ButtonBackColor { get; set; }
        public Color MouseOverBackColor { get; set; }
        public Color StandardInputBackColor { get; set; }
        public Color StandardInputForeColor { get; set; }
        public Size ThemeIconSize { get; set; }
        public Font ThemeFont { get; set; }
        public Font ThemeTitleFont { get; set; }

        /// <summary>
        /// Parameterless construction starts with the Red palette.
        /// </summary>
        public AppTheme() : this(Theme.Red)
        {

        }

        public AppTheme(Theme theme)
        {
            Theme = theme;
            Init();
        }


        /// <summary>
        /// Styles a set of sibling controls in three passes. Controls listed in excludedControls
        /// are dropped first, and a null list excludes nothing. Each remaining control that
        /// implements IThemeable applies its own theme. Any other control is queued together with
        /// its direct children that are not IThemeable. The queue is then styled by type through
        /// the shared Program.AppTheme instance: Label, TextBox and Button each get their standard
        /// style, and every other type is left as it is.
        /// </summary>
        internal void ApplyStyleToMultipleControls(Control.ControlCollection controlCollection, List<Control> excludedControls)
        {
            var includedControls = new List<Control>();
            foreach (Control control in controlCollection)
            {
                if (excludedControls == null || !excludedControls.Contains(control))
                {
                    includedControls.Add(control);
                }
            }

            var controlsToStyle = new List<Control>();
            foreach (var control in includedControls)
            {
                if (excludedControls == null || !excludedControls.Contains(control))
                {
                    var themeable = control as IThemeable;
                    if (themeable != null)
                    {
                        themeable.ApplyTheme();
                    }
                    else
                    {
                        controlsToStyle.Add(control);
                        if (control.HasChildren)
                        {
                            // Only one level of children is collected, so controls nested inside a
                            // child container are not styled here.
                            var nonThemeableChildren = control.Controls.Cast<Control>().Where(childControl => (childControl as IThemeable) == null);
                            controlsToStyle.AddRange(nonThemeableChildren);
                        }
                    }
                }
            }
            foreach (var control in controlsToStyle)
            {
                var label = control as Label;
                if (label != null)
                {
                    Program.AppTheme.ApplyStyleToStandardLabel(label);
                    continue;
                }
                var textbox = control as TextBox;
                if (textbox != null)
                {
                    Program.AppTheme.ApplyStyleToStandardInput(textbox);
                    continue;
                }
                var button = control as Button;
                if (button != null)
                {
                    Program.AppTheme.ApplyStyleToButton(button);
                }
            }
        }
        /// <summary>
        /// The flat border uses the same colour as the button background, so the border blends into
        /// the button and only the mouse-over colour changes on hover.
        /// </summary>
        internal void ApplyStyleToButton(Button b)
        {
            b.ForeColor = ThemeForeColor;
            b.BackColor = ButtonBackColor;
            b.FlatStyle = FlatStyle.Flat;
            b.FlatAppearance.BorderColor = ButtonBackColor;
            b.FlatAppearance.MouseOverBackColor = MouseOverBackColor;
            b.Cursor = Cursors.Hand;
        }
        internal void ApplyStyleToStandardLabel(Label label)
        {
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.ForeColor = FormForeColor;
        }
        internal void ApplyStyleToStandardInput(Control c)
        {
            c.ForeColor = StandardInputForeColor;
            c.BackColor = StandardInputBackColor;
            c.Cursor = Cursors.Hand;
        }
        internal void ApplyStyleToContextMenuStrip(ContextMenuStrip cms)
        {
            cms.ForeColor = ThemeForeColor;
            cms.BackColor = ButtonBackColor;
            cms.ShowImageMargin = false;
        }
        /// <summary>
        /// Colours a header with HighLightColor and restyles only its direct Button children; after
        /// InitForCommon, ButtonBackColor equals HighLightColor, so those buttons match the header.
        /// </summary>
        internal void ApplyStyleToHighLightHeader(Control c)
        {
            c.ForeColor = ThemeForeColor;
            c.BackColor = HighLightColor;
            if (!c.HasChildren) return;
            foreach (var button in c.Controls.OfType<Button>())
            {
                ApplyStyleToButton(button);
            }
        }
        /// <summary>
        /// Styles the direct children of c only. Labels get the label style and skip the remaining
        /// checks. Text boxes, combo boxes and radio buttons are then tested in turn, with radio
        /// buttons styled through Program.AppTheme. Other control types are left unchanged.
        /// </summary>
        internal void ApplyStyleToStandardLabelsAndInputs(Control c)
        {
            foreach (Control control in c.Controls)
            {
                var labelControl = control as Label;
                if (labelControl != null)
                {
                    ApplyStyleToStandardLabel(labelControl);
                    continue;
                }
                var textControl = control as TextBox;
                if (textControl != null)
                {
                    ApplyStyleToStandardInput(textControl);
                }
                var comboControl = control as ComboBox;
                if (comboControl != null)
                {
                    ApplyStyleToComboBox(comboControl);
                }
                var rbControl = control as RadioButton;
                if (rbControl != null)
                {
                    Program.AppTheme.ApplyStyleToStandardRadioButton(rbControl);
                }

            }
        }
        /// <summary>
        /// Only the cursor is changed; combo box colours stay unchanged.
        /// </summary>
        internal void ApplyStyleToComboBox(ComboBox cbo)
        {
            cbo.Cursor = Cursors.Hand;
        }
        /// <summary>
        /// Reuses the input colours and adds a single-line border.
        /// </summary>
        internal void ApplyStyleToStandardNumericUpDown(NumericUpDown nud)
        {
            ApplyStyleToStandardInput(nud);
            nud.BorderStyle = BorderStyle.FixedSingle;
        }
        internal void ApplyStyleToStandardTabControl(TabControl tc)
        {
            ApplyStyleToStandardInput(tc);
        }
        internal void ApplyStyleToStandardRadioButton(RadioButton rb)
        {
            rb.TextAlign = ContentAlignment.MiddleLeft;
            rb.ForeColor = FormForeColor;
            rb.BackColor = FormBackgroundColor;
        }
        /// <summary>
        /// Default flat look: theme fore colour on ElegantColor with a matching border, switching
        /// to HighLightColor when checked.
        /// </summary>
        internal void ApplyStyleToFlatRadioButton(RadioButton rb)
        {
            ApplyStyleToFlatRadioButton(rb, ThemeForeColor, ElegantColor, ElegantColor, HighLightColor);
        }
        internal void ApplyStyleToFlatRadioButton(RadioButton rb, Color foreColor, Color backColor, Color flatBorderColor, Color checkedBackColor)
        {
            rb.FlatStyle = FlatStyle.Flat;
            rb.Cursor = Cursors.Hand;
            rb.ForeColor = foreColor;
            rb.BackColor = backColor;
            rb.FlatAppearance.BorderColor = flatBorderColor;
            rb.FlatAppearance.CheckedBackColor = checkedBackColor;
        }
        /// <summary>
        /// Copies the flat-style appearance of one radio button onto another, including its font.
        /// </summary>
        internal void CopyStyleFromFlatControl(RadioButton fromRadioButton, RadioButton toRadioButton)
        {
            toRadioButton.FlatStyle = fromRadioButton.FlatStyle;
            toRadioButton.Cursor = fromRadioButton.Cursor;
            toRadioButton.ForeColor = fromRadioButton.ForeColor;
            toRadioButton.Font = fromRadioButton.Font;
            toRadioButton.BackColor = fromRadioButton.BackColor;
            toRadioButton.FlatAppearance.BorderColor = fromRadioButton.FlatAppearance.BorderColor;
            toRadioButton.FlatAppearance.CheckedBackColor = fromRadioButton.FlatAppearance.CheckedBackColor;
        }
        /// <summary>
        /// The border takes the back colour assigned just above, so BackColor must be set before
        /// the FlatAppearance border line.
        /// </summary>
        internal void ApplyStyleToFlatCheckBox(CheckBox chk)
        {
            chk.Cursor = Cursors.Hand;
            chk.ForeColor = ThemeForeColor;
            chk.BackColor = ElegantColor;
            chk.FlatAppearance.BorderColor = chk.BackColor;
            chk.FlatAppearance.CheckedBackColor = HighLightColor;
        }

        /// <summary>
        /// Every branch ends by running InitForCommon, so the shared values are reset on each theme
        /// change as well.
        /// </summary>
        private void Init()
        {
            switch (Theme)
            {
                case Theme.Red:
                    InitForRed();
                    break;
                case Theme.Blue:
                    InitForBlue();
                    break;
                case Theme.Green:
                    InitForGreen();
                    break;
                case Theme.Bravavia:
                    InitForBravavia();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// HighLightColor here has an explicit alpha of 255, so it is fully opaque, just like the
        /// three-argument colours used by the other themes.
        /// </summary>
        private void InitForRed()
        {
            FormForeColor = Color.Maroon;
            ControlBackColor = Color.White;
            HighLightColor = Color.FromArgb(255, 248, 7, 34);
            HighLightColor2 = Color.FromArgb(128, 0, 0);
            HighLightColor3 = Color.FromArgb(128, 0, 0);
            MouseOverBackColor = Color.FromArgb(255, 176, 29, 35);
            ThemeForeColor = Color.White;
            StandardInputBackColor = Color.White;
            StandardInputForeColor = Color.Black;
            // InitForCommon must run after HighLightColor is set, because it copies HighLightColor
            // into ButtonBackColor.
            InitForCommon();
        }
        private void InitForGreen()
        {
            FormForeColor = Color.Black;
            ControlBackColor = Color.White;
            HighLightColor = Color.FromArgb(0, 142, 78);
            HighLightColor2 = Color.FromArgb(114, 96, 44);
            HighLightColor3 = Color.FromArgb(114, 96, 44);
            MouseOverBackColor = Color.FromArgb(180, 215, 193);
            ThemeForeColor = Color.White;
            StandardInputBackColor = Color.White;
            StandardInputForeColor = Color.Black;
            InitForCommon();
        }
        private void InitForBlue()
        {
            FormForeColor = Color.Black;
            ControlBackColor = Color.White;
            HighLightColor = Color.FromArgb(40, 125, 184);
            HighLightColor2 = Color.FromArgb(57, 74, 90); ;
            HighLightColor3 = Color.FromArgb(57, 74, 90);
            MouseOverBackColor = Color.FromArgb(84, 171, 229);
            ThemeForeColor = Color.White;
            StandardInputBackColor = Color.White;
            StandardInputForeColor = Color.Black;
            InitForCommon();
        }
        private void InitForBravavia()
        {
            FormForeColor = Color.Black;
            ControlBackColor = Color.White;
            HighLightColor = Color.FromArgb(7, 42, 72);
            HighLightColor2 = Color.FromArgb(179, 184, 198);
            HighLightColor3 = Color.FromArgb(40, 125, 184);
            MouseOverBackColor = Color.FromArgb(84, 171, 229);
            ThemeForeColor = Color.White;
            StandardInputBackColor = Color.White;
            StandardInputForeColor = Color.Black;
            InitForCommon();
            // These font assignments must follow InitForCommon, which would otherwise replace them
            // with its Segoe UI defaults.
            ThemeFont = new Font("Segoe UI Light", 9.75F);
            ThemeTitleFont = new Font("Segoe UI Light", 14.25F);
        }
        /// <summary>
        /// ButtonBackColor is copied from HighLightColor at this moment and not bound to it, so a
        /// later change to HighLightColor does not reach buttons until Init runs again.
        /// </summary>
        private void InitForCommon()
        {
            ElegantColor = Color.Silver;
            ButtonBackColor = HighLightColor;
            FormBackgroundColor = Color.WhiteSmoke;
            ThemeIconSize = new Size(32, 32);

            ThemeFont = new Font("Segoe UI", 9.75F);
            ThemeTitleFont = new Font("Segoe UI", 10F, FontStyle.Bold);
        }
    }
}
