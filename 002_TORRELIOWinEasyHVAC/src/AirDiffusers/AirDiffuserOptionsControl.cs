/*
 * Connects one air diffuser's input data to six drop-down lists and six check boxes. LoadTexts
 * sets the captions and builds one dictionary per option enum, mapping each value to its
 * translated text. Init then stores the diffuser and parent control, fills each list with the
 * texts of the values the diffuser supports, and hides any panel with fewer than two choices. It
 * also sets the check boxes and only then attaches the handlers, all between SuspendEvents and
 * ResumeEvents. Each handler maps the shown text back to an enum value, writes it into DataIn and
 * calls NotifyChange. LoadTexts must run before Init, because Init indexes the dictionaries and
 * they are null until LoadTexts assigns them.
 */
using System.Windows.Forms;
using TORRELIO.EasyAirDiffusers;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.Services;
using System.Collections.Generic;
using System;
using System.Linq;

namespace TORRELIO.WinEasyHVAC.AirDiffusers
{
    /// <summary>
    /// Provides UI elements for configuration of AirDiffuserBase
    /// </summary>
    public partial class AirDiffuserOptionsControl : TorrelioControlBase
    {
        #region Fields

        /// <summary>
        /// Diffuser being edited. The Init methods read its DataIn and supported-value lists, and
        /// the handlers write back into DataIn. It is null until Init(airDiffuser, parentControl)
        /// runs.
        /// </summary>
        private AirDiffuserBase _airDiffuser;
        /// <summary>
        /// Control that NotifyChange asks to resize and refresh after every edit.
        /// </summary>
        private AirDiffuserConfigControl _parentControl;

        // Translated texts per option value

        Dictionary<DamperType, string> _damperTypeTexts;
        /// <summary>
        /// These dictionaries are read both ways. The Init methods look up text by enum value, and
        /// the handlers recover the enum value from the text currently shown.
        /// </summary>
        Dictionary<DamperControlType, string> _damperControlTypeTexts;
        Dictionary<MountingType, string> _mountingTypeTexts;
        Dictionary<FixingType, string> _fixingTypeTexts;
        Dictionary<PlenumType, string> _plenumTypeTexts;
        Dictionary<FinishType, string> _finishTypeTexts;


        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the designer controls; no data is shown and no handlers are attached until
        /// Init is called.
        /// </summary>
        public AirDiffuserOptionsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the six captions with a trailing colon and the six check box texts, then builds new
        /// text dictionaries. Lists that are already filled keep their old texts until Init fills
        /// them again.
        /// </summary>
        public override void LoadTexts()
        {
            _lblDamperType.Text = Translator.GetTextEndedWith("Damper", ":");
            _lblFixingType.Text = Translator.GetTextEndedWith("Fixing", ":");
            _lblMountingType.Text = Translator.GetTextEndedWith("MountingAccessory", ":");
            _lblPlenumType.Text = Translator.GetTextEndedWith("Plenum", ":");
            _lblDamperControlType.Text = Translator.GetTextEndedWith("TipoMando", ":");
            _lblFinishType.Text = Translator.GetTextEndedWith("Finish", ":");

            _chkThermoacusticInsulation.Text = Translator.GetText("ThermoacusticInsulation");
            _chkPairOfTerminalExtremities.Text = Translator.GetText("PairOfTerminalPieces");
            _chkAccess.Text = Translator.GetText("AccessHatch");
            _chkMetallicScreenAgainstInsects.Text = Translator.GetText("MetallicScreenAgainstInsects");
            _chkFilterHousing.Text = Translator.GetText("FilterHousing");
            _chkFilter.Text = Translator.GetText("Filtro");

            // Each enum value a diffuser reports as supported needs an entry here. A supported
            // value without one makes InitDamperType throw KeyNotFoundException.
            _damperTypeTexts = new Dictionary<DamperType, string>() 
                {
                    { DamperType.None, Translator.GetText("DamperType.None") },
                    { DamperType.Manual, Translator.GetText("DamperType.Manual") },
                    { DamperType.Motorized, Translator.GetText("DamperType.Motorized") },
                    { DamperType.SlidingExhaust, Translator.GetText("DamperType.SlidingExhaust") },
                    { DamperType.SlidingSupply, Translator.GetText("DamperType.SlidingSupply") },
                    { DamperType.CircularButterfly, Translator.GetText("DamperType.CircularButterfly") },
                    { DamperType.SquareButterfly, Translator.GetText("DamperType.SquareButterfly") },
                    { DamperType.Sliding, Translator.GetText("DamperType.Sliding") },
                    { DamperType.CircularW, Translator.GetText("DamperType.CircularW") },
                    { DamperType.Nozzle, Translator.GetText("DamperType.Nozzle") }
                };

            // The None entries of this dictionary and the next three all use the shared "No" text.
            // Lookups by text only search within one dictionary, so they never collide across
            // types.
            _damperControlTypeTexts = new Dictionary<DamperControlType, string>() 
                {
                    { DamperControlType.None, Translator.GetText("No") },
                    { DamperControlType.ManualControl, Translator.GetText("DamperControlType.ManualControl") },
                    { DamperControlType.ToMotorize, Translator.GetText("DamperControlType.ToMotorize") },
                    { DamperControlType.Motorized, Translator.GetText("DamperControlType.Motorized") }
                };

            _mountingTypeTexts = new Dictionary<MountingType, string>() 
                {
                    { MountingType.None, Translator.GetText("No") },
                    { MountingType.Frame, Translator.GetText("MountingType.Frame") },
                    { MountingType.Bridge, Translator.GetText("MountingType.Bridge") },
                    { MountingType.BridgeWithoutPlenum, Translator.GetText("MountingType.BridgeWithoutPlenum") },
                    { MountingType.BridgeButterflyDamper, Translator.GetText("MountingType.BridgeButterflyDamper") },
                    { MountingType.FrameWithFilter, Translator.GetText("MountingType.FrameWithFilter") }
                };

            _fixingTypeTexts = new Dictionary<FixingType, string>() 
                {
                    { FixingType.None, Translator.GetText("No") },
                    { FixingType.Concealed, Translator.GetText("FixingType.Concealed") },
                    { FixingType.Visible, Translator.GetText("FixingType.Visible") }
                };

            _plenumTypeTexts = new Dictionary<PlenumType, string>() 
                {
                    { PlenumType.None, Translator.GetText("No") },
                    { PlenumType.HorizontalCircularNeck, Translator.GetText("PlenumType.HorizontalCircularNeck") },
                    { PlenumType.VerticalCircularNeck, Translator.GetText("PlenumType.VerticalCircularNeck") },
                    { PlenumType.HorizontalRegulation, Translator.GetText("PlenumType.HorizontalRegulation") },
                    { PlenumType.VerticalRegulation, Translator.GetText("PlenumType.VerticalRegulation") },
                    { PlenumType.HorizontalWithoutRegulation, Translator.GetText("PlenumType.HorizontalWithoutRegulation") },
                    { PlenumType.VerticalWithoutRegulation, Translator.GetText("PlenumType.VerticalWithoutRegulation") }
                };

            // FinishType has no None entry; Standard is its plainest choice.
            _finishTypeTexts = new Dictionary<FinishType, string>() 
                {
                    { FinishType.Standard, Translator.GetText("Standard") },
                    { FinishType.GalvanizedSteel, Translator.GetText("FinishType.GalvanizedSteel") },
                    { FinishType.LacquedRal7001, Translator.GetText("FinishType.LacquedRal7001") }
                };
        }

        /// <summary>
        /// Styles only the six list captions; the check boxes keep their designer appearance.
        /// </summary>
        public override void ApplyTheme()
        {
            Program.AppTheme.ApplyStyleToStandardLabel(_lblDamperType);
            Program.AppTheme.ApplyStyleToStandardLabel(_lblDamperControlType);
            Program.AppTheme.ApplyStyleToStandardLabel(_lblMountingType);
            Program.AppTheme.ApplyStyleToStandardLabel(_lblFixingType);
            Program.AppTheme.ApplyStyleToStandardLabel(_lblPlenumType);
            Program.AppTheme.ApplyStyleToStandardLabel(_lblFinishType);
        }

        /// <summary>
        /// All six check boxes share one handler, because that handler rewrites every extra option
        /// at once. Handlers are attached only after the controls hold their initial values, so
        /// filling the lists does not reach them.
        /// </summary>
        private void AddEventHandlers()
        {
            _cboDamperType.SelectedIndexChanged += _cboDamperType_SelectedIndexChanged;
            _cboDamperControlType.SelectedIndexChanged += _cboDamperControlType_SelectedIndexChanged;
            _cboMountingType.SelectedIndexChanged += _cboMountingType_SelectedIndexChanged;
            _cboFixingType.SelectedIndexChanged += _cboFixingType_SelectedIndexChanged;
            _cboPlenumType.SelectedIndexChanged += _cboPlenumType_SelectedIndexChanged;
            _cboFinishType.SelectedIndexChanged += _cboFinishType_SelectedIndexChanged;

            _chkAccess.CheckedChanged += _chkOtherOptions_CheckedChanged;
            _chkPairOfTerminalExtremities.CheckedChanged += _chkOtherOptions_CheckedChanged;
            _chkThermoacusticInsulation.CheckedChanged += _chkOtherOptions_CheckedChanged;
            _chkFilterHousing.CheckedChanged += _chkOtherOptions_CheckedChanged;
            _chkMetallicScreenAgainstInsects.CheckedChanged += _chkOtherOptions_CheckedChanged;
            _chkFilter.CheckedChanged += _chkOtherOptions_CheckedChanged;
        }

        /// <summary>
        /// Stores the damper type chosen in the list into the diffuser and notifies the parent.
        /// </summary>
        private void _cboDamperType_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Every handler returns early when CaptureEvents() is false, in step with the
            // SuspendEvents/ResumeEvents bracket that Init and NotifyChange place around their
            // changes.
            if (!CaptureEvents())
            {
                return;
            }

            // Maps the shown text back to its key. First walks the entries in insertion order and
            // returns the first text that contains the list text. For example, if the list shows
            // the Motorized text, the entries before it are checked first. An empty list text
            // matches the first entry, DamperType.None, because every string contains "". A text
            // matching no entry makes First throw InvalidOperationException.
            DamperType selectedValue = _damperTypeTexts.First(x => x.Value.Contains(_cboDamperType.Text)).Key;
            _airDiffuser.DataIn.DamperType = selectedValue;

            NotifyChange();
        }

        private void _cboDamperControlType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (!CaptureEvents())
            {
                return;
            }

            // Same reverse lookup; for example the "No" text resolves to DamperControlType.None,
            // the first entry.
            DamperControlType selectedValue = _damperControlTypeTexts.First(x => x.Value.Contains(_cboDamperControlType.Text)).Key;
            _airDiffuser.DataIn.DamperControlType = selectedValue;

            NotifyChange();
        }

        private void _cboMountingType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (!CaptureEvents())
            {
                return;
            }

            // Same reverse lookup against the mounting texts; the first containing match wins.
            MountingType selectedValue = _mountingTypeTexts.First(x => x.Value.Contains(_cboMountingType.Text)).Key;
            _airDiffuser.DataIn.MountingType = selectedValue;

            NotifyChange();
        }

        private void _cboFixingType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (!CaptureEvents())
            {
                return;
            }

            // Same reverse lookup against the fixing texts.
            FixingType selectedValue = _fixingTypeTexts.First(x => x.Value.Contains(_cboFixingType.Text)).Key;
            _airDiffuser.DataIn.FixingType = selectedValue;

            NotifyChange();
        }

        private void _cboPlenumType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (!CaptureEvents())
            {
                return;
            }

            // Same reverse lookup against the plenum texts.
            PlenumType selectedValue = _plenumTypeTexts.First(x => x.Value.Contains(_cboPlenumType.Text)).Key;
            _airDiffuser.DataIn.PlenumType = selectedValue;

            NotifyChange();
        }

        private void _cboFinishType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (!CaptureEvents())
            {
                return;
            }

            // Same reverse lookup against the finish texts; Standard is checked first.
            FinishType selectedValue = _finishTypeTexts.First(x => x.Value.Contains(_cboFinishType.Text)).Key;
            _airDiffuser.DataIn.FinishType = selectedValue;

            NotifyChange();
        }

        /// <summary>
        /// Whichever box fired, all six flags are copied from the current check states. This
        /// includes hidden boxes, whose state InitOtherOptions loaded from DataIn.
        /// </summary>
        private void _chkOtherOptions_CheckedChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents())
            {
                return;
            }

            _airDiffuser.DataIn.OtherOptions.SetAccessHatch(_chkAccess.Checked);
            _airDiffuser.DataIn.OtherOptions.SetPairOfTerminalExtremities(_chkPairOfTerminalExtremities.Checked);
            _airDiffuser.DataIn.OtherOptions.SetThermoacusticInsulation(_chkThermoacusticInsulation.Checked);
            _airDiffuser.DataIn.OtherOptions.SetFilterHousing(_chkFilterHousing.Checked);
            _airDiffuser.DataIn.OtherOptions.SetMetallicScreenAgainstInsects(_chkMetallicScreenAgainstInsects.Checked);
            _airDiffuser.DataIn.OtherOptions.SetFilter(_chkFilter.Checked);

            NotifyChange();
        }

        /// <summary>
        /// Binds this control to a diffuser and the parent that hosts it, then rebuilds every list
        /// and check box from the diffuser's current data. Both arguments are used without null
        /// checks, so both must be set.
        /// </summary>
        internal void Init(AirDiffuserBase airDiffuser, AirDiffuserConfigControl parentControl)
        {
            _airDiffuser = airDiffuser;
            _parentControl = parentControl;
            Init();
        }

        private void Init()
        {
            // The populating steps below run inside this suspend bracket.
            SuspendEvents();

            InitDamperType();
            InitDamperControlType();
            InitMountingType();
            InitFixingType();
            InitPlenumType();
            InitFinishType();
            InitOtherOptions();

            // Attached last, after every list and check box holds its initial value.
            AddEventHandlers();

            ResumeEvents();
        }

        private void InitDamperType()
        {
            // The supported list decides both which texts appear and in what order.
            List<DamperType> supportedDamperTypes = _airDiffuser.GetSupportedDamperTypes();

            // With zero or one supported value there is nothing to choose, so the panel is hidden
            // and the list is not refilled. DataIn.DamperType keeps whatever value it already had.
            if (supportedDamperTypes.Count <= 1)
            {
                _pnlDamperType.Visible = false;
                return;
            }

            _pnlDamperType.Visible = true;

            // Converts each supported value to its text, keeping the supported order.
            List<string> texts = supportedDamperTypes.Select(dt => _damperTypeTexts[dt]).ToList();
            // The value currently stored in DataIn decides the initial selection; it must have an
            // entry in the dictionary.
            string selectedText = _damperTypeTexts[_airDiffuser.DataIn.DamperType];
            // Fill gets the item texts and the text to select.
            _cboDamperType.Fill(texts, selectedText);
        }

        private void InitDamperControlType()
        {
            List<DamperControlType> supportedDamperControlTypes = _airDiffuser.GetSupportedDamperControlTypes();

            // Same rule as the damper type: a single choice or none hides the panel.
            if (supportedDamperControlTypes.Count <= 1)
            {
                _pnlDamperControlType.Visible = false;
                return;
            }

            _pnlDamperControlType.Visible = true;

            List<string> texts = supportedDamperControlTypes.Select(dct => _damperControlTypeTexts[dct]).ToList();
            string selectedText = _damperControlTypeTexts[_airDiffuser.DataIn.DamperControlType];
            _cboDamperControlType.Fill(texts, selectedText);
        }

        private void InitMountingType()
        {
            List<MountingType> supportedMountingTypes = _airDiffuser.GetSupportedMountingTypes();

            // Hidden when at most one mounting type is supported.
            if (supportedMountingTypes.Count <= 1)
            {
                _pnlMountingType.Visible = false;
                return;
            }

            _pnlMountingType.Visible = true;

            List<string> texts = supportedMountingTypes.Select(mt => _mountingTypeTexts[mt]).ToList();
            string selectedText = _mountingTypeTexts[_airDiffuser.DataIn.MountingType];
            _cboMountingType.Fill(texts, selectedText);
        }

        private void InitFixingType()
        {
            List<FixingType> supportedFixingTypes = _airDiffuser.GetSupportedFixingTypes();

            // Hidden when at most one fixing type is supported.
            if (supportedFixingTypes.Count <= 1)
            {
                _pnlFixingType.Visible = false;
                return;
            }

            _pnlFixingType.Visible = true;

            List<string> texts = supportedFixingTypes.Select(ft => _fixingTypeTexts[ft]).ToList();
            string selectedText = _fixingTypeTexts[_airDiffuser.DataIn.FixingType];
            _cboFixingType.Fill(texts, selectedText);
        }

        private void InitPlenumType()
        {
            List<PlenumType> supportedPlenumTypes = _airDiffuser.GetSupportedPlenumTypes();

            // Hidden when at most one plenum type is supported.
            if (supportedPlenumTypes.Count <= 1)
            {
                _pnlPlenumType.Visible = false;
                return;
            }

            _pnlPlenumType.Visible = true;

            List<string> texts = supportedPlenumTypes.Select(pt => _plenumTypeTexts[pt]).ToList();
            string selectedText = _plenumTypeTexts[_airDiffuser.DataIn.PlenumType];
            _cboPlenumType.Fill(texts, selectedText);
        }

        private void InitFinishType()
        {
            List<FinishType> supportedFinishTypes = _airDiffuser.GetSupportedFinishTypes();

            // Hidden when at most one finish type is supported.
            if (supportedFinishTypes.Count <= 1)
            {
                _pnlFinishType.Visible = false;
                return;
            }

            _pnlFinishType.Visible = true;

            List<string> texts = supportedFinishTypes.Select(ft => _finishTypeTexts[ft]).ToList();
            string selectedText = _finishTypeTexts[_airDiffuser.DataIn.FinishType];
            _cboFinishType.Fill(texts, selectedText);
        }

        /// <summary>
        /// Each box shows its stored flag and is visible only when the matching CanHave property is
        /// true. The checked state is set even for hidden boxes, and the shared handler later
        /// writes that state back.
        /// </summary>
        private void InitOtherOptions()
        {
            _chkAccess.Checked = _airDiffuser.DataIn.OtherOptions.AccessHatch;
            _chkAccess.Visible = _airDiffuser.DataIn.OtherOptions.CanHaveAccessHatch;
            _chkPairOfTerminalExtremities.Checked = _airDiffuser.DataIn.OtherOptions.PairOfTerminalExtremities;
            _chkPairOfTerminalExtremities.Visible = _airDiffuser.DataIn.OtherOptions.CanHavePairOfTerminalExtremities;
            _chkThermoacusticInsulation.Checked = _airDiffuser.DataIn.OtherOptions.ThermoacusticInsulation;
            _chkThermoacusticInsulation.Visible = _airDiffuser.DataIn.OtherOptions.CanHaveThermoacusticInsulation;
            _chkFilterHousing.Checked = _airDiffuser.DataIn.OtherOptions.FilterHousing;
            _chkFilterHousing.Visible = _airDiffuser.DataIn.OtherOptions.CanHaveFilterHousing;
            _chkMetallicScreenAgainstInsects.Checked = _airDiffuser.DataIn.OtherOptions.MetallicScreenAgainstInsects;
            _chkMetallicScreenAgainstInsects.Visible = _airDiffuser.DataIn.OtherOptions.CanHaveMetallicScreenAgainstInsects;
            _chkFilter.Checked = _airDiffuser.DataIn.OtherOptions.Filter;
            _chkFilter.Visible = _airDiffuser.DataIn.OtherOptions.CanHaveFilter;
        }

        /// <summary>
        /// Asks the parent to recompute its size and then call UpdateView(false). Both run inside a
        /// suspend bracket, so control changes they trigger here meet the CaptureEvents guard in
        /// the handlers.
        /// </summary>
        private void NotifyChange()
        {
            SuspendEvents();

            _parentControl.SetCurrentSize();
            _parentControl.UpdateView(false);

            ResumeEvents();
        }

        #endregion
    }
}
