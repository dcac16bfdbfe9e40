/*
 * Configures one air diffuser and shows what it yields. A left column of inputs covers the model,
 * size, function, blade and damper options, airflow or pressure drop, horizontal range and DT, and
 * all of them edit the diffuser's DataIn. Init(ProjectItem) or Init(AirDiffuserBase) must run
 * first: it loads texts, applies the theme, fills every input from DataIn, calculates once and
 * attaches the event handlers. After that, each handler stores the changed input, re-reads the
 * dependent limits through the Init* helpers and calls UpdateView. UpdateView saves the remaining
 * inputs, runs the calculation search and shows either an error message or the selected result.
 * The diffuser, its DataIn, the result list and the selected result are state that every step
 * shares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TORRELIO.EasyAirDiffusers;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Linears;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.Controls;
using TORRELIO.WinEasyHVAC.ProjectModel;
using TORRELIO.WinEasyHVAC.Properties;
using TORRELIO.WinEasyHVAC.Services;

namespace TORRELIO.WinEasyHVAC.AirDiffusers
{
    /// <summary>
    /// Holds the diffuser being configured and the results found for it. The string fields below
    /// are filled by LoadTexts and later used as row labels, column captions and error messages.
    /// </summary>
    public class AirDiffuserConfigControl : TorrelioControlBase
    {
        /// <summary>
        /// Every input reads from and writes to this diffuser's DataIn. A model change replaces it;
        /// otherwise it is the instance passed to Init.
        /// </summary>
        private AirDiffuserBase _diffuser;
        /// <summary>
        /// Result shown in the detail area. It is the grid's selected row, or the calculation of
        /// DataIn itself when the search finds nothing. It is null when no grid row Id matches a
        /// result key.
        /// </summary>
        private AirDiffuserDataOut _selectedDataOut;
        /// <summary>
        /// Results of the last search, in grid order. Each item's Key is stored as the grid row Id
        /// and is used to find the selection again.
        /// </summary>
        private List<AirDiffuserDataOut> _results;
        /// <summary>
        /// True only while Init runs after a model change, so InitModels leaves the model combo as
        /// it is instead of refilling it.
        /// </summary>
        private bool _onChangingModel;

        /// <summary>
        /// True when a relation combo reads "≤" rather than "=". While it is true, InitAirflow and
        /// InitPressureDrop neither clamp their value nor show the range label. InitComboRelation
        /// resets it to false.
        /// </summary>
        private bool _selectionModeActivated;
        /// <summary>
        /// Translated labels for the performance table rows and grid captions, filled by LoadTexts.
        /// </summary>
        private string _strProductCode;
        private string _strAirflow;
        private string _strEffectiveSurface;
        private string _strEffectiveVelocity;
        private string _strPressureDrop;
        private string _strSoundPower;
        private string _strHorizontalRange;
        /// <summary>
        /// Contains the "#x.x#" placeholder, which CreatePerformanceDataTable replaces with each
        /// row's velocity value, for example "0.2".
        /// </summary>
        private string _strHorizontalRangeAtXmps;
        private string _strVerticalRange;
        private string _strVerticalRangeAtXmps;
        private string _strCriticalVelocity;
        /// <summary>
        /// Each dictionary maps an internal key to its translated text. The combos show the values,
        /// and SaveDataIn maps a combo's text back to a key by searching the values, so if two keys
        /// shared a translation the first match would win.
        /// </summary>
        private Dictionary<string, string> _diffuserFunctionTextDictionary;
        private Dictionary<string, string> _airStreamDirectionTextDictionary;
        private Dictionary<string, string> _horizontalVerticalTextDictionary;

        /// <summary>
        /// Column headers of the two-column performance table.
        /// </summary>
        private string _strParameter;
        private string _strValue;

        /// <summary>
        /// Messages chosen in ShowErrorsIfExist from the result's error code.
        /// </summary>
        private string _strErrorAirVelocityOutOfBounds;
        private string _strErrorHorizontalRangeOutOfBounds;
        private string _strErrorDtOutOfBounds;
        private string _strErrorDimensionsOutOfBounds;

        /// <summary>
        /// Designer component container, disposed together with the control in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Child controls built in InitializeComponent. The left panel holds one docked panel per
        /// input, and the Init* methods show or hide each panel to suit the diffuser.
        /// </summary>
        private Panel _pnlLeft;
        private Panel _pnlTop;
        private Panel _pnlMessage;
        private Panel _pnlFill;
        private Label _lblProductCode;
        private Label _lblModel;
        private Panel _pnlModel;
        private ComboBox _cboModel;
        private Panel _pnlDimensions;
        private ComboBox _cboWidth;
        private Label _lblWidth;
        private ComboBox _cboHeightOrSlots;
        private Label _lblHeightOrSlots;
        private Panel _pnlCommercialSize;
        private ComboBox _cboSize;
        private Label _lblSize;
        private Panel _pnlFillTop;
        private SplitContainer _splitContainer;
        private TorrelioTabControl _torrelioTabControlLeft;
        private TabPage _tpPerformances;
        private TorrelioTabControl _torrelioTabControlRight;
        private TabPage _tpConfigOptions;
        private TorrelioGrid _torrelioGrid;
        private TorrelioTable _torrelioPerformanceTable;
        private Panel _pnlAirflowPressureDrop;
        private ComboBox _cboAirflowPressureDrop;
        private Label _lblAirflowPressurDropRange;
        private TextBox _txtAirflowPressureDrop;
        private Panel _pnlCeilingEffect;
        private CheckBox _chkCeilingEffect;
        private Panel _pnlHorizontalRange;
        private Label _lblHorizontalRange;
        private Label _lblHorizontalRangeRange;
        private TextBox _txtHorizontalRange;
        private Panel _pnlDt;
        private Label _lblDtRange;
        private TextBox _txtDt;
        private Label _lblDt;
        private Panel _pnlBladeEffect;
        private ComboBox _cboBladeOption;
        private Label _lblBladesAngle;
        private Panel _pnlDamperEffect;
        private ComboBox _cboDamperOption;
        private Label _lbllDamperEffect;
        private PictureBox _pbMsgIcon;
        private Label _lblMessage;
        private TabPage _tpPhoto;
        private PictureBox _pbPhoto;
        private TabPage _tpDimensions;
        private PictureBox _pbDimensions;
        private Panel _pnlAirStreamOutlet;
        private ComboBox _cboAirStreamOutlet;
        private Label _lblAirStreamOutlet;
        private Panel _pnlPlenumCorrection;
        private ComboBox _cboPlenumCorrection;
        private Label _lblPlenumCorrection;
        private Panel _pnlDiffuserFunction;
        private ComboBox _cboDiffuserFunction;
        private Label _lblDiffuserFunction;
        private ComboBox _cboHeightOrSlotsRelation;
        private ComboBox _cboWidthRelation;
        private ComboBox _cboSizeRelation;
        private AirDiffuserOptionsControl _optionsControl;
        private NumericUpDown numericUpDown1;
        private Label _lblDiscount;
        private TextBox _txtSpecificationText;
        private Button _btnBladesAngleHelp;

        /// <summary>
        /// Builds the controls only. Nothing is filled and no handler is attached until one of the
        /// Init methods runs.
        /// </summary>
        public AirDiffuserConfigControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Reads every caption, label string and mapping dictionary from the translator. It must
        /// run before any Init* helper, because those helpers index the three dictionaries built
        /// here and use the label strings. Init(AirDiffuserBase) calls it first for that reason.
        /// </summary>
        public override void LoadTexts()
        {
            _lblModel.Text = Translator.GetTextEndedWith("Model", ":");
            _lblWidth.Text = Translator.GetTextEndedWith("Width", " (mm):");
            _lblSize.Text = Translator.GetTextEndedWith("Size", ":");
            _lblBladesAngle.Text = Translator.GetTextEndedWith("BladesAngle", ":");
            _lbllDamperEffect.Text = Translator.GetTextEndedWith("DamperOpening", ":");
            _chkCeilingEffect.Text = Translator.GetText("WithCeilingEffect");
            _lblHorizontalRange.Text = Translator.GetTextEndedWith("HorizontalRange", " (m):");
            // The DT label is a fixed text, not a translator key.
            _lblDt.Text = "DT (K):";

            _tpPerformances.Text = Translator.GetText("Performances");
            _tpConfigOptions.Text = Translator.GetText("Accessories");
            _tpPhoto.Text = Translator.GetText("Specification");
            _tpDimensions.Text = Translator.GetText("Dimensions");

            // These strings are not put on any control here. They become row labels and column
            // captions when the tables are built.
            _strProductCode = Translator.GetText("ProductCode");
            _strAirflow = Translator.GetText("Airflow");
            _strEffectiveSurface = Translator.GetText("EffectiveSurfave");
            _strEffectiveVelocity = Translator.GetText("EffectiveVelocity");
            _strPressureDrop = Translator.GetText("PressureDrop");
            _strSoundPower = Translator.GetText("SoundPower");
            _strHorizontalRange = Translator.GetText("HorizontalRange");
            _strHorizontalRangeAtXmps = Translator.GetText("HorizontalRangeAtXmps");
            _strVerticalRange = Translator.GetText("VerticalRange");
            _strVerticalRangeAtXmps = Translator.GetText("VerticalRangeAtXmps");
            _strCriticalVelocity = Translator.GetText("CriticalVelocity");

            _lblDiffuserFunction.Text = Translator.GetTextEndedWith("Function", ":");
            // The keys are the values that DataIn and the supported-option lists use. The
            // translated values are what the combo shows.
            _diffuserFunctionTextDictionary = new Dictionary<string, string>(2)
                                             {
                                                 {"Supply",  Translator.GetText("Supply")},
                                                 {"Exhaust",  Translator.GetText("Exhaust")}
                                             };

            _lblAirStreamOutlet.Text = Translator.GetTextEndedWith("AirstreamOutlet", ":");
            // The outlet keys are "100H", "50H50V" and "100V". The outlet handler compares the
            // combo text with the translation of "100V".
            _airStreamDirectionTextDictionary = new Dictionary<string, string>(3)
                                                {
                                                    {"100H", Translator.GetText("100H")},
                                                    {"50H50V", Translator.GetText("50H50V")},
                                                    {"100V", Translator.GetText("100V")}
                                                };

            _lblPlenumCorrection.Text = Translator.GetTextEndedWith("Plenum", ":");
            _horizontalVerticalTextDictionary = new Dictionary<string, string>(2)
                                                {
                                                    {"Horizontal", Translator.GetText("Horizontal")},
                                                    {"Vertical", Translator.GetText("Vertical")}
                                                };

            _strParameter = Translator.GetText("Parameter");
            _strValue = Translator.GetText("Value");

            // The error texts are fixed English strings, not translator keys.
            _strErrorAirVelocityOutOfBounds = "Air velocity out of range. Check airflow and dimensions.";
            _strErrorHorizontalRangeOutOfBounds = "Horizontal range out of bounds";
            _strErrorDtOutOfBounds = "DT out of bounds";
            _strErrorDimensionsOutOfBounds = "Diffuser dimensions out of range";

            // The nested accessories control loads its own texts in the same pass.
            _optionsControl.LoadTexts();
        }

        /// <summary>
        /// Copies fonts and colours from the application theme onto the panels and labels, then
        /// asks each custom child control to apply the theme itself.
        /// </summary>
        public override void ApplyTheme()
        {
            Font = Program.AppTheme.ThemeFont;
            _pnlLeft.BackColor = Program.AppTheme.HighLightColor;
            _pnlLeft.ForeColor = Program.AppTheme.ThemeForeColor;

            _pnlTop.BackColor = Program.AppTheme.HighLightColor2;
            _pnlTop.ForeColor = Program.AppTheme.HighLightColor;
            _lblProductCode.Font = Program.AppTheme.ThemeTitleFont;
            _lblProductCode.ForeColor = Program.AppTheme.HighLightColor;

            _lblMessage.Font = Program.AppTheme.ThemeTitleFont;

            // Takes the left panel's back colour, so this line must come after the one that sets
            // it.
            _splitContainer.BackColor = _pnlLeft.BackColor;
            _torrelioTabControlLeft.ApplyTheme();
            _torrelioPerformanceTable.ApplyTheme();

            _torrelioTabControlRight.ApplyTheme();
            _torrelioGrid.ApplyTheme();
            _optionsControl.ApplyTheme();

            Program.AppTheme.ApplyStyleToButton(_btnBladesAngleHelp);
            // Set after the style call, so this back colour is the one that remains, whatever
            // colour the style call applied.
            _btnBladesAngleHelp.BackColor = Program.AppTheme.HighLightColor2;
        }

        /// <summary>
        /// Wires every input to its handler. The width and height relation combos share one
        /// handler, which tells them apart by the sender.
        /// </summary>
        private void AddEventHandlers()
        {
            _cboModel.SelectedIndexChanged += _cboModel_SelectedIndexChanged;
            _cboAirflowPressureDrop.SelectedIndexChanged += _cboAirflowPressureDrop_SelectedIndexChanged;
            _cboWidth.SelectedIndexChanged += _cboWidth_SelectedIndexChanged;
            _cboWidthRelation.SelectedIndexChanged += _cboWidthHeightRelation_SelectedIndexChanged;
            _cboHeightOrSlots.SelectedIndexChanged += _cboHeightOrSlots_SelectedIndexChanged;
            _cboHeightOrSlotsRelation.SelectedIndexChanged += _cboWidthHeightRelation_SelectedIndexChanged;
            _cboSize.SelectedIndexChanged += _cboSize_SelectedIndexChanged;
            _cboSizeRelation.SelectedIndexChanged += _cboSizeRelation_SelectedIndexChanged;
            _cboBladeOption.SelectedIndexChanged += _cboBladeOption_SelectedIndexChanged;
            _cboDamperOption.SelectedIndexChanged += _cboDamperOption_SelectedIndexChanged;
            _cboDiffuserFunction.SelectedIndexChanged += _cboDiffuserFunction_SelectedIndexChanged;
            _cboAirStreamOutlet.SelectedIndexChanged += _cboAirStreamOutlet_SelectedIndexChanged;
            _cboPlenumCorrection.SelectedIndexChanged += _cboPlenumCorrection_SelectedIndexChanged;
            _chkCeilingEffect.CheckedChanged += _chkCeilingEffect_CheckedChanged;

            _txtAirflowPressureDrop.KeyPress += _txtAirflowPressureDrop_KeyPress;
            _txtAirflowPressureDrop.KeyUp += _txtAirflowPressureDrop_KeyUp;
            _txtAirflowPressureDrop.GotFocus += _txtAirflowPressureDrop_GotFocus;
            _txtHorizontalRange.KeyPress += _txtHorizontalRange_KeyPress;
            _txtHorizontalRange.KeyUp += _txtHorizontalRange_KeyUp;
            _txtHorizontalRange.GotFocus += _txtHorizontalRange_GotFocus;
            _txtDt.KeyPress += _txtDt_KeyPress;
            _txtDt.KeyUp += _txtDt_KeyUp;
            _txtDt.GotFocus += _txtDt_GotFocus;

            _torrelioGrid.SelectedItemChanged += _torrelioGrid_SelectedItemChanged;
            _pbDimensions.Click += _pbDimensions_Click;
            _btnBladesAngleHelp.Click += _btnBladesAngleHelp_Click;
        }

        /// <summary>
        /// Builds a new diffuser from the selected product id, gives it that product's default
        /// inputs, and reruns the whole initialisation.
        /// </summary>
        private void _cboModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each handler first checks CaptureEvents and ignores the event when it returns false.
            if (!CaptureEvents()) return;
            var productId = _cboModel.Text;
            _diffuser = AirDiffuserBase.CreateAirDiffuser(productId);
            _diffuser.DataIn = _diffuser.CreateDefaultDataIn(productId);

            // The flag stops InitModels from refilling the combo that raised this event while Init
            // runs.
            _onChangingModel = true;
            Init();
            _onChangingModel = false;
        }

        /// <summary>
        /// Takes the result of the clicked row and copies its size into DataIn so later
        /// calculations use it. It then redraws only the detail area; UpdateView is not called, so
        /// the search does not run again and the grid keeps its rows.
        /// </summary>
        private void _torrelioGrid_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            _selectedDataOut = GetSelectedDataOut();
            _diffuser.DataIn.SetAirDiffuserSize(_selectedDataOut);

            UpdateSelectedDataOutView(true);
        }

        private void _cboWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            SuspendEvents();

            // The width is parsed from the combo text and stored first, because the supported slot
            // and height lists below are read for this width.
            _diffuser.DataIn.Width = _cboWidth.Text.ToInteger();
            if (_diffuser.Properties.UseLengthAndSlotsSizes)
            {
                // InitSlots first, so the size is built from the slot count the new width offers.
                InitSlots();
                _diffuser.DataIn.CommercialSize = GetCommercialSizeForSlotsDiffusers();
            }
            else
            {
                // InitHeight keeps the current height if the new width still offers it, and
                // otherwise takes the last supported height.
                InitHeight();
            }
            // The airflow, pressure drop, range and DT limits are read again from the diffuser
            // after the size change, and each stored value is clamped to them.
            InitAirflowPressureDrop();
            InitHorizontalRange();
            InitDt();

            UpdateView();
            ResumeEvents();
        }

        /// <summary>
        /// Follows the same steps as the width handler. The combo holds a slot count or a height,
        /// depending on the diffuser's size scheme.
        /// </summary>
        private void _cboHeightOrSlots_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            SuspendEvents();

            var heightOrSlots = _cboHeightOrSlots.Text.ToInteger();
            if (_diffuser.Properties.UseLengthAndSlotsSizes)
            {
                _diffuser.DataIn.Slots = heightOrSlots;
                // For slot diffusers the commercial size is rebuilt from both combos, which
                // already hold the new values.
                _diffuser.DataIn.CommercialSize = GetCommercialSizeForSlotsDiffusers();
            }
            else
            {
                _diffuser.DataIn.Height = heightOrSlots;
            }
            InitAirflowPressureDrop();
            InitHorizontalRange();
            InitDt();

            UpdateView();
            ResumeEvents();
        }

        /// <summary>
        /// Shared by both dimension relation combos. Selection mode is turned on unless both
        /// relations read "=". For example, width "≤" is copied to the height relation, so both
        /// read "≤" and selection mode is on.
        /// </summary>
        private void _cboWidthHeightRelation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            var cboSender = sender as ComboBox;
            // The sender is matched by Name, so the copy happens only when the width relation
            // changes. A change on the height relation alone is not copied back.
            if (cboSender != null && cboSender.Name == _cboWidthRelation.Name)
            {
                SuspendEvents();
                _cboHeightOrSlotsRelation.SelectedIndex = _cboWidthRelation.SelectedIndex;
                ResumeEvents();
            }
            if (_cboWidthRelation.Text == "=" && _cboHeightOrSlotsRelation.Text == "=")
            {
                _selectionModeActivated = false;
            }
            else
            {
                _selectionModeActivated = true;
            }

            // The limits are read again because selection mode decides whether airflow and
            // pressure drop are clamped and whether their range label is shown.
            SuspendEvents();
            InitAirflowPressureDrop();
            InitHorizontalRange();
            InitDt();
            ResumeEvents();

            UpdateView();
        }

        /// <summary>
        /// Stores the chosen commercial size, then reads the limits again for that size.
        /// </summary>
        private void _cboSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            SuspendEvents();

            _diffuser.DataIn.CommercialSize = _cboSize.Text;
            ResumeEvents();
            InitAirflowPressureDrop();
            InitHorizontalRange();
            InitDt();

            UpdateView();
        }

        /// <summary>
        /// For commercial sizes, selection mode follows the size relation alone: anything other
        /// than "=" turns it on.
        /// </summary>
        private void _cboSizeRelation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            _selectionModeActivated = _cboSizeRelation.Text != "=";

            SuspendEvents();
            InitAirflowPressureDrop();
            InitHorizontalRange();
            InitDt();
            ResumeEvents();

            UpdateView();
        }

        /// <summary>
        /// Damper, blade, plenum and ceiling changes need no other input refreshed. UpdateView
        /// reads them back through SaveDataIn and recalculates.
        /// </summary>
        private void _cboDamperOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            UpdateView();
        }

        private void _cboBladeOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            UpdateView();
        }

        /// <summary>
        /// Choosing the fully vertical outlet clears the ceiling effect on both the check box and
        /// DataIn. The comparison uses the translated text, because the combo holds translations.
        /// </summary>
        private void _cboAirStreamOutlet_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            SuspendEvents();

            var airStreamOutlet = _cboAirStreamOutlet.Text;
            if (airStreamOutlet == Translator.GetText("100V"))
            {
                _chkCeilingEffect.Checked = false;
                _diffuser.DataIn.WithCeilingEffect = false;
            }
            ResumeEvents();
            UpdateView();
        }

        private void _cboPlenumCorrection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            UpdateView();
        }

        /// <summary>
        /// The function is saved first, because the ceiling and DT panels are shown only in supply
        /// mode and the outlet list is built from DataIn.
        /// </summary>
        private void _cboDiffuserFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            SuspendEvents();
            SaveDataIn();
            InitAirStreamDirection();
            InitDt();
            InitCeilingEffect();
            ResumeEvents();
            UpdateView();
        }

        private void _chkCeilingEffect_CheckedChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            UpdateView();
        }

        /// <summary>
        /// Index 0 is pressure drop and index 1 is airflow. The text box value is stored under the
        /// chosen quantity, then the matching Init helper may clamp it and writes it back
        /// formatted. This handler does not recalculate.
        /// </summary>
        private void _cboAirflowPressureDrop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            SuspendEvents();
            if (_cboAirflowPressureDrop.SelectedIndex == 0)
            {
                _diffuser.DataIn.PressureDrop = _txtAirflowPressureDrop.Text.ToDouble();
                InitPressureDrop();
            }
            else
            {
                _diffuser.DataIn.Airflow = _txtAirflowPressureDrop.Text.ToDouble();
                InitAirflow();
            }
            ResumeEvents();
        }

        /// <summary>
        /// Opens the dimension drawing in a zoom window.
        /// </summary>
        private void _pbDimensions_Click(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            var frmZoom = new TorrelioZoomForm();
            frmZoom.ShowImage(_pbDimensions.Image, null);
        }

        /// <summary>
        /// Joins three translated explanations with blank lines and shows them under one title.
        /// </summary>
        private void _btnBladesAngleHelp_Click(object sender, EventArgs e)
        {
            var msgTitle = Translator.GetText("MsgBladesTitle");
            var msg1 = Translator.GetText("MsgBlades1D");
            var msg2 = Translator.GetText("MsgBlades2D");
            var msg3 = Translator.GetText("MsgBlades3D");
            var msgSep = Environment.NewLine + Environment.NewLine;
            var msgTotal = msg1 + msgSep + msg2 + msgSep + msg3;
            MessageBox.Show(msgTotal, msgTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Airflow and pressure drop accept whole numbers only, filtered by the shared integer key
        /// filter in GuiServices.
        /// </summary>
        private void _txtAirflowPressureDrop_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CaptureEvents()) return;
            GuiServices.IntegerTextBoxKeyPress(sender, e, false);
        }

        /// <summary>
        /// Each key release recalculates, so the results follow the text as it is typed, with no
        /// confirm step.
        /// </summary>
        private void _txtAirflowPressureDrop_KeyUp(object sender, KeyEventArgs e)
        {
            if (!CaptureEvents()) return;
            UpdateView();
        }

        /// <summary>
        /// Focus handling is shared with the other text boxes through GuiServices.
        /// </summary>
        private void _txtAirflowPressureDrop_GotFocus(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            GuiServices.TextBoxGotFocus(sender, e);
        }

        /// <summary>
        /// DT and horizontal range both use the shared real-number filter, and differ only in the
        /// flag they pass to it.
        /// </summary>
        private void _txtDt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CaptureEvents()) return;
            GuiServices.RealTextBoxKeyPress(sender, e, true);
        }

        private void _txtDt_KeyUp(object sender, KeyEventArgs e)
        {
            if (!CaptureEvents()) return;
            UpdateView();
        }

        private void _txtDt_GotFocus(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            GuiServices.TextBoxGotFocus(sender, e);
        }

        private void _txtHorizontalRange_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CaptureEvents()) return;
            GuiServices.RealTextBoxKeyPress(sender, e, false);
        }

        private void _txtHorizontalRange_KeyUp(object sender, KeyEventArgs e)
        {
            if (!CaptureEvents()) return;
            UpdateView();
        }

        private void _txtHorizontalRange_GotFocus(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            GuiServices.TextBoxGotFocus(sender, e);
        }

        /// <summary>
        /// Accepts a project item only when its Data is an air diffuser. It returns false for a
        /// null item, null data or any other data type, and leaves the control untouched in those
        /// cases.
        /// </summary>
        internal bool Init(ProjectItem pItem)
        {
            if (pItem == null) return false;
            if (pItem.Data == null) return false;
            var prodAirDiffuser = pItem.Data as AirDiffuserBase;
            if (prodAirDiffuser == null) return false;
            Init(prodAirDiffuser);
            return true;
        }

        /// <summary>
        /// With no diffuser given, a new "HO" diffuser is created. A diffuser without inputs gets
        /// its product's default inputs. Texts and theme are loaded before Init because the Init*
        /// helpers use the texts and dictionaries.
        /// </summary>
        internal void Init(AirDiffuserBase airDiffuser)
        {
            if (airDiffuser == null)
            {
                _diffuser = AirDiffuserBase.CreateAirDiffuser("HO");
            }
            else
            {
                _diffuser = airDiffuser;
            }
            if (_diffuser.DataIn == null)
            {
                _diffuser.DataIn = _diffuser.CreateDefaultDataIn(_diffuser.GetProductId());
            }
            LoadTexts();
            ApplyTheme();
            // The message panel shows only errors, so its icon is always the error icon.
            _pbMsgIcon.Image = Resources.Error_icon;
            Init();
        }

        /// <summary>
        /// Pins the inputs to the selected result's size. Each relation goes back to "=", DataIn
        /// takes the result's size, and then the combos select the same values. A selected result
        /// must exist, because it is read right away. No recalculation runs here.
        /// </summary>
        internal void SetCurrentSize()
        {
            SuspendEvents();
            if (_diffuser.Properties.UseCommercialSizes)
            {
                _cboSizeRelation.SelectedItem = "=";
                _diffuser.DataIn.CommercialSize = _selectedDataOut.CommercialSize;
                _cboSize.SelectedItem = _diffuser.DataIn.CommercialSize;
            }
            else if (_diffuser.Properties.UseLengthAndSlotsSizes)
            {
                _cboWidthRelation.SelectedItem = "=";
                _diffuser.DataIn.Width = _selectedDataOut.Width;
                // The combo items are invariant-culture strings, so the value is formatted the
                // same way to match an item.
                _cboWidth.SelectedItem = _diffuser.DataIn.Width.ToString(CultureInfo.InvariantCulture);
                _cboHeightOrSlotsRelation.SelectedItem = "=";
                _diffuser.DataIn.Slots = _selectedDataOut.Slots;
                _cboHeightOrSlots.SelectedItem = _diffuser.DataIn.Slots.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                _cboWidthRelation.SelectedItem = "=";
                _diffuser.DataIn.Width = _selectedDataOut.Width;
                _cboWidth.SelectedItem = _diffuser.DataIn.Width.ToString(CultureInfo.InvariantCulture);
                _cboHeightOrSlotsRelation.SelectedItem = "=";
                _diffuser.DataIn.Height = _selectedDataOut.Height;
                _cboHeightOrSlots.SelectedItem = _diffuser.DataIn.Height.ToString(CultureInfo.InvariantCulture);
            }
            ResumeEvents();
        }

        /// <summary>
        /// Shared setup: clears the message, fills every input from DataIn, calculates once and
        /// attaches the handlers, all inside one block between SuspendEvents and ResumeEvents.
        /// </summary>
        private void Init()
        {
            SuspendEvents();
            ShowErrorMessage("");
            InitAirDiffuser();
            UpdateView();
            // The hand cursor marks the drawing as clickable; a click opens it in a zoom window.
            _pbDimensions.Cursor = Cursors.Hand;
            AddEventHandlers();
            ResumeEvents();
        }

        /// <summary>
        /// Dimensions are filled before airflow, pressure drop, range and DT. InitHeight and
        /// InitSlots may change DataIn's size, and the limit lookups that follow read it.
        /// </summary>
        private void InitAirDiffuser()
        {
            InitModels();
            InitDimensions();
            InitDiffuserFunction();
            InitBladeEffect();
            InitDamperEffect();
            InitCeilingEffect();
            InitAirStreamDirection();
            InitPlenumCorrection();
            InitAirflowPressureDrop();
            InitHorizontalRange();
            InitDt();
        }

        /// <summary>
        /// Fills the model list with every supported product id and selects DataIn's, unless a
        /// model change is in progress. A photo name that is empty or "-" hides the photo. The
        /// model combo is disabled at the end.
        /// </summary>
        private void InitModels()
        {
            if (!_onChangingModel)
            {
                var models = AirDiffuserBase.GetSupportedAirDiffuserModels().Select(info => info.ProductId).ToList();
                GuiServices.FillComboBox(_cboModel, models, _diffuser.DataIn.ProductId);
            }
            var photoFileName = _diffuser.Properties.PhotoFileName;
            if (!string.IsNullOrEmpty(photoFileName) && photoFileName != "-")
            {
                _pbPhoto.Image = Program.GetResourceImage(_diffuser.Properties.PhotoFileName);
                _pbPhoto.Visible = true;
            }
            else
            {
                _pbPhoto.Visible = false;
            }
            // The description's translator key is the product id followed by a fixed suffix.
            _txtSpecificationText.Text = Translator.GetText(_diffuser.GetProductId() + "_SmallDescription");
            _cboModel.Enabled = false;
        }

        /// <summary>
        /// Handles three size schemes. Commercial sizes use the size panel. Slot diffusers and
        /// width/height diffusers share the dimensions panel and differ only in the second combo
        /// and its label. Every relation combo is then reset to "=", which also turns selection
        /// mode off.
        /// </summary>
        private void InitDimensions()
        {
            var useCommercialSizes = _diffuser.Properties.UseCommercialSizes;
            if (useCommercialSizes)
            {
                InitCommercialSizes();
            }
            else if (_diffuser.Properties.UseLengthAndSlotsSizes)
            {
                _lblHeightOrSlots.Text = Translator.GetTextEndedWith("Slots", " (mm):");
                InitWidth();
                InitSlots();
            }
            else
            {
                _lblHeightOrSlots.Text = Translator.GetTextEndedWith("Height", " (mm):");
                InitWidth();
                InitHeight();
            }
            _pnlCommercialSize.Visible = useCommercialSizes;
            _pnlDimensions.Visible = !useCommercialSizes;

            InitComboRelation(_cboWidthRelation);
            InitComboRelation(_cboHeightOrSlotsRelation);
            InitComboRelation(_cboSizeRelation);
        }

        /// <summary>
        /// Shows the widths as invariant-culture integers and selects the current width.
        /// </summary>
        private void InitWidth()
        {
            var widths = _diffuser.GetSupportedWidths().ConvertAll(i => i.ToString(CultureInfo.InvariantCulture));
            var selected = _diffuser.DataIn.Width.ToString(CultureInfo.InvariantCulture);
            GuiServices.FillComboBox(_cboWidth, widths, selected);
        }

        /// <summary>
        /// Lists the heights for the current width. If the stored height is not among them, the
        /// last listed height is taken and written to DataIn. For example, heights 100, 150, 200
        /// and a stored 250 give 200. The fallback needs at least one entry in the list.
        /// </summary>
        private void InitHeight()
        {
            var heights = _diffuser.GetSupportedHeights(_diffuser.DataIn.Width).ConvertAll(i => i.ToString(CultureInfo.InvariantCulture));
            var selected = _diffuser.DataIn.Height.ToString(CultureInfo.InvariantCulture);
            if (!heights.Contains(selected))
            {
                selected = heights[heights.Count - 1];
                _diffuser.DataIn.Height = Convert.ToInt32(selected);
            }
            GuiServices.FillComboBox(_cboHeightOrSlots, heights, selected);
        }

        /// <summary>
        /// Same rule as InitHeight, applied to slot counts. For example, supported slots 1, 2, 3
        /// and a stored 4 give 3, which is written to DataIn.
        /// </summary>
        private void InitSlots()
        {
            var slots = _diffuser.GetSupportedSlots(_diffuser.DataIn.Width).ConvertAll(i => i.ToString(CultureInfo.InvariantCulture));
            var selected = _diffuser.DataIn.Slots.ToString(CultureInfo.InvariantCulture);
            if (!slots.Contains(selected))
            {
                selected = slots[slots.Count - 1];
                _diffuser.DataIn.Slots = Convert.ToInt32(selected);
            }
            GuiServices.FillComboBox(_cboHeightOrSlots, slots, selected);
        }

        /// <summary>
        /// Selects DataIn's commercial size in the list of supported sizes.
        /// </summary>
        private void InitCommercialSizes()
        {
            var sizes = _diffuser.GetSupportedCommercialSizes();
            GuiServices.FillComboBox(_cboSize, sizes, _diffuser.DataIn.CommercialSize);
        }

        /// <summary>
        /// The blade panel appears only when the diffuser supports blade options. A "/" in any
        /// option switches the label to the interior/exterior form. A "D" in any option, upper or
        /// lower case, shows the help button. For example, options "0/0" and "1D" trigger both.
        /// </summary>
        private void InitBladeEffect()
        {
            var hasDoubleBladeAngle = false;
            if (_diffuser.Properties.UseBladeEffect())
            {
                _pnlBladeEffect.Visible = true;
                var result = _diffuser.GetSupportedBladeOptions();
                GuiServices.FillComboBox(_cboBladeOption, result, _diffuser.DataIn.BladeOption);
                _btnBladesAngleHelp.Visible = false;
                foreach (var bladeAngle in result)
                {
                    if (bladeAngle.Contains("/") && !hasDoubleBladeAngle)
                    {
                        hasDoubleBladeAngle = true;
                    }
                    // An option containing "D" enables the help button. The loop goes on, so a "/"
                    // option later in the list is still seen.
                    if (bladeAngle.ToUpper().Contains("D"))
                    {
                        _btnBladesAngleHelp.Visible = true;
                    }
                }
            }
            else
            {
                _pnlBladeEffect.Visible = false;
            }
            if (hasDoubleBladeAngle)
            {
                _lblBladesAngle.Text = Translator.GetText("BladesAngle") + " (" +
                                       Translator.GetText("Interior") + "/" + Translator.GetText("Exterior") + "):";
            }
            else
            {
                _lblBladesAngle.Text = Translator.GetTextEndedWith("BladesAngle", ":");
            }
        }

        /// <summary>
        /// The damper panel appears only when the diffuser supports damper options, and DataIn's
        /// option is selected in the list.
        /// </summary>
        private void InitDamperEffect()
        {
            if (_diffuser.Properties.UseDamperEffect())
            {
                _pnlDamperEffect.Visible = true;
                var result = _diffuser.GetSupportedDamperOptions();
                GuiServices.FillComboBox(_cboDamperOption, result, _diffuser.DataIn.DamperOption);
            }
            else
            {
                _pnlDamperEffect.Visible = false;
            }
        }

        /// <summary>
        /// The supported outlet keys are replaced in place by their translations before the combo
        /// is filled. A key missing from the dictionary makes the Dictionary indexer throw.
        /// </summary>
        private void InitAirStreamDirection()
        {
            if (_diffuser.Properties.UseAirStreamOutlet(_diffuser.DataIn))
            {
                _pnlAirStreamOutlet.Visible = true;
                var result = _diffuser.GetSupportedAirStreamOutlets(_diffuser.DataIn);
                for (var i = 0; i < result.Count; i++)
                {
                    result[i] = _airStreamDirectionTextDictionary[result[i]];
                }
                var selected = _airStreamDirectionTextDictionary[_diffuser.DataIn.AirStreamOutlet];
                GuiServices.FillComboBox(_cboAirStreamOutlet, result, selected);
            }
            else
            {
                _pnlAirStreamOutlet.Visible = false;
            }
        }

        /// <summary>
        /// Same mapping as the outlet list, using the horizontal/vertical keys.
        /// </summary>
        private void InitPlenumCorrection()
        {
            if (_diffuser.Properties.UsePlenumCorrection())
            {
                _pnlPlenumCorrection.Visible = true;
                var result = _diffuser.GetSupportedPlenumOptions();
                for (var i = 0; i < result.Count; i++)
                {
                    result[i] = _horizontalVerticalTextDictionary[result[i]];
                }
                var selected = _horizontalVerticalTextDictionary[_diffuser.DataIn.PlenumOption];
                GuiServices.FillComboBox(_cboPlenumCorrection, result, selected);
            }
            else
            {
                _pnlPlenumCorrection.Visible = false;
            }
        }

        /// <summary>
        /// Same mapping, using the supply/exhaust keys. DataIn's function selects the matching
        /// translation.
        /// </summary>
        private void InitDiffuserFunction()
        {
            if (_diffuser.Properties.UseDiffuserFunction())
            {
                _pnlDiffuserFunction.Visible = true;
                var result = _diffuser.GetSupportedDiffuserFunctions();
                for (var i = 0; i < result.Count; i++)
                {
                    result[i] = _diffuserFunctionTextDictionary[result[i]];
                }
                var selected = _diffuserFunctionTextDictionary[_diffuser.DataIn.DiffuserFunction];
                GuiServices.FillComboBox(_cboDiffuserFunction, result, selected);
            }
            else
            {
                _pnlDiffuserFunction.Visible = false;
            }
        }

        /// <summary>
        /// The ceiling effect applies only in supply mode and only for diffusers that support it.
        /// Otherwise the panel is hidden, and DataIn's flag is left as it is.
        /// </summary>
        private void InitCeilingEffect()
        {
            if (_diffuser.DataIn.IsWorkingInSupplyMode())
            {
                if (_diffuser.Properties.UseCeilingEffect)
                {
                    _pnlCeilingEffect.Visible = true;
                    _chkCeilingEffect.Checked = _diffuser.DataIn.WithCeilingEffect;
                }
                else
                {
                    _pnlCeilingEffect.Visible = false;
                }
            }
            else
            {
                _pnlCeilingEffect.Visible = false;
            }
        }

        /// <summary>
        /// Pressure drop is always added first and airflow second, so index 0 means pressure drop
        /// here, in SaveDataIn and in the quantity handler. For product TLL the airflow unit is per
        /// metre. DataIn.UsePressureDrop picks the index, and the combo is then disabled.
        /// </summary>
        private void InitAirflowPressureDrop()
        {
            var airflowPressureDropChoices = new List<string> { _strPressureDrop + " (Pa)" };
            if (_diffuser.DataIn.ProductId == "TLL")
            {
                airflowPressureDropChoices.Add(_strAirflow + " (m³/h/m)");
            }
            else
            {
                airflowPressureDropChoices.Add(_strAirflow + " (m³/h)");
            }
            if (_diffuser.DataIn.UsePressureDrop)
            {
                GuiServices.FillComboBox(_cboAirflowPressureDrop, airflowPressureDropChoices, 0);
                InitPressureDrop();
            }
            else
            {
                GuiServices.FillComboBox(_cboAirflowPressureDrop, airflowPressureDropChoices, 1);
                InitAirflow();
            }
            _cboAirflowPressureDrop.Enabled = false;
        }

        /// <summary>
        /// Outside selection mode the airflow is clamped into the diffuser's range for DataIn and
        /// the range is shown. For example, a range of 100 to 400 and an airflow of 50 give 100. In
        /// selection mode the value is kept as it is. The text box shows it as a whole number.
        /// </summary>
        private void InitAirflow()
        {
            if (_selectionModeActivated)
            {
                _lblAirflowPressurDropRange.Visible = false;
            }
            else
            {
                var interval = _diffuser.GetAirflowRange(_diffuser.DataIn);
                _lblAirflowPressurDropRange.Text = interval.ToStringWithDots("0");
                _lblAirflowPressurDropRange.Visible = true;
                if (_diffuser.DataIn.Airflow < interval.MinValue)
                {
                    _diffuser.DataIn.Airflow = interval.MinValue;
                }
                else if (_diffuser.DataIn.Airflow > interval.MaxValue)
                {
                    _diffuser.DataIn.Airflow = interval.MaxValue;
                }
            }

            _txtAirflowPressureDrop.Text = _diffuser.DataIn.Airflow.ToString("0");
        }

        /// <summary>
        /// Same steps as InitAirflow, applied to the pressure drop range.
        /// </summary>
        private void InitPressureDrop()
        {
            if (_selectionModeActivated)
            {
                _lblAirflowPressurDropRange.Visible = false;
            }
            else
            {
                var interval = _diffuser.GetPressureDropRange(_diffuser.DataIn);
                _lblAirflowPressurDropRange.Text = interval.ToStringWithDots("0");
                _lblAirflowPressurDropRange.Visible = true;
                if (_diffuser.DataIn.PressureDrop < interval.MinValue)
                {
                    _diffuser.DataIn.PressureDrop = interval.MinValue;
                }
                else if (_diffuser.DataIn.PressureDrop > interval.MaxValue)
                {
                    _diffuser.DataIn.PressureDrop = interval.MaxValue;
                }
            }

            _txtAirflowPressureDrop.Text = _diffuser.DataIn.PressureDrop.ToString("0");
        }

        /// <summary>
        /// The horizontal range is clamped even in selection mode, unlike airflow, and is shown
        /// with one decimal.
        /// </summary>
        private void InitHorizontalRange()
        {
            if (_diffuser.Properties.UseHorizontalRangeAsInput)
            {
                _pnlHorizontalRange.Visible = true;
                var interval = _diffuser.GetHorizontalRangeInterval();
                _lblHorizontalRangeRange.Text = interval.ToStringWithDots("0.0");
                if (_diffuser.DataIn.HorizontalRange < interval.MinValue)
                {
                    _diffuser.DataIn.HorizontalRange = interval.MinValue;
                }
                else if (_diffuser.DataIn.HorizontalRange > interval.MaxValue)
                {
                    _diffuser.DataIn.HorizontalRange = interval.MaxValue;
                }

                _txtHorizontalRange.Text = _diffuser.DataIn.HorizontalRange.ToString("0.0");
            }
            else
            {
                _pnlHorizontalRange.Visible = false;
            }
        }

        /// <summary>
        /// Applies only in supply mode and only when the diffuser uses DT. For example, a range of
        /// 2.0 to 10.0 and a stored 12 give 10.0.
        /// </summary>
        private void InitDt()
        {
            if (_diffuser.DataIn.IsWorkingInSupplyMode())
            {
                if (_diffuser.Properties.UseDt)
                {
                    _pnlDt.Visible = true;
                    var interval = _diffuser.GetRoomSupplyAirDtRange();
                    _lblDtRange.Text = interval.ToStringWithDots("0.0");
                    if (_diffuser.DataIn.RoomSupplyAirDt < interval.MinValue)
                    {
                        _diffuser.DataIn.RoomSupplyAirDt = interval.MinValue;
                    }
                    else if (_diffuser.DataIn.RoomSupplyAirDt > interval.MaxValue)
                    {
                        _diffuser.DataIn.RoomSupplyAirDt = interval.MaxValue;
                    }

                    _txtDt.Text = _diffuser.DataIn.RoomSupplyAirDt.ToString("0.0");
                }
                else
                {
                    _pnlDt.Visible = false;
                }
            }
            else
            {
                _pnlDt.Visible = false;
            }
        }

        /// <summary>
        /// The central refresh. Inputs are saved to DataIn, the search runs and a result is picked,
        /// then either the error path hides the detail area or the detail area is rebuilt. Passing
        /// false for updateOptions skips re-initialising the accessories control.
        /// </summary>
        internal void UpdateView(bool updateOptions = true)
        {
            // Saving first makes the search use the values on screen, including text typed but not
            // yet stored.
            SaveDataIn();
            UpdateSelectionGrid();

            // A result with an error, or no result, counts as an error. The detail area and
            // drawing are hidden so that stale data from the previous selection is never shown.
            if (ShowErrorsIfExist(_selectedDataOut))
            {
                _lblProductCode.Text = "";
                _splitContainer.Visible = false;
                _pbDimensions.Visible = false;
                Refresh();
                return;
            }
            _splitContainer.Visible = true;
            UpdateSelectedDataOutView(updateOptions);

            Refresh();
        }

        /// <summary>
        /// Commercial-size diffusers are searched with the size relation, all others with the width
        /// and height relations. The new result list replaces the previous one.
        /// </summary>
        private void UpdateSelectionGrid()
        {
            if (_diffuser.Properties.UseCommercialSizes)
            {
                _results = AirDiffuserBase.GetAirDiffuserCalculations(_diffuser, _diffuser.DataIn, _cboSizeRelation.Text);
            }
            else
            {
                var widthSelectionType = _cboWidthRelation.Text;
                var heightOrSlotsSelectionType = _cboHeightOrSlotsRelation.Text;
                _results = AirDiffuserBase.GetAirDiffuserCalculations(_diffuser, _diffuser.DataIn, widthSelectionType, heightOrSlotsSelectionType);
            }

            // With only one result the grid adds nothing, so it is shown only when there are at
            // least two candidates. Showing it selects its first row, which is not a user's pick.
            // It is shown before it is filled: the grid makes its columns only once shown, and
            // Init hides the Id column and sets the captions on the columns it finds.
            _torrelioGrid.SuspendEvents();
            _torrelioGrid.Visible = _results.Count > 1;
            _torrelioGrid.ResumeEvents();
            if (_results.Count > 0)
            {
                var daTable = CreateResultsDataTable(_results);
                _torrelioGrid.Init(daTable);
                // The selection is read back from the grid after it is filled. If no row Id
                // matches a key it is null, and UpdateView treats that as an error.
                _selectedDataOut = GetSelectedDataOut();
            }
            else
            {
                // The search drops results with errors, so the input's own calculation tells
                // which value is out of range.
                _selectedDataOut = _diffuser.GetCalculation(_diffuser.DataIn);
            }
        }

        /// <summary>
        /// Shows the selected result: its product code, the performance table and the dimension
        /// drawing. When asked, it also re-initialises the accessories control with the diffuser
        /// and this control.
        /// </summary>
        private void UpdateSelectedDataOutView(bool updateOptions)
        {
            UpdateProductCode(_selectedDataOut.ProductCode);

            var daTable = CreatePerformanceDataTable(_selectedDataOut);
            _torrelioPerformanceTable.Init(daTable);
            _torrelioPerformanceTable.Visible = true;
            _pbDimensions.Image = Program.GetResourceImage(_selectedDataOut.DimensionsImageFileName);
            _pbDimensions.Visible = true;
            if (updateOptions)
            {
                _optionsControl.Init(_diffuser, this);
            }
        }

        /// <summary>
        /// Searches the results one by one for the key equal to the grid's selected Id. It returns
        /// null when none matches or the list is empty.
        /// </summary>
        private AirDiffuserDataOut GetSelectedDataOut()
        {
            var selectedId = _torrelioGrid.GetSelectedItemId();
            foreach (var dataOut in _results)
            {
                if (dataOut.Key == selectedId) return dataOut;
            }
            return null;
        }

        /// <summary>
        /// Returns true when there is no result or its error code is not None, and shows the
        /// matching message. Range and DT errors also flag their text box. Only a result without
        /// errors clears the box errors, and the performance table is hidden whenever there is an
        /// error.
        /// </summary>
        private bool ShowErrorsIfExist(AirDiffuserDataOut dOut)
        {
            // A null result returns true at once, without changing the message or the table.
            if (dOut == null) return true;
            bool hasErrors;
            switch (dOut.ErrorCode)
            {
                case (int)AirDiffuserErrors.None:
                    ShowErrorMessage("");
                    hasErrors = false;
                    break;
                case (int)AirDiffuserErrors.Velocity:
                    ShowErrorMessage(_strErrorAirVelocityOutOfBounds);
                    hasErrors = true;
                    break;
                case (int)AirDiffuserErrors.HorizontalRange:
                    ShowErrorMessage(_strErrorHorizontalRangeOutOfBounds);
                    SetError(_txtHorizontalRange, _strErrorHorizontalRangeOutOfBounds);
                    hasErrors = true;
                    break;
                case (int)AirDiffuserErrors.RoomSupplyAirDt:
                    ShowErrorMessage(_strErrorDtOutOfBounds);
                    SetError(_txtDt, _strErrorDtOutOfBounds);
                    hasErrors = true;
                    break;
                case (int)AirDiffuserErrors.SizeLimit:
                    ShowErrorMessage(_strErrorDimensionsOutOfBounds);
                    hasErrors = true;
                    break;
                default:
                    // Any code other than the five handled values throws.
                    throw new Exception("ErrorCode unknown.");
            }
            if (!hasErrors)
            {
                RemoveAllErrors();
            }
            _torrelioPerformanceTable.Visible = !hasErrors;
            return hasErrors;
        }

        /// <summary>
        /// Adds a leading space before the code.
        /// </summary>
        private void UpdateProductCode(string productCode)
        {
            _lblProductCode.Text = String.Format(" {0}", productCode);
        }

        /// <summary>
        /// Copies the on-screen values into DataIn, each only when the diffuser uses that input, so
        /// values behind hidden panels stay as stored. Translated combos are mapped back to their
        /// keys; a text with no match gives a null key. Width, height and slots are not read here,
        /// because their handlers store them directly.
        /// </summary>
        private void SaveDataIn()
        {
            if (_diffuser.Properties.UseCommercialSizes)
            {
                _diffuser.DataIn.CommercialSize = _cboSize.Text;
            }
            if (_diffuser.Properties.UseCeilingEffect)
            {
                _diffuser.DataIn.WithCeilingEffect = _chkCeilingEffect.Checked;
            }
            if (_diffuser.Properties.UseBladeEffect())
            {
                _diffuser.DataIn.BladeOption = _cboBladeOption.Text;
            }
            if (_diffuser.Properties.UseDamperEffect())
            {
                _diffuser.DataIn.DamperOption = _cboDamperOption.Text;
            }
            // The text goes into pressure drop or airflow by the quantity combo's index, matching
            // the order built in InitAirflowPressureDrop.
            if (_cboAirflowPressureDrop.SelectedIndex == 0)
            {
                _diffuser.DataIn.PressureDrop = _txtAirflowPressureDrop.Text.ToDouble();
            }
            else
            {
                _diffuser.DataIn.Airflow = _txtAirflowPressureDrop.Text.ToDouble();
            }
            if (_diffuser.Properties.UseHorizontalRangeAsInput)
            {
                _diffuser.DataIn.HorizontalRange = _txtHorizontalRange.Text.ToDouble();
            }
            if (_diffuser.Properties.UseDt)
            {
                _diffuser.DataIn.RoomSupplyAirDt = _txtDt.Text.ToDouble();
            }
            if (_diffuser.Properties.UseDiffuserFunction())
            {
                _diffuser.DataIn.SetDiffuserFunction(_diffuserFunctionTextDictionary.FirstOrDefault(x => x.Value == _cboDiffuserFunction.Text).Key);
            }
            if (_diffuser.Properties.UseAirStreamOutlet(_diffuser.DataIn))
            {
                _diffuser.DataIn.AirStreamOutlet = _airStreamDirectionTextDictionary.FirstOrDefault(x => x.Value == _cboAirStreamOutlet.Text).Key;
            }
            if (_diffuser.Properties.UsePlenumCorrection())
            {
                _diffuser.DataIn.PlenumOption = _horizontalVerticalTextDictionary.FirstOrDefault(x => x.Value == _cboPlenumCorrection.Text).Key;
            }
        }

        /// <summary>
        /// Builds the label and value rows for one result. Product code, airflow, effective surface
        /// and velocity always come first. Pressure drop and sound power rows follow, then, in
        /// supply mode, range rows that appear only when the result has a value. Blade, damper,
        /// dimensions and price come last.
        /// </summary>
        private DataTable CreatePerformanceDataTable(AirDiffuserDataOut dOut)
        {
            var daTable = new DataTable();
            daTable.Columns.Add(_strParameter);
            daTable.Columns.Add(_strValue);
            // For TLL, airflow and surface are per metre, so "/m" is appended, and two range
            // labels name different velocities.
            var isTll = _diffuser.DataIn.ProductId == "TLL";
            var dRow = daTable.NewRow();
            dRow[0] = _strProductCode;
            dRow[1] = dOut.ProductCode;
            daTable.Rows.Add(dRow);

            dRow = daTable.NewRow();
            dRow[0] = _strAirflow;
            dRow[1] = dOut.Airflow.ToM3pH();
            if (isTll) dRow[1] += "/m";
            daTable.Rows.Add(dRow);

            dRow = daTable.NewRow();
            dRow[0] = _strEffectiveSurface;
            dRow[1] = dOut.EffectiveSurface.ToM2();
            if (isTll) dRow[1] += "/m";
            daTable.Rows.Add(dRow);

            dRow = daTable.NewRow();
            dRow[0] = _strEffectiveVelocity;
            dRow[1] = dOut.Velocity.ToMpS();
            daTable.Rows.Add(dRow);

            // DC-YET rows get separate supply, exhaust and G2-filter pressure drops and sound
            // powers, all computed from the result's velocity. The generic pressure drop and sound
            // power rows are skipped. If the diffuser is not a SlotLinearDiffuser, none of these
            // rows are added.
            if (dOut.ProductCode.StartsWith("DC-YET"))
            {
                var velocity = dOut.Velocity;
                // The DC-YET helpers read the slots from DataIn, so a copy takes this result's size.
                var dcYet = _diffuser.Clone() as SlotLinearDiffuser;
                if (dcYet != null)
                {
                    dcYet.DataIn.SetAirDiffuserSize(dOut);
                    dRow = daTable.NewRow();
                    dRow[0] = Translator.GetText("PressureDropSupply");
                    dRow[1] = dcYet.GetPressureDropSupplyMode(velocity).ToPascals();
                    daTable.Rows.Add(dRow);

                    dRow = daTable.NewRow();
                    dRow[0] = Translator.GetText("PressureDropExhaust");
                    dRow[1] = dcYet.GetPressureDropExhaustNoFilterMode(velocity).ToPascals();
                    daTable.Rows.Add(dRow);

                    dRow = daTable.NewRow();
                    dRow[0] = Translator.GetText("PressureDropExhaustG2");
                    dRow[1] = dcYet.GetPressureDropExhaustG2FilterMode(velocity).ToPascals();
                    daTable.Rows.Add(dRow);

                    dRow = daTable.NewRow();
                    dRow[0] = Translator.GetText("SoundPower") + " (" + Translator.GetText("Supply") + ")";
                    dRow[1] = dcYet.GetSoundPowerSupplyMode(velocity).ToDbA();
                    daTable.Rows.Add(dRow);

                    dRow = daTable.NewRow();
                    dRow[0] = Translator.GetText("SoundPower") + " (" + Translator.GetText("Exhaust") + ")";
                    dRow[1] = dcYet.GetSoundPowerExhaustMode(velocity).ToDbA();
                    daTable.Rows.Add(dRow);
                }
            }
            else
            {
                dRow = daTable.NewRow();
                dRow[0] = _strPressureDrop;
                dRow[1] = dOut.PressureDrop.ToPascals();
                daTable.Rows.Add(dRow);

                // A sound power within 0.1 of -999 gets no row.
                if (Math.Abs(dOut.SoundPower - -999d) > 0.1)
                {
                    dRow = daTable.NewRow();
                    dRow[0] = _strSoundPower;
                    dRow[1] = dOut.SoundPower.ToDbA();
                    daTable.Rows.Add(dRow);
                }
            }

            if (dOut.IsWorkingInSupplyMode())
            {
                // Zero or negative values here produce no row.
                if (dOut.Induction > 0)
                {
                    dRow = daTable.NewRow();
                    dRow[0] = Translator.GetText("Induction");
                    dRow[1] = dOut.Induction.ToString("0.0");
                    daTable.Rows.Add(dRow);
                }
                if (dOut.HorizontalRange > 0)
                {
                    dRow = daTable.NewRow();
                    dRow[0] = _strHorizontalRange;
                    dRow[1] = dOut.HorizontalRange.ToLengthInM();
                    daTable.Rows.Add(dRow);
                }
                if (dOut.HorizontalRangeAt0Dot2 > 0)
                {
                    dRow = daTable.NewRow();
                    dRow[0] = _strHorizontalRangeAtXmps.Replace("#x.x#", "0.2");
                    dRow[1] = dOut.HorizontalRangeAt0Dot2.ToLengthInM();
                    daTable.Rows.Add(dRow);
                }
                if (dOut.HorizontalRangeAt0Dot3 > 0)
                {
                    dRow = daTable.NewRow();
                    // For TLL, the value stored for 0.3 is labelled 0.5.
                    if (_diffuser.DataIn.ProductId == "TLL")
                    {
                        dRow[0] = _strHorizontalRangeAtXmps.Replace("#x.x#", "0.5");
                    }
                    else
                    {
                        dRow[0] = _strHorizontalRangeAtXmps.Replace("#x.x#", "0.3");
                    }
                    dRow[1] = dOut.HorizontalRangeAt0Dot3.ToLengthInM();
                    daTable.Rows.Add(dRow);
                }
                // This range is shown unless it is within 0.00001 of -999, so a zero is shown
                // here, unlike for the ranges above.
                if (Math.Abs(dOut.HorizontalRangeAt0Dot37 - -999d) > 0.00001)
                {
                    dRow = daTable.NewRow();
                    dRow[0] = _strHorizontalRangeAtXmps.Replace("#x.x#", "0.37");
                    dRow[1] = dOut.HorizontalRangeAt0Dot37.ToLengthInM();
                    daTable.Rows.Add(dRow);
                }
                // For TLL, the value stored for 0.5 is labelled 1.0.
                if (dOut.HorizontalRangeAt0Dot5 > 0)
                {
                    dRow = daTable.NewRow();
                    if (_diffuser.DataIn.ProductId == "TLL")
                    {
                        dRow[0] = _strHorizontalRangeAtXmps.Replace("#x.x#", "1.0");
                    }
                    else
                    {
                        dRow[0] = _strHorizontalRangeAtXmps.Replace("#x.x#", "0.5");
                    }
                    dRow[1] = dOut.HorizontalRangeAt0Dot5.ToLengthInM();
                    daTable.Rows.Add(dRow);
                }
                // The plain vertical range is shown only when neither velocity-specific vertical
                // range produced a row, and only when it is not null.
                var shouldShowVerticalRange = true;
                if (dOut.VerticalRangeAt0Dot3 > 0)
                {
                    shouldShowVerticalRange = false;
                    dRow = daTable.NewRow();
                    dRow[0] = _strVerticalRangeAtXmps.Replace("#x.x#", "0.3");
                    dRow[1] = dOut.VerticalRangeAt0Dot3.ToLengthInM();
                    daTable.Rows.Add(dRow);
                }
                if (dOut.VerticalRangeAt0Dot5 > 0)
                {
                    shouldShowVerticalRange = false;
                    dRow = daTable.NewRow();
                    dRow[0] = _strVerticalRangeAtXmps.Replace("#x.x#", "0.5");
                    dRow[1] = dOut.VerticalRangeAt0Dot5.ToLengthInM();
                    daTable.Rows.Add(dRow);
                }
                if (shouldShowVerticalRange)
                {
                    if (dOut.VerticalRange != null)
                    {
                        dRow = daTable.NewRow();
                        dRow[0] = _strVerticalRange;
                        dRow[1] = dOut.VerticalRange.ToLengthInM();
                        daTable.Rows.Add(dRow);
                    }
                }

                // "xxx" in the label becomes the horizontal range in metres; for example, 3.5
                // gives "3.5 m".
                if (dOut.DtAtHorizontalRange > -999d)
                {
                    dRow = daTable.NewRow();
                    dRow[0] = Translator.GetText("DTat").Replace("xxx", dOut.HorizontalRange.ToString("0.0 m"));
                    dRow[1] = dOut.DtAtHorizontalRange.ToString("0.0 K");
                    daTable.Rows.Add(dRow);
                }
                if (dOut.MaxTerminalVelocity > 0)
                {
                    dRow = daTable.NewRow();
                    dRow[0] = Translator.GetText("MaxVelocityAt").Replace("xxx", dOut.HorizontalRange.ToString("0.0 m"));
                    dRow[1] = dOut.MaxTerminalVelocity.ToMpS();
                    daTable.Rows.Add(dRow);
                }
                // Every diffuser that supports the ceiling effect gets this row, whether the
                // result's flag is true or false.
                if (_diffuser.Properties.UseCeilingEffect)
                {
                    dRow = daTable.NewRow();
                    dRow[0] = Translator.GetText("WithCeilingEffect");
                    dRow[1] = dOut.WithCeilingEffect.ToStringTranslated();
                    daTable.Rows.Add(dRow);
                }
            }
            if (_diffuser.Properties.UseBladeEffect())
            {
                dRow = daTable.NewRow();
                dRow[0] = Translator.GetText("BladesAngle");
                dRow[1] = dOut.BladesAngle;
                daTable.Rows.Add(dRow);
            }
            if (_diffuser.Properties.UseDamperEffect())
            {
                dRow = daTable.NewRow();
                dRow[0] = Translator.GetText("DamperOpening");
                dRow[1] = dOut.DamperOpening;
                daTable.Rows.Add(dRow);
            }
            dRow = daTable.NewRow();
            dRow[0] = Translator.GetText("Dimensions");
            dRow[1] = dOut.DimensionsLegend;
            daTable.Rows.Add(dRow);

            // The price row appears only for a positive price, with two decimals.
            if (dOut.Price > 0)
            {
                dRow = daTable.NewRow();
                dRow[0] = Translator.GetText("ReportListPrice");
                dRow[1] = dOut.Price.ToString("0.00 €");
                daTable.Rows.Add(dRow);
            }
            return daTable;
        }

        /// <summary>
        /// Builds the grid's data source. Id holds each result's Key so GetSelectedDataOut can find
        /// it, followed by the product code, the rounded airflow and an integer pressure drop. A
        /// null list yields the columns only.
        /// </summary>
        private DataTable CreateResultsDataTable(List<AirDiffuserDataOut> dOutList)
        {
            var daTable = new DataTable();
            daTable.Columns.Add("Id");
            daTable.Columns.Add("ProductCode");
            daTable.Columns.Add("Airflow").Caption = $"{_strAirflow} ({TextServices.M3Ph})";
            daTable.Columns.Add("Dp", typeof (int)).Caption = $@"{_strPressureDrop} (Pa)";

            if (dOutList == null)
            {
                return daTable;
            }
            // The first result alone decides whether a sound power column exists, and an empty
            // list gets none. For example, if the first result is at -999, no row gets the column.
            var hasSoundPower = dOutList.Count != 0 && Math.Abs(dOutList[0].SoundPower - -999d) > 0.1;
            if (hasSoundPower)
            {
                daTable.Columns.Add("Lw", typeof(string)).Caption = $@"{_strSoundPower} [dB(A)]";
            }
            foreach (var dOut in dOutList)
            {
                var dRow = daTable.NewRow();
                dRow["Id"] = dOut.Key;
                dRow["ProductCode"] = dOut.ProductCode;
                // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes
                // 4.
                dRow["Airflow"] = Math.Round(dOut.Airflow);
                dRow["Dp"] = Convert.ToInt32(Math.Round(dOut.PressureDrop));
                if (hasSoundPower)
                {
                    dRow["Lw"] = dOut.SoundPower.ToDbA(false);
                }
                daTable.Rows.Add(dRow);
            }
            return daTable;
        }

        /// <summary>
        /// A null or empty message hides the panel; anything else is shown beside the error icon.
        /// </summary>
        private void ShowErrorMessage(string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                _pnlMessage.Visible = false;
                return;
            }
            _lblMessage.Text = msg;
            _pnlMessage.Visible = true;
        }

        /// <summary>
        /// Fills a relation combo with "=" and "≤" and selects "=". Selection mode is then set to
        /// false, to match the "=" now selected.
        /// </summary>
        private void InitComboRelation(ComboBox cbo)
        {
            var items = new List<string>
                        {
                            "=",
                            "≤"
                        };
            GuiServices.FillComboBox(cbo, items, 0);
            _selectionModeActivated = false;
        }

        /// <summary>
        /// Only the first supported size decides the pattern. If it contains "x", the width-first
        /// form is used.
        /// </summary>
        private string GetCommercialSizeForSlotsDiffusers()
        {
            // Slot diffusers have no size combo of their own, so the commercial size is built from
            // the current combo texts, in the table's own form. For example, width "600" and slots
            // "2" give "600x2V" or "2/600". The combos must already hold the new values when this
            // is called.
            return _diffuser.GetSupportedCommercialSizes()[0].Contains("x")
                ? $"{_cboWidth.Text}x{_cboHeightOrSlots.Text}V"
                : $"{_cboHeightOrSlots.Text}/{_cboWidth.Text}";
        }

        /// <summary>
        /// Disposes the designer components when disposing, then lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The left panel holds the input panels docked to the top, from the model
        /// at the top to DT at the bottom. The product code and message panels sit above the fill
        /// area. That area holds the results grid above a split container, with performances on the
        /// left and the dimensions, specification and accessories tabs on the right.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(AirDiffuserConfigControl));
            _pnlLeft = new Panel();
            _pnlDt = new Panel();
            _lblDtRange = new Label();
            _txtDt = new TextBox();
            _lblDt = new Label();
            _pnlHorizontalRange = new Panel();
            _lblHorizontalRangeRange = new Label();
            _txtHorizontalRange = new TextBox();
            _lblHorizontalRange = new Label();
            _pnlCeilingEffect = new Panel();
            _chkCeilingEffect = new CheckBox();
            _pnlPlenumCorrection = new Panel();
            _cboPlenumCorrection = new ComboBox();
            _lblPlenumCorrection = new Label();
            _pnlAirStreamOutlet = new Panel();
            _cboAirStreamOutlet = new ComboBox();
            _lblAirStreamOutlet = new Label();
            _pnlDamperEffect = new Panel();
            _cboDamperOption = new ComboBox();
            _lbllDamperEffect = new Label();
            _pnlBladeEffect = new Panel();
            _btnBladesAngleHelp = new Button();
            _cboBladeOption = new ComboBox();
            _lblBladesAngle = new Label();
            _pnlDiffuserFunction = new Panel();
            _cboDiffuserFunction = new ComboBox();
            _lblDiffuserFunction = new Label();
            _pnlAirflowPressureDrop = new Panel();
            _lblAirflowPressurDropRange = new Label();
            _txtAirflowPressureDrop = new TextBox();
            _cboAirflowPressureDrop = new ComboBox();
            _pnlCommercialSize = new Panel();
            _cboSizeRelation = new ComboBox();
            _cboSize = new ComboBox();
            _lblSize = new Label();
            _pnlDimensions = new Panel();
            _cboHeightOrSlotsRelation = new ComboBox();
            _cboWidthRelation = new ComboBox();
            _cboHeightOrSlots = new ComboBox();
            _lblHeightOrSlots = new Label();
            _cboWidth = new ComboBox();
            _lblWidth = new Label();
            _pnlModel = new Panel();
            numericUpDown1 = new NumericUpDown();
            _lblDiscount = new Label();
            _cboModel = new ComboBox();
            _lblModel = new Label();
            _pnlTop = new Panel();
            _lblProductCode = new Label();
            _pnlMessage = new Panel();
            _lblMessage = new Label();
            _pbMsgIcon = new PictureBox();
            _pnlFill = new Panel();
            _pnlFillTop = new Panel();
            _splitContainer = new SplitContainer();
            _torrelioTabControlLeft = new TorrelioTabControl();
            _tpPerformances = new TabPage();
            _torrelioPerformanceTable = new TorrelioTable();
            _torrelioTabControlRight = new TorrelioTabControl();
            _tpDimensions = new TabPage();
            _pbDimensions = new PictureBox();
            _tpPhoto = new TabPage();
            _pbPhoto = new PictureBox();
            _txtSpecificationText = new TextBox();
            _tpConfigOptions = new TabPage();
            _optionsControl = new AirDiffuserOptionsControl();
            _torrelioGrid = new TorrelioGrid();
            _pnlLeft.SuspendLayout();
            _pnlDt.SuspendLayout();
            _pnlHorizontalRange.SuspendLayout();
            _pnlCeilingEffect.SuspendLayout();
            _pnlPlenumCorrection.SuspendLayout();
            _pnlAirStreamOutlet.SuspendLayout();
            _pnlDamperEffect.SuspendLayout();
            _pnlBladeEffect.SuspendLayout();
            _pnlDiffuserFunction.SuspendLayout();
            _pnlAirflowPressureDrop.SuspendLayout();
            _pnlCommercialSize.SuspendLayout();
            _pnlDimensions.SuspendLayout();
            _pnlModel.SuspendLayout();
            ((ISupportInitialize)numericUpDown1).BeginInit();
            _pnlTop.SuspendLayout();
            _pnlMessage.SuspendLayout();
            ((ISupportInitialize)_pbMsgIcon).BeginInit();
            _pnlFill.SuspendLayout();
            _pnlFillTop.SuspendLayout();
            ((ISupportInitialize)_splitContainer).BeginInit();
            _splitContainer.Panel1.SuspendLayout();
            _splitContainer.Panel2.SuspendLayout();
            _splitContainer.SuspendLayout();
            _torrelioTabControlLeft.SuspendLayout();
            _tpPerformances.SuspendLayout();
            _torrelioTabControlRight.SuspendLayout();
            _tpDimensions.SuspendLayout();
            ((ISupportInitialize)_pbDimensions).BeginInit();
            _tpPhoto.SuspendLayout();
            ((ISupportInitialize)_pbPhoto).BeginInit();
            _tpConfigOptions.SuspendLayout();
            SuspendLayout();
            // 
            // _pnlLeft
            // 
            _pnlLeft.AutoScroll = true;
            _pnlLeft.Controls.Add(_pnlDt);
            _pnlLeft.Controls.Add(_pnlHorizontalRange);
            _pnlLeft.Controls.Add(_pnlCeilingEffect);
            _pnlLeft.Controls.Add(_pnlPlenumCorrection);
            _pnlLeft.Controls.Add(_pnlAirStreamOutlet);
            _pnlLeft.Controls.Add(_pnlDamperEffect);
            _pnlLeft.Controls.Add(_pnlBladeEffect);
            _pnlLeft.Controls.Add(_pnlDiffuserFunction);
            _pnlLeft.Controls.Add(_pnlAirflowPressureDrop);
            _pnlLeft.Controls.Add(_pnlCommercialSize);
            _pnlLeft.Controls.Add(_pnlDimensions);
            _pnlLeft.Controls.Add(_pnlModel);
            _pnlLeft.Dock = DockStyle.Left;
            _pnlLeft.Location = new Point(0, 0);
            _pnlLeft.Name = "_pnlLeft";
            _pnlLeft.Size = new Size(200, 495);
            _pnlLeft.TabIndex = 0;
            // 
            // _pnlDt
            // 
            _pnlDt.Controls.Add(_lblDtRange);
            _pnlDt.Controls.Add(_txtDt);
            _pnlDt.Controls.Add(_lblDt);
            _pnlDt.Dock = DockStyle.Top;
            _pnlDt.Location = new Point(0, 446);
            _pnlDt.Name = "_pnlDt";
            _pnlDt.Size = new Size(200, 42);
            _pnlDt.TabIndex = 7;
            // 
            // _lblDtRange
            // 
            _lblDtRange.AutoSize = true;
            _lblDtRange.Location = new Point(103, 25);
            _lblDtRange.Name = "_lblDtRange";
            _lblDtRange.Size = new Size(66, 13);
            _lblDtRange.TabIndex = 5;
            _lblDtRange.Text = "_lblDtRange";
            // 
            // _txtDt
            // 
            _txtDt.Location = new Point(6, 22);
            _txtDt.Name = "_txtDt";
            _txtDt.Size = new Size(91, 20);
            _txtDt.TabIndex = 4;
            // 
            // _lblDt
            // 
            _lblDt.AutoSize = true;
            _lblDt.Location = new Point(3, 6);
            _lblDt.Name = "_lblDt";
            _lblDt.Size = new Size(34, 13);
            _lblDt.TabIndex = 0;
            _lblDt.Text = "_lblDt";
            // 
            // _pnlHorizontalRange
            // 
            _pnlHorizontalRange.Controls.Add(_lblHorizontalRangeRange);
            _pnlHorizontalRange.Controls.Add(_txtHorizontalRange);
            _pnlHorizontalRange.Controls.Add(_lblHorizontalRange);
            _pnlHorizontalRange.Dock = DockStyle.Top;
            _pnlHorizontalRange.Location = new Point(0, 404);
            _pnlHorizontalRange.Name = "_pnlHorizontalRange";
            _pnlHorizontalRange.Size = new Size(200, 42);
            _pnlHorizontalRange.TabIndex = 6;
            // 
            // _lblHorizontalRangeRange
            // 
            _lblHorizontalRangeRange.AutoSize = true;
            _lblHorizontalRangeRange.Location = new Point(103, 25);
            _lblHorizontalRangeRange.Name = "_lblHorizontalRangeRange";
            _lblHorizontalRangeRange.Size = new Size(134, 13);
            _lblHorizontalRangeRange.TabIndex = 5;
            _lblHorizontalRangeRange.Text = "_lblHorizontalRangeRange";
            // 
            // _txtHorizontalRange
            // 
            _txtHorizontalRange.Location = new Point(6, 22);
            _txtHorizontalRange.Name = "_txtHorizontalRange";
            _txtHorizontalRange.Size = new Size(91, 20);
            _txtHorizontalRange.TabIndex = 4;
            // 
            // _lblHorizontalRange
            // 
            _lblHorizontalRange.AutoSize = true;
            _lblHorizontalRange.Location = new Point(3, 6);
            _lblHorizontalRange.Name = "_lblHorizontalRange";
            _lblHorizontalRange.Size = new Size(102, 13);
            _lblHorizontalRange.TabIndex = 0;
            _lblHorizontalRange.Text = "_lblHorizontalRange";
            // 
            // _pnlCeilingEffect
            // 
            _pnlCeilingEffect.Controls.Add(_chkCeilingEffect);
            _pnlCeilingEffect.Dock = DockStyle.Top;
            _pnlCeilingEffect.Location = new Point(0, 384);
            _pnlCeilingEffect.Name = "_pnlCeilingEffect";
            _pnlCeilingEffect.Size = new Size(200, 20);
            _pnlCeilingEffect.TabIndex = 5;
            // 
            // _chkCeilingEffect
            // 
            _chkCeilingEffect.AutoSize = true;
            _chkCeilingEffect.Location = new Point(6, 3);
            _chkCeilingEffect.Name = "_chkCeilingEffect";
            _chkCeilingEffect.Size = new Size(109, 17);
            _chkCeilingEffect.TabIndex = 0;
            _chkCeilingEffect.Text = "_chkCeilingEffect";
            _chkCeilingEffect.UseVisualStyleBackColor = true;
            // 
            // _pnlPlenumCorrection
            // 
            _pnlPlenumCorrection.Controls.Add(_cboPlenumCorrection);
            _pnlPlenumCorrection.Controls.Add(_lblPlenumCorrection);
            _pnlPlenumCorrection.Dock = DockStyle.Top;
            _pnlPlenumCorrection.Location = new Point(0, 342);
            _pnlPlenumCorrection.Name = "_pnlPlenumCorrection";
            _pnlPlenumCorrection.Size = new Size(200, 42);
            _pnlPlenumCorrection.TabIndex = 11;
            // 
            // _cboPlenumCorrection
            // 
            _cboPlenumCorrection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboPlenumCorrection.FormattingEnabled = true;
            _cboPlenumCorrection.Location = new Point(6, 22);
            _cboPlenumCorrection.Name = "_cboPlenumCorrection";
            _cboPlenumCorrection.Size = new Size(188, 21);
            _cboPlenumCorrection.TabIndex = 1;
            // 
            // _lblPlenumCorrection
            // 
            _lblPlenumCorrection.AutoSize = true;
            _lblPlenumCorrection.Location = new Point(3, 6);
            _lblPlenumCorrection.Name = "_lblPlenumCorrection";
            _lblPlenumCorrection.Size = new Size(106, 13);
            _lblPlenumCorrection.TabIndex = 0;
            _lblPlenumCorrection.Text = "_lblPlenumCorrection";
            // 
            // _pnlAirStreamOutlet
            // 
            _pnlAirStreamOutlet.Controls.Add(_cboAirStreamOutlet);
            _pnlAirStreamOutlet.Controls.Add(_lblAirStreamOutlet);
            _pnlAirStreamOutlet.Dock = DockStyle.Top;
            _pnlAirStreamOutlet.Location = new Point(0, 300);
            _pnlAirStreamOutlet.Name = "_pnlAirStreamOutlet";
            _pnlAirStreamOutlet.Size = new Size(200, 42);
            _pnlAirStreamOutlet.TabIndex = 10;
            // 
            // _cboAirStreamOutlet
            // 
            _cboAirStreamOutlet.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboAirStreamOutlet.FormattingEnabled = true;
            _cboAirStreamOutlet.Location = new Point(6, 22);
            _cboAirStreamOutlet.Name = "_cboAirStreamOutlet";
            _cboAirStreamOutlet.Size = new Size(188, 21);
            _cboAirStreamOutlet.TabIndex = 1;
            // 
            // _lblAirStreamOutlet
            // 
            _lblAirStreamOutlet.AutoSize = true;
            _lblAirStreamOutlet.Location = new Point(3, 6);
            _lblAirStreamOutlet.Name = "_lblAirStreamOutlet";
            _lblAirStreamOutlet.Size = new Size(110, 13);
            _lblAirStreamOutlet.TabIndex = 0;
            _lblAirStreamOutlet.Text = "_lblAirStreamDirection";
            // 
            // _pnlDamperEffect
            // 
            _pnlDamperEffect.Controls.Add(_cboDamperOption);
            _pnlDamperEffect.Controls.Add(_lbllDamperEffect);
            _pnlDamperEffect.Dock = DockStyle.Top;
            _pnlDamperEffect.Location = new Point(0, 258);
            _pnlDamperEffect.Name = "_pnlDamperEffect";
            _pnlDamperEffect.Size = new Size(200, 42);
            _pnlDamperEffect.TabIndex = 9;
            // 
            // _cboDamperOption
            // 
            _cboDamperOption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboDamperOption.FormattingEnabled = true;
            _cboDamperOption.Location = new Point(6, 22);
            _cboDamperOption.Name = "_cboDamperOption";
            _cboDamperOption.Size = new Size(188, 21);
            _cboDamperOption.TabIndex = 1;
            // 
            // _lbllDamperEffect
            // 
            _lbllDamperEffect.AutoSize = true;
            _lbllDamperEffect.Location = new Point(3, 6);
            _lbllDamperEffect.Name = "_lbllDamperEffect";
            _lbllDamperEffect.Size = new Size(90, 13);
            _lbllDamperEffect.TabIndex = 0;
            _lbllDamperEffect.Text = "_lbllDamperEffect";
            // 
            // _pnlBladeEffect
            // 
            _pnlBladeEffect.Controls.Add(_btnBladesAngleHelp);
            _pnlBladeEffect.Controls.Add(_cboBladeOption);
            _pnlBladeEffect.Controls.Add(_lblBladesAngle);
            _pnlBladeEffect.Dock = DockStyle.Top;
            _pnlBladeEffect.Location = new Point(0, 216);
            _pnlBladeEffect.Name = "_pnlBladeEffect";
            _pnlBladeEffect.Size = new Size(200, 42);
            _pnlBladeEffect.TabIndex = 8;
            // 
            // _btnBladesAngleHelp
            // 
            _btnBladesAngleHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _btnBladesAngleHelp.Image = (Image)resources.GetObject("_btnBladesAngleHelp.Image");
            _btnBladesAngleHelp.Location = new Point(154, 0);
            _btnBladesAngleHelp.Name = "_btnBladesAngleHelp";
            _btnBladesAngleHelp.Size = new Size(33, 20);
            _btnBladesAngleHelp.TabIndex = 2;
            _btnBladesAngleHelp.UseVisualStyleBackColor = true;
            // 
            // _cboBladeOption
            // 
            _cboBladeOption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboBladeOption.FormattingEnabled = true;
            _cboBladeOption.Location = new Point(6, 22);
            _cboBladeOption.Name = "_cboBladeOption";
            _cboBladeOption.Size = new Size(188, 21);
            _cboBladeOption.TabIndex = 1;
            // 
            // _lblBladesAngle
            // 
            _lblBladesAngle.AutoSize = true;
            _lblBladesAngle.Location = new Point(3, 6);
            _lblBladesAngle.Name = "_lblBladesAngle";
            _lblBladesAngle.Size = new Size(82, 13);
            _lblBladesAngle.TabIndex = 0;
            _lblBladesAngle.Text = "_lblBladesAngle";
            // 
            // _pnlDiffuserFunction
            // 
            _pnlDiffuserFunction.Controls.Add(_cboDiffuserFunction);
            _pnlDiffuserFunction.Controls.Add(_lblDiffuserFunction);
            _pnlDiffuserFunction.Dock = DockStyle.Top;
            _pnlDiffuserFunction.Location = new Point(0, 174);
            _pnlDiffuserFunction.Name = "_pnlDiffuserFunction";
            _pnlDiffuserFunction.Size = new Size(200, 42);
            _pnlDiffuserFunction.TabIndex = 12;
            // 
            // _cboDiffuserFunction
            // 
            _cboDiffuserFunction.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboDiffuserFunction.FormattingEnabled = true;
            _cboDiffuserFunction.Location = new Point(6, 22);
            _cboDiffuserFunction.Name = "_cboDiffuserFunction";
            _cboDiffuserFunction.Size = new Size(188, 21);
            _cboDiffuserFunction.TabIndex = 1;
            // 
            // _lblDiffuserFunction
            // 
            _lblDiffuserFunction.AutoSize = true;
            _lblDiffuserFunction.Location = new Point(3, 6);
            _lblDiffuserFunction.Name = "_lblDiffuserFunction";
            _lblDiffuserFunction.Size = new Size(100, 13);
            _lblDiffuserFunction.TabIndex = 0;
            _lblDiffuserFunction.Text = "_lblDiffuserFunction";
            // 
            // _pnlAirflowPressureDrop
            // 
            _pnlAirflowPressureDrop.Controls.Add(_lblAirflowPressurDropRange);
            _pnlAirflowPressureDrop.Controls.Add(_txtAirflowPressureDrop);
            _pnlAirflowPressureDrop.Controls.Add(_cboAirflowPressureDrop);
            _pnlAirflowPressureDrop.Dock = DockStyle.Top;
            _pnlAirflowPressureDrop.Location = new Point(0, 126);
            _pnlAirflowPressureDrop.Name = "_pnlAirflowPressureDrop";
            _pnlAirflowPressureDrop.Size = new Size(200, 48);
            _pnlAirflowPressureDrop.TabIndex = 4;
            // 
            // _lblAirflowPressurDropRange
            // 
            _lblAirflowPressurDropRange.AutoSize = true;
            _lblAirflowPressurDropRange.Location = new Point(103, 30);
            _lblAirflowPressurDropRange.Name = "_lblAirflowPressurDropRange";
            _lblAirflowPressurDropRange.Size = new Size(144, 13);
            _lblAirflowPressurDropRange.TabIndex = 3;
            _lblAirflowPressurDropRange.Text = "_lblAirflowPressurDropRange";
            // 
            // _txtAirflowPressureDrop
            // 
            _txtAirflowPressureDrop.Location = new Point(6, 27);
            _txtAirflowPressureDrop.Name = "_txtAirflowPressureDrop";
            _txtAirflowPressureDrop.Size = new Size(91, 20);
            _txtAirflowPressureDrop.TabIndex = 2;
            // 
            // _cboAirflowPressureDrop
            // 
            _cboAirflowPressureDrop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboAirflowPressureDrop.FormattingEnabled = true;
            _cboAirflowPressureDrop.Location = new Point(6, 3);
            _cboAirflowPressureDrop.Name = "_cboAirflowPressureDrop";
            _cboAirflowPressureDrop.Size = new Size(188, 21);
            _cboAirflowPressureDrop.TabIndex = 1;
            // 
            // _pnlCommercialSize
            // 
            _pnlCommercialSize.Controls.Add(_cboSizeRelation);
            _pnlCommercialSize.Controls.Add(_cboSize);
            _pnlCommercialSize.Controls.Add(_lblSize);
            _pnlCommercialSize.Dock = DockStyle.Top;
            _pnlCommercialSize.Location = new Point(0, 84);
            _pnlCommercialSize.Name = "_pnlCommercialSize";
            _pnlCommercialSize.Size = new Size(200, 42);
            _pnlCommercialSize.TabIndex = 3;
            // 
            // _cboSizeRelation
            // 
            _cboSizeRelation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboSizeRelation.FormattingEnabled = true;
            _cboSizeRelation.Location = new Point(6, 22);
            _cboSizeRelation.Name = "_cboSizeRelation";
            _cboSizeRelation.Size = new Size(40, 21);
            _cboSizeRelation.TabIndex = 5;
            // 
            // _cboSize
            // 
            _cboSize.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboSize.FormattingEnabled = true;
            _cboSize.Location = new Point(50, 22);
            _cboSize.Name = "_cboSize";
            _cboSize.Size = new Size(144, 21);
            _cboSize.TabIndex = 1;
            // 
            // _lblSize
            // 
            _lblSize.AutoSize = true;
            _lblSize.Location = new Point(3, 6);
            _lblSize.Name = "_lblSize";
            _lblSize.Size = new Size(43, 13);
            _lblSize.TabIndex = 0;
            _lblSize.Text = "_lblSize";
            // 
            // _pnlDimensions
            // 
            _pnlDimensions.Controls.Add(_cboHeightOrSlotsRelation);
            _pnlDimensions.Controls.Add(_cboWidthRelation);
            _pnlDimensions.Controls.Add(_cboHeightOrSlots);
            _pnlDimensions.Controls.Add(_lblHeightOrSlots);
            _pnlDimensions.Controls.Add(_cboWidth);
            _pnlDimensions.Controls.Add(_lblWidth);
            _pnlDimensions.Dock = DockStyle.Top;
            _pnlDimensions.Location = new Point(0, 42);
            _pnlDimensions.Name = "_pnlDimensions";
            _pnlDimensions.Size = new Size(200, 42);
            _pnlDimensions.TabIndex = 2;
            // 
            // _cboHeightOrSlotsRelation
            // 
            _cboHeightOrSlotsRelation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboHeightOrSlotsRelation.FormattingEnabled = true;
            _cboHeightOrSlotsRelation.Location = new Point(103, 22);
            _cboHeightOrSlotsRelation.Name = "_cboHeightOrSlotsRelation";
            _cboHeightOrSlotsRelation.Size = new Size(40, 21);
            _cboHeightOrSlotsRelation.TabIndex = 5;
            // 
            // _cboWidthRelation
            // 
            _cboWidthRelation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboWidthRelation.FormattingEnabled = true;
            _cboWidthRelation.Location = new Point(6, 21);
            _cboWidthRelation.Name = "_cboWidthRelation";
            _cboWidthRelation.Size = new Size(40, 21);
            _cboWidthRelation.TabIndex = 4;
            // 
            // _cboHeightOrSlots
            // 
            _cboHeightOrSlots.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboHeightOrSlots.FormattingEnabled = true;
            _cboHeightOrSlots.Location = new Point(147, 22);
            _cboHeightOrSlots.Name = "_cboHeightOrSlots";
            _cboHeightOrSlots.Size = new Size(47, 21);
            _cboHeightOrSlots.TabIndex = 3;
            // 
            // _lblHeightOrSlots
            // 
            _lblHeightOrSlots.AutoSize = true;
            _lblHeightOrSlots.Location = new Point(100, 6);
            _lblHeightOrSlots.Name = "_lblHeightOrSlots";
            _lblHeightOrSlots.Size = new Size(88, 13);
            _lblHeightOrSlots.TabIndex = 2;
            _lblHeightOrSlots.Text = "_lblHeightOrSlots";
            // 
            // _cboWidth
            // 
            _cboWidth.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboWidth.FormattingEnabled = true;
            _cboWidth.Location = new Point(50, 22);
            _cboWidth.Name = "_cboWidth";
            _cboWidth.Size = new Size(47, 21);
            _cboWidth.TabIndex = 1;
            // 
            // _lblWidth
            // 
            _lblWidth.AutoSize = true;
            _lblWidth.Location = new Point(3, 6);
            _lblWidth.Name = "_lblWidth";
            _lblWidth.Size = new Size(51, 13);
            _lblWidth.TabIndex = 0;
            _lblWidth.Text = "_lblWidth";
            // 
            // _pnlModel
            // 
            _pnlModel.Controls.Add(numericUpDown1);
            _pnlModel.Controls.Add(_lblDiscount);
            _pnlModel.Controls.Add(_cboModel);
            _pnlModel.Controls.Add(_lblModel);
            _pnlModel.Dock = DockStyle.Top;
            _pnlModel.Location = new Point(0, 0);
            _pnlModel.Name = "_pnlModel";
            _pnlModel.Size = new Size(200, 42);
            _pnlModel.TabIndex = 1;
            // 
            // numericUpDown1
            // 
            numericUpDown1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            numericUpDown1.Location = new Point(147, 22);
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new Size(47, 20);
            numericUpDown1.TabIndex = 3;
            numericUpDown1.Visible = false;
            // 
            // _lblDiscount
            // 
            _lblDiscount.AutoSize = true;
            _lblDiscount.Location = new Point(144, 6);
            _lblDiscount.Name = "_lblDiscount";
            _lblDiscount.Size = new Size(65, 13);
            _lblDiscount.TabIndex = 2;
            _lblDiscount.Text = "_lblDiscount";
            _lblDiscount.Visible = false;
            // 
            // _cboModel
            // 
            _cboModel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _cboModel.FormattingEnabled = true;
            _cboModel.Location = new Point(6, 22);
            _cboModel.Name = "_cboModel";
            _cboModel.Size = new Size(188, 21);
            _cboModel.TabIndex = 1;
            // 
            // _lblModel
            // 
            _lblModel.AutoSize = true;
            _lblModel.Location = new Point(3, 6);
            _lblModel.Name = "_lblModel";
            _lblModel.Size = new Size(52, 13);
            _lblModel.TabIndex = 0;
            _lblModel.Text = "_lblModel";
            // 
            // _pnlTop
            // 
            _pnlTop.Controls.Add(_lblProductCode);
            _pnlTop.Dock = DockStyle.Top;
            _pnlTop.Location = new Point(200, 0);
            _pnlTop.Name = "_pnlTop";
            _pnlTop.Size = new Size(347, 43);
            _pnlTop.TabIndex = 1;
            // 
            // _lblProductCode
            // 
            _lblProductCode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _lblProductCode.Location = new Point(4, 0);
            _lblProductCode.Name = "_lblProductCode";
            _lblProductCode.Size = new Size(339, 40);
            _lblProductCode.TabIndex = 0;
            _lblProductCode.Text = "_lblProductCode";
            _lblProductCode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _pnlMessage
            // 
            _pnlMessage.Controls.Add(_lblMessage);
            _pnlMessage.Controls.Add(_pbMsgIcon);
            _pnlMessage.Dock = DockStyle.Top;
            _pnlMessage.Location = new Point(200, 43);
            _pnlMessage.Name = "_pnlMessage";
            _pnlMessage.Size = new Size(347, 54);
            _pnlMessage.TabIndex = 2;
            // 
            // _lblMessage
            // 
            _lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _lblMessage.AutoEllipsis = true;
            _lblMessage.Location = new Point(57, 3);
            _lblMessage.Name = "_lblMessage";
            _lblMessage.Size = new Size(286, 48);
            _lblMessage.TabIndex = 1;
            _lblMessage.Text = "_lblMessage";
            _lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _pbMsgIcon
            // 
            _pbMsgIcon.Location = new Point(3, 3);
            _pbMsgIcon.Name = "_pbMsgIcon";
            _pbMsgIcon.Size = new Size(48, 48);
            _pbMsgIcon.SizeMode = PictureBoxSizeMode.Zoom;
            _pbMsgIcon.TabIndex = 0;
            _pbMsgIcon.TabStop = false;
            // 
            // _pnlFill
            // 
            _pnlFill.Controls.Add(_pnlFillTop);
            _pnlFill.Controls.Add(_torrelioGrid);
            _pnlFill.Dock = DockStyle.Fill;
            _pnlFill.Location = new Point(200, 97);
            _pnlFill.Name = "_pnlFill";
            _pnlFill.Size = new Size(347, 398);
            _pnlFill.TabIndex = 3;
            // 
            // _pnlFillTop
            // 
            _pnlFillTop.Controls.Add(_splitContainer);
            _pnlFillTop.Dock = DockStyle.Fill;
            _pnlFillTop.Location = new Point(0, 156);
            _pnlFillTop.Name = "_pnlFillTop";
            _pnlFillTop.Size = new Size(347, 242);
            _pnlFillTop.TabIndex = 3;
            // 
            // _splitContainer
            // 
            _splitContainer.Dock = DockStyle.Fill;
            _splitContainer.Location = new Point(0, 0);
            _splitContainer.Name = "_splitContainer";
            _splitContainer.Panel1.Controls.Add(_torrelioTabControlLeft);
            _splitContainer.Panel2.Controls.Add(_torrelioTabControlRight);
            _splitContainer.Size = new Size(347, 242);
            _splitContainer.SplitterDistance = 177;
            _splitContainer.TabIndex = 0;
            // 
            // _torrelioTabControlLeft
            // 
            _torrelioTabControlLeft.Controls.Add(_tpPerformances);
            _torrelioTabControlLeft.Dock = DockStyle.Fill;
            _torrelioTabControlLeft.IndicatorHeight = 4;
            _torrelioTabControlLeft.Location = new Point(0, 0);
            _torrelioTabControlLeft.Name = "_torrelioTabControlLeft";
            _torrelioTabControlLeft.SelectedIndex = 0;
            _torrelioTabControlLeft.Size = new Size(177, 242);
            _torrelioTabControlLeft.TabIndex = 0;
            // 
            // _tpPerformances
            // 
            _tpPerformances.Controls.Add(_torrelioPerformanceTable);
            _tpPerformances.Location = new Point(4, 25);
            _tpPerformances.Name = "_tpPerformances";
            _tpPerformances.Padding = new Padding(3);
            _tpPerformances.Size = new Size(169, 213);
            _tpPerformances.TabIndex = 1;
            _tpPerformances.Text = "tabPage2";
            _tpPerformances.UseVisualStyleBackColor = true;
            // 
            // _torrelioPerformanceTable
            // 
            _torrelioPerformanceTable.Dock = DockStyle.Fill;
            _torrelioPerformanceTable.Location = new Point(3, 3);
            _torrelioPerformanceTable.Name = "_torrelioPerformanceTable";
            _torrelioPerformanceTable.Size = new Size(163, 207);
            _torrelioPerformanceTable.TabIndex = 0;
            // 
            // _torrelioTabControlRight
            // 
            _torrelioTabControlRight.Controls.Add(_tpDimensions);
            _torrelioTabControlRight.Controls.Add(_tpPhoto);
            _torrelioTabControlRight.Controls.Add(_tpConfigOptions);
            _torrelioTabControlRight.Dock = DockStyle.Fill;
            _torrelioTabControlRight.IndicatorHeight = 4;
            _torrelioTabControlRight.Location = new Point(0, 0);
            _torrelioTabControlRight.Name = "_torrelioTabControlRight";
            _torrelioTabControlRight.SelectedIndex = 0;
            _torrelioTabControlRight.Size = new Size(166, 242);
            _torrelioTabControlRight.TabIndex = 1;
            // 
            // _tpDimensions
            // 
            _tpDimensions.Controls.Add(_pbDimensions);
            _tpDimensions.Location = new Point(4, 25);
            _tpDimensions.Name = "_tpDimensions";
            _tpDimensions.Size = new Size(158, 213);
            _tpDimensions.TabIndex = 3;
            _tpDimensions.Text = "_tpDimensions";
            _tpDimensions.UseVisualStyleBackColor = true;
            // 
            // _pbDimensions
            // 
            _pbDimensions.Dock = DockStyle.Fill;
            _pbDimensions.Location = new Point(0, 0);
            _pbDimensions.Name = "_pbDimensions";
            _pbDimensions.Size = new Size(158, 213);
            _pbDimensions.SizeMode = PictureBoxSizeMode.Zoom;
            _pbDimensions.TabIndex = 1;
            _pbDimensions.TabStop = false;
            // 
            // _tpPhoto
            // 
            _tpPhoto.Controls.Add(_pbPhoto);
            _tpPhoto.Controls.Add(_txtSpecificationText);
            _tpPhoto.Location = new Point(4, 25);
            _tpPhoto.Name = "_tpPhoto";
            _tpPhoto.Size = new Size(158, 213);
            _tpPhoto.TabIndex = 2;
            _tpPhoto.Text = "_tpPhoto";
            _tpPhoto.UseVisualStyleBackColor = true;
            // 
            // _pbPhoto
            // 
            _pbPhoto.Dock = DockStyle.Fill;
            _pbPhoto.Location = new Point(0, 100);
            _pbPhoto.Name = "_pbPhoto";
            _pbPhoto.Size = new Size(158, 113);
            _pbPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            _pbPhoto.TabIndex = 0;
            _pbPhoto.TabStop = false;
            // 
            // _txtSpecificationText
            // 
            _txtSpecificationText.Dock = DockStyle.Top;
            _txtSpecificationText.Location = new Point(0, 0);
            _txtSpecificationText.Multiline = true;
            _txtSpecificationText.Name = "_txtSpecificationText";
            _txtSpecificationText.ReadOnly = true;
            _txtSpecificationText.Size = new Size(158, 100);
            _txtSpecificationText.TabIndex = 1;
            // 
            // _tpConfigOptions
            // 
            _tpConfigOptions.Controls.Add(_optionsControl);
            _tpConfigOptions.Location = new Point(4, 25);
            _tpConfigOptions.Name = "_tpConfigOptions";
            _tpConfigOptions.Padding = new Padding(3);
            _tpConfigOptions.Size = new Size(158, 213);
            _tpConfigOptions.TabIndex = 1;
            _tpConfigOptions.Text = "_tpConfigOptions";
            _tpConfigOptions.UseVisualStyleBackColor = true;
            // 
            // _optionsControl
            // 
            _optionsControl.AutoScroll = true;
            _optionsControl.Dock = DockStyle.Fill;
            _optionsControl.Location = new Point(3, 3);
            _optionsControl.Name = "_optionsControl";
            _optionsControl.Size = new Size(152, 207);
            _optionsControl.TabIndex = 0;
            // 
            // _torrelioGrid
            // 
            _torrelioGrid.Dock = DockStyle.Top;
            _torrelioGrid.Location = new Point(0, 0);
            _torrelioGrid.Name = "_torrelioGrid";
            _torrelioGrid.Size = new Size(347, 156);
            _torrelioGrid.TabIndex = 4;
            // 
            // AirDiffuserConfigControl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            Controls.Add(_pnlFill);
            Controls.Add(_pnlMessage);
            Controls.Add(_pnlTop);
            Controls.Add(_pnlLeft);
            Name = "AirDiffuserConfigControl";
            Size = new Size(547, 495);
            _pnlLeft.ResumeLayout(false);
            _pnlDt.ResumeLayout(false);
            _pnlDt.PerformLayout();
            _pnlHorizontalRange.ResumeLayout(false);
            _pnlHorizontalRange.PerformLayout();
            _pnlCeilingEffect.ResumeLayout(false);
            _pnlCeilingEffect.PerformLayout();
            _pnlPlenumCorrection.ResumeLayout(false);
            _pnlPlenumCorrection.PerformLayout();
            _pnlAirStreamOutlet.ResumeLayout(false);
            _pnlAirStreamOutlet.PerformLayout();
            _pnlDamperEffect.ResumeLayout(false);
            _pnlDamperEffect.PerformLayout();
            _pnlBladeEffect.ResumeLayout(false);
            _pnlBladeEffect.PerformLayout();
            _pnlDiffuserFunction.ResumeLayout(false);
            _pnlDiffuserFunction.PerformLayout();
            _pnlAirflowPressureDrop.ResumeLayout(false);
            _pnlAirflowPressureDrop.PerformLayout();
            _pnlCommercialSize.ResumeLayout(false);
            _pnlCommercialSize.PerformLayout();
            _pnlDimensions.ResumeLayout(false);
            _pnlDimensions.PerformLayout();
            _pnlModel.ResumeLayout(false);
            _pnlModel.PerformLayout();
            ((ISupportInitialize)numericUpDown1).EndInit();
            _pnlTop.ResumeLayout(false);
            _pnlMessage.ResumeLayout(false);
            ((ISupportInitialize)_pbMsgIcon).EndInit();
            _pnlFill.ResumeLayout(false);
            _pnlFillTop.ResumeLayout(false);
            _splitContainer.Panel1.ResumeLayout(false);
            _splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)_splitContainer).EndInit();
            _splitContainer.ResumeLayout(false);
            _torrelioTabControlLeft.ResumeLayout(false);
            _tpPerformances.ResumeLayout(false);
            _torrelioTabControlRight.ResumeLayout(false);
            _tpDimensions.ResumeLayout(false);
            ((ISupportInitialize)_pbDimensions).EndInit();
            _tpPhoto.ResumeLayout(false);
            _tpPhoto.PerformLayout();
            ((ISupportInitialize)_pbPhoto).EndInit();
            _tpConfigOptions.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
