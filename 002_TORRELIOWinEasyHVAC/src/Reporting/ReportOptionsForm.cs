/*
 * Shows a modal dialog in which the user picks a report language and a report file format, then
 * prints a project with those choices. PrintProject stores the project, runs Init to fill texts,
 * theme, both combo boxes and button handlers, and then blocks in ShowDialog. On OK the chosen
 * language name is mapped back to its code through _supportedLanguages and saved to AppSettings if
 * it changed. After that, Helper.PrintProject receives the project and a ReportOptions built from
 * the format combo.
 */
using TORRELIO.EasyAirDiffusers;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.ProjectModel;
using TORRELIO.WinEasyHVAC.Services;
using System;
using System.Collections.Generic;

using System.Drawing;

using System.Windows.Forms;

namespace TORRELIO.WinEasyHVAC.Reporting
{
    public class ReportOptionsForm : TorrelioBaseForm
    {
        /// <summary>
        /// Set by PrintProject before Init runs, and read by the OK handler when printing.
        /// </summary>
        private Project _project;
        /// <summary>
        /// Maps language code to display name; filled by InitLanguages and searched by
        /// GetLanguagecode in the reverse direction.
        /// </summary>
        private Dictionary<string, string> _supportedLanguages;

        private System.ComponentModel.IContainer components = null;

        private Panel _pnlHeader;
        private Label _lblHeaderTitle;
        private Label _lblImageHeader;
        private Panel _pnlBottom;
        private Button _btnCancel;
        private Button _btnOk;
        private Panel panel1;
        private Label _lblLanguage;
        private ComboBox _cboLanguage;
        private Panel panel2;
        private ComboBox _cboReportFileFormat;
        private Label _lblReportFileFormat;

        public ReportOptionsForm()
        {
            InitializeComponent();
        }

        public override void LoadTexts()
        {
            base.LoadTexts();
            _lblHeaderTitle.Text = Translator.GetText("ReportOptions");
            _lblLanguage.Text = Translator.GetText("Language");
            _lblReportFileFormat.Text = Translator.GetText("ReportFileFormat");
            // The window caption reuses the translated header text, so it must be set after the
            // header label.
            this.Text = _lblHeaderTitle.Text;

            SetToolTip(_btnOk, Translator.GetText("Ok"));
            SetToolTip(_btnCancel, Translator.GetText("Cancel"));
        }

        public override void ApplyTheme()
        {
            this.BackColor = Color.White;
            this.ForeColor = AppTheme.HighLightColor;
            AppTheme.ApplyStyleToHighLightHeader(_pnlHeader);
            AppTheme.ApplyStyleToHighLightHeader(_pnlBottom);

        }

        /// <summary>
        /// A null project returns at once and no dialog is shown; otherwise the call blocks until
        /// the dialog closes.
        /// </summary>
        internal void PrintProject(Project p, MainForm parentForm)
        {
            if (p == null)
            {
                return;
            }
            _project = p;
            Init();
            ShowDialog(parentForm);
        }

        private void AddEventHandlers()
        {
            _btnCancel.Click += new EventHandler(_btnCancel_Click);
            // Uses +=, so each call adds one more handler; Init is the only caller here and should
            // run once per form instance.
            _btnOk.Click += new EventHandler(_btnOk_Click);        
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            // If the language has been changed, save the new language in AppSettings
            string languageCode = GetLanguagecode(_cboLanguage.Text);
            // The settings file is written only when the code differs, so choosing the stored
            // language causes no save.
            if (languageCode != Program.AppSettings.ReportLanguageCode)
            {
                Program.AppSettings.ReportLanguageCode = languageCode;
                Program.AppSettings.Save();
            }

            // Create the report
            ReportOptions reportOptions = new ReportOptions
            {
                UseWordFormat = _cboReportFileFormat.SelectedIndex == 1
            };

            // UseWordFormat is true only for index 1, the Word item added by InitReportFileFormat;
            // index 0 means PDF.
            Helper.PrintProject(_project, reportOptions, this);

            DialogResult = DialogResult.OK;
            Close();
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void Init()
        {
            // Handlers are attached last, after both combo boxes are filled, still inside the
            // SuspendEvents/ResumeEvents pair.
            SuspendEvents();
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;

            LoadTexts();
            ApplyTheme();            
            InitLanguages();
            InitReportFileFormat();
            AddEventHandlers();

            ResumeEvents();
        }

        private void InitLanguages()
        {
            _supportedLanguages = Translator.GetSupportedLanguages();

            _cboLanguage.BeginUpdate();
            // DropDownList restricts the text to listed names, so GetLanguagecode can match it
            // against the dictionary values.
            _cboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            _cboLanguage.Items.Clear();
            foreach (string languageName in _supportedLanguages.Values)
            {
                _cboLanguage.Items.Add(languageName);
            }
            // The saved code must be a key of the dictionary; the indexer throws
            // KeyNotFoundException otherwise.
            _cboLanguage.SelectedItem = _supportedLanguages[Program.AppSettings.ReportLanguageCode];
            _cboLanguage.EndUpdate();
        }

        private void InitReportFileFormat()
        {
            List<string> items = new List<string>();
            items.Add("PDF");
            items.Add("Microsoft(R) Word");
            GuiServices.FillComboBox(_cboReportFileFormat, items, 0);
            // The selector starts on index 0 (PDF) and is enabled only if that database file
            // exists under the app path; when disabled it stays on PDF.
            _cboReportFileFormat.Enabled = IoServices.ExistsFile(Program.GetAppPath() + "EasyAirDiffusersDataBase.mdb");
        }

        /// <summary>
        /// Linear search over the values; if two codes share a name, the first one enumerated wins.
        /// </summary>
        private string GetLanguagecode(string language)
        {
            foreach (KeyValuePair<string, string> kvp in _supportedLanguages)
            {
                if (kvp.Value == language)
                {
                    return kvp.Key;
                }
            }
            // Returned when no display name matches.
            return string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlHeader = new System.Windows.Forms.Panel();
            this._lblHeaderTitle = new System.Windows.Forms.Label();
            this._lblImageHeader = new System.Windows.Forms.Label();
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOk = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this._cboLanguage = new System.Windows.Forms.ComboBox();
            this._lblLanguage = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this._cboReportFileFormat = new System.Windows.Forms.ComboBox();
            this._lblReportFileFormat = new System.Windows.Forms.Label();
            this._pnlHeader.SuspendLayout();
            this._pnlBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlHeader
            // 
            this._pnlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(7)))), ((int)(((byte)(27)))));
            this._pnlHeader.Controls.Add(this._lblHeaderTitle);
            this._pnlHeader.Controls.Add(this._lblImageHeader);
            this._pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlHeader.Location = new System.Drawing.Point(0, 0);
            this._pnlHeader.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._pnlHeader.Name = "_pnlHeader";
            this._pnlHeader.Size = new System.Drawing.Size(331, 57);
            this._pnlHeader.TabIndex = 52;
            // 
            // _lblHeaderTitle
            // 
            this._lblHeaderTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblHeaderTitle.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this._lblHeaderTitle.ForeColor = System.Drawing.Color.White;
            this._lblHeaderTitle.Location = new System.Drawing.Point(48, 0);
            this._lblHeaderTitle.Name = "_lblHeaderTitle";
            this._lblHeaderTitle.Size = new System.Drawing.Size(283, 57);
            this._lblHeaderTitle.TabIndex = 2;
            this._lblHeaderTitle.Text = "Report options";
            this._lblHeaderTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblImageHeader
            // 
            this._lblImageHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this._lblImageHeader.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.PrintProject48;
            this._lblImageHeader.Location = new System.Drawing.Point(0, 0);
            this._lblImageHeader.Name = "_lblImageHeader";
            this._lblImageHeader.Size = new System.Drawing.Size(48, 57);
            this._lblImageHeader.TabIndex = 2;
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Controls.Add(this._btnCancel);
            this._pnlBottom.Controls.Add(this._btnOk);
            this._pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlBottom.Location = new System.Drawing.Point(0, 207);
            this._pnlBottom.Name = "_pnlBottom";
            this._pnlBottom.Size = new System.Drawing.Size(331, 50);
            this._pnlBottom.TabIndex = 53;
            // 
            // _btnCancel
            // 
            this._btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this._btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnCancel.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Cancel_w32;
            this._btnCancel.Location = new System.Drawing.Point(181, 0);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 50);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOk
            // 
            this._btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this._btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnOk.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Ok_w32;
            this._btnOk.Location = new System.Drawing.Point(256, 0);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 50);
            this._btnOk.TabIndex = 3;
            this._btnOk.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._cboLanguage);
            this.panel1.Controls.Add(this._lblLanguage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 57);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(6);
            this.panel1.Size = new System.Drawing.Size(331, 62);
            this.panel1.TabIndex = 54;
            // 
            // _cboLanguage
            // 
            this._cboLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            this._cboLanguage.FormattingEnabled = true;
            this._cboLanguage.Location = new System.Drawing.Point(6, 29);
            this._cboLanguage.Name = "_cboLanguage";
            this._cboLanguage.Size = new System.Drawing.Size(319, 23);
            this._cboLanguage.TabIndex = 2;
            // 
            // _lblLanguage
            // 
            this._lblLanguage.AutoEllipsis = true;
            this._lblLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblLanguage.Location = new System.Drawing.Point(6, 6);
            this._lblLanguage.Name = "_lblLanguage";
            this._lblLanguage.Size = new System.Drawing.Size(319, 23);
            this._lblLanguage.TabIndex = 1;
            this._lblLanguage.Text = "_lblLanguage";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._cboReportFileFormat);
            this.panel2.Controls.Add(this._lblReportFileFormat);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 119);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(6);
            this.panel2.Size = new System.Drawing.Size(331, 62);
            this.panel2.TabIndex = 55;
            // 
            // _cboReportFileFormat
            // 
            this._cboReportFileFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this._cboReportFileFormat.FormattingEnabled = true;
            this._cboReportFileFormat.Location = new System.Drawing.Point(6, 29);
            this._cboReportFileFormat.Name = "_cboReportFileFormat";
            this._cboReportFileFormat.Size = new System.Drawing.Size(319, 23);
            this._cboReportFileFormat.TabIndex = 2;
            // 
            // _lblReportFileFormat
            // 
            this._lblReportFileFormat.AutoEllipsis = true;
            this._lblReportFileFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblReportFileFormat.Location = new System.Drawing.Point(6, 6);
            this._lblReportFileFormat.Name = "_lblReportFileFormat";
            this._lblReportFileFormat.Size = new System.Drawing.Size(319, 23);
            this._lblReportFileFormat.TabIndex = 1;
            this._lblReportFileFormat.Text = "_lblReportFileFormat";
            // 
            // ReportOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(331, 257);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._pnlBottom);
            this.Controls.Add(this._pnlHeader);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ReportOptionsForm";
            this._pnlHeader.ResumeLayout(false);
            this._pnlBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
