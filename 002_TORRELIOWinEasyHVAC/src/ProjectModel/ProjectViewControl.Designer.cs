using System.ComponentModel;
using System.Windows.Forms;

namespace TORRELIO.WinEasyHVAC.ProjectModel
{
    partial class ProjectViewControl
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            _lblAltitudeUnits = new System.Windows.Forms.Label();
            _txtAltitude = new System.Windows.Forms.TextBox();
            _lblAltitude = new System.Windows.Forms.Label();
            _lblProjectViewTitle = new System.Windows.Forms.Label();
            _txtCustomerName = new System.Windows.Forms.TextBox();
            _lblCustomerName = new System.Windows.Forms.Label();
            _txtNotes = new System.Windows.Forms.TextBox();
            _lblNotes = new System.Windows.Forms.Label();
            _dateTimePicker = new System.Windows.Forms.DateTimePicker();
            _lblDate = new System.Windows.Forms.Label();
            _txtProjectName = new System.Windows.Forms.TextBox();
            _lblProjectName = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // _lblAltitudeUnits
            // 
            _lblAltitudeUnits.AutoEllipsis = true;
            _lblAltitudeUnits.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _lblAltitudeUnits.Location = new System.Drawing.Point(461, 125);
            _lblAltitudeUnits.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblAltitudeUnits.Name = "_lblAltitudeUnits";
            _lblAltitudeUnits.Size = new System.Drawing.Size(83, 25);
            _lblAltitudeUnits.TabIndex = 40;
            _lblAltitudeUnits.Text = "m";
            // 
            // _txtAltitude
            // 
            _txtAltitude.BackColor = System.Drawing.Color.White;
            _txtAltitude.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _txtAltitude.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _txtAltitude.ForeColor = System.Drawing.Color.Black;
            _txtAltitude.Location = new System.Drawing.Point(357, 123);
            _txtAltitude.Margin = new System.Windows.Forms.Padding(4);
            _txtAltitude.Name = "_txtAltitude";
            _txtAltitude.Size = new System.Drawing.Size(96, 25);
            _txtAltitude.TabIndex = 39;
            // 
            // _lblAltitude
            // 
            _lblAltitude.AutoEllipsis = true;
            _lblAltitude.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _lblAltitude.Location = new System.Drawing.Point(266, 123);
            _lblAltitude.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblAltitude.Name = "_lblAltitude";
            _lblAltitude.Size = new System.Drawing.Size(83, 25);
            _lblAltitude.TabIndex = 38;
            _lblAltitude.Text = "_lblAltitude";
            // 
            // _lblProjectViewTitle
            // 
            _lblProjectViewTitle.BackColor = System.Drawing.Color.Black;
            _lblProjectViewTitle.Dock = System.Windows.Forms.DockStyle.Top;
            _lblProjectViewTitle.Font = new System.Drawing.Font("Segoe UI Light", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _lblProjectViewTitle.ForeColor = System.Drawing.Color.White;
            _lblProjectViewTitle.Location = new System.Drawing.Point(0, 0);
            _lblProjectViewTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblProjectViewTitle.Name = "_lblProjectViewTitle";
            _lblProjectViewTitle.Size = new System.Drawing.Size(572, 34);
            _lblProjectViewTitle.TabIndex = 37;
            _lblProjectViewTitle.Text = "_lblProjectViewTitle";
            _lblProjectViewTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _txtCustomerName
            // 
            _txtCustomerName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _txtCustomerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _txtCustomerName.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _txtCustomerName.Location = new System.Drawing.Point(5, 175);
            _txtCustomerName.Margin = new System.Windows.Forms.Padding(4);
            _txtCustomerName.Name = "_txtCustomerName";
            _txtCustomerName.Size = new System.Drawing.Size(563, 25);
            _txtCustomerName.TabIndex = 32;
            // 
            // _lblCustomerName
            // 
            _lblCustomerName.AutoEllipsis = true;
            _lblCustomerName.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _lblCustomerName.Location = new System.Drawing.Point(4, 146);
            _lblCustomerName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblCustomerName.Name = "_lblCustomerName";
            _lblCustomerName.Size = new System.Drawing.Size(399, 25);
            _lblCustomerName.TabIndex = 36;
            _lblCustomerName.Text = "_lblCustomerName";
            // 
            // _txtNotes
            // 
            _txtNotes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _txtNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _txtNotes.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _txtNotes.Location = new System.Drawing.Point(5, 233);
            _txtNotes.Margin = new System.Windows.Forms.Padding(4);
            _txtNotes.Multiline = true;
            _txtNotes.Name = "_txtNotes";
            _txtNotes.Size = new System.Drawing.Size(563, 119);
            _txtNotes.TabIndex = 34;
            // 
            // _lblNotes
            // 
            _lblNotes.AutoEllipsis = true;
            _lblNotes.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _lblNotes.Location = new System.Drawing.Point(4, 204);
            _lblNotes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblNotes.Name = "_lblNotes";
            _lblNotes.Size = new System.Drawing.Size(287, 25);
            _lblNotes.TabIndex = 35;
            _lblNotes.Text = "_lblNotes";
            // 
            // _dateTimePicker
            // 
            _dateTimePicker.CalendarForeColor = System.Drawing.Color.Black;
            _dateTimePicker.CalendarMonthBackground = System.Drawing.Color.White;
            _dateTimePicker.CustomFormat = "D dd-MM-yyyy";
            _dateTimePicker.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _dateTimePicker.Location = new System.Drawing.Point(5, 117);
            _dateTimePicker.Margin = new System.Windows.Forms.Padding(4);
            _dateTimePicker.Name = "_dateTimePicker";
            _dateTimePicker.Size = new System.Drawing.Size(253, 25);
            _dateTimePicker.TabIndex = 30;
            // 
            // _lblDate
            // 
            _lblDate.AutoEllipsis = true;
            _lblDate.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _lblDate.Location = new System.Drawing.Point(4, 92);
            _lblDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblDate.Name = "_lblDate";
            _lblDate.Size = new System.Drawing.Size(178, 25);
            _lblDate.TabIndex = 33;
            _lblDate.Text = "_lblDate";
            // 
            // _txtProjectName
            // 
            _txtProjectName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _txtProjectName.BackColor = System.Drawing.Color.White;
            _txtProjectName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _txtProjectName.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _txtProjectName.ForeColor = System.Drawing.Color.Black;
            _txtProjectName.Location = new System.Drawing.Point(5, 63);
            _txtProjectName.Margin = new System.Windows.Forms.Padding(4);
            _txtProjectName.Name = "_txtProjectName";
            _txtProjectName.Size = new System.Drawing.Size(563, 25);
            _txtProjectName.TabIndex = 29;
            // 
            // _lblProjectName
            // 
            _lblProjectName.AutoEllipsis = true;
            _lblProjectName.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _lblProjectName.Location = new System.Drawing.Point(4, 34);
            _lblProjectName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblProjectName.Name = "_lblProjectName";
            _lblProjectName.Size = new System.Drawing.Size(449, 25);
            _lblProjectName.TabIndex = 31;
            _lblProjectName.Text = "_lblProjectName";
            // 
            // ProjectViewControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(_lblAltitudeUnits);
            Controls.Add(_txtAltitude);
            Controls.Add(_lblAltitude);
            Controls.Add(_lblProjectViewTitle);
            Controls.Add(_txtCustomerName);
            Controls.Add(_lblCustomerName);
            Controls.Add(_txtNotes);
            Controls.Add(_lblNotes);
            Controls.Add(_dateTimePicker);
            Controls.Add(_lblDate);
            Controls.Add(_txtProjectName);
            Controls.Add(_lblProjectName);
            Name = "ProjectViewControl";
            Size = new System.Drawing.Size(572, 356);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label _lblAltitudeUnits;
        private TextBox _txtAltitude;
        private Label _lblAltitude;
        private Label _lblProjectViewTitle;
        private TextBox _txtCustomerName;
        private Label _lblCustomerName;
        private TextBox _txtNotes;
        private Label _lblNotes;
        private DateTimePicker _dateTimePicker;
        private Label _lblDate;
        private TextBox _txtProjectName;
        private Label _lblProjectName;
    }
}
