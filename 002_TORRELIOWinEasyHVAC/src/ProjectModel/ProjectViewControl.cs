/*
 * An editor for a project's name, date, customer name, notes and altitude. Init stores the
 * project, copies its values into the fields and only then attaches the change handlers. From then
 * on each edit is written straight into the Project object. A name edit also raises
 * ProjectNameChanged. SaveProjectData copies every field back in one pass. The handlers check
 * CaptureEvents, so changes made while events are suspended are not written back.
 */
using System;
using System.Windows.Forms;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.Data;
using TORRELIO.WinEasyHVAC.Services;

namespace TORRELIO.WinEasyHVAC.ProjectModel
{
    public partial class ProjectViewControl : TorrelioControlBase
    {
        /// <summary>
        /// This is the caller's object, so edits change it at once, not only when SaveProjectData
        /// runs.
        /// </summary>
        internal Project Project { get; set; }

        private bool _handlersAdded;

        public ProjectViewControl()
        {
            InitializeComponent();
        }

        public override void LoadTexts()
        {
            base.LoadTexts();
            Translator.SetControlTextByName(_lblProjectViewTitle);
            // The colon is added to the field labels but not to the title.
            Translator.SetControlTextByName(_lblProjectName, ":");
            Translator.SetControlTextByName(_lblDate, ":");
            Translator.SetControlTextByName(_lblCustomerName, ":");
            Translator.SetControlTextByName(_lblNotes, ":");
            // The altitude label gets its text from the key "Altitude", not from the control's
            // name.
            _lblAltitude.Text = Translator.GetTextEndedWith("Altitude",":");
        }

        public override void ApplyTheme()
        {
            // Sets its own font and colours and does not call base.ApplyTheme.
            Font = Program.AppTheme.ThemeFont;
            BackColor = Program.AppTheme.ControlBackColor;
            Program.AppTheme.ApplyStyleToHighLightHeader(_lblProjectViewTitle);
            // Set after the header style, so this colour replaces the background that style gives.
            _lblProjectViewTitle.BackColor = Program.AppTheme.HighLightColor2;
            Program.AppTheme.ApplyStyleToStandardLabel(_lblProjectName);
            Program.AppTheme.ApplyStyleToStandardLabel(_lblDate);
            Program.AppTheme.ApplyStyleToStandardLabel(_lblAltitude);
            Program.AppTheme.ApplyStyleToStandardLabel(_lblAltitudeUnits);
            Program.AppTheme.ApplyStyleToStandardLabel(_lblCustomerName);
            Program.AppTheme.ApplyStyleToStandardLabel(_lblNotes);
            Program.AppTheme.ApplyStyleToStandardInput(_txtAltitude);
            Program.AppTheme.ApplyStyleToStandardInput(_txtCustomerName);
            Program.AppTheme.ApplyStyleToStandardInput(_txtNotes);
            Program.AppTheme.ApplyStyleToStandardInput(_txtProjectName);
        }
        

        private void AddEventHandlers()
        {
            // Init runs again for each project opened; the handlers are attached once.
            if (_handlersAdded) return;
            _handlersAdded = true;
            _txtAltitude.KeyPress += _txtAltitude_KeyPress;
            _txtAltitude.TextChanged += _txtAltitude_TextChanged;
            _txtProjectName.TextChanged += TxtProjectNameTextChanged;
            _dateTimePicker.ValueChanged += DateTimePickerValueChanged;
            _txtCustomerName.TextChanged += TxtCustomerNameTextChanged;
            _txtNotes.TextChanged += TxtNotesTextChanged;
        }

        public event EventHandler ProjectNameChanged;

        private void InvokeProjectNameChanged(EventArgs e)
        {
            var handler = ProjectNameChanged;
            handler?.Invoke(this, e);
        }

        void TxtProjectNameTextChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            // Clearing the box leaves the old Project.Name in place and raises no event.
            // SaveProjectData, by contrast, writes the empty text.
            if(string.IsNullOrEmpty(_txtProjectName.Text)) return;
            Project.Name = _txtProjectName.Text;
            InvokeProjectNameChanged(new EventArgs());
        }
        void DateTimePickerValueChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            Project.Date = _dateTimePicker.Value;
        }
        void TxtCustomerNameTextChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            // Project.Customer must not be null here, in ReadProjectData or in SaveProjectData.
            Project.Customer.Name = _txtCustomerName.Text;
        }
        void TxtNotesTextChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            Project.Notes = _txtNotes.Text;
        }

        void _txtAltitude_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CaptureEvents()) return;
            // Keys are filtered before they reach the box. The TextChanged handler below still
            // checks that the result is numeric.
            GuiServices.RealTextBoxKeyPress(sender, e, true);
        }

        void _txtAltitude_TextChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents()) return;
            // Text that fails IsNumeric leaves Project.Altitude at its last valid value.
            if (!_txtAltitude.Text.IsNumeric()) return;
            Project.Altitude = GuiServices.GetDouble(_txtAltitude);
        }

        /// <summary>
        /// Order matters: handlers are attached only after ReadProjectData, inside SuspendEvents,
        /// so filling the fields never writes back to the project. Only the first call attaches
        /// the handlers.
        /// </summary>
        internal void Init(Project p)
        {
            SuspendEvents();
            ApplyTheme();
            LoadTexts();
            // The altitude controls are hidden on every Init, yet ReadProjectData and
            // SaveProjectData still read and write them.
            _lblAltitude.Visible = false;
            _txtAltitude.Visible = false;
            _lblAltitudeUnits.Visible = false;
            Project = p;
            ReadProjectData();
            AddEventHandlers();
            ResumeEvents();
        }

        internal void ReadProjectData()
        {
            // With no project, the fields keep whatever they showed before.
            if (Project == null) return;
            ReadProjectName();
            _txtAltitude.Text = Project.Altitude.ToString();
            // DateTimePicker.Value throws ArgumentOutOfRangeException for a date outside MinDate
            // and MaxDate, for example an unset DateTime of year 1.
            _dateTimePicker.Value = Project.Date;
            _txtCustomerName.Text = Project.Customer.Name;
            _txtNotes.Text = Project.Notes;
        }

        internal void ReadProjectName()
        {
            if (Project == null) return;
            // Refreshes only the name box and leaves the other fields as they are.
            _txtProjectName.Text = Project.Name;
        }

        /// <summary>
        /// Unlike the read methods, this has no null check on Project. It also writes every field
        /// even when the change handlers would skip a value, such as an empty name.
        /// </summary>
        internal void SaveProjectData()
        {
            Project.Name = _txtProjectName.Text;
            Project.Date = _dateTimePicker.Value;
            Project.Notes = _txtNotes.Text;
            Project.Customer.Name = _txtCustomerName.Text;
            Project.Altitude = GuiServices.GetDouble(_txtAltitude);
        }
    }
}
