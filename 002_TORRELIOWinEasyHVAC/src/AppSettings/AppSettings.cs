/*
 * Keeps the interface and report language codes in a serializable settings object and lets the
 * user change them in a modal dialog. The shared Program.AppSettings instance is the single
 * source: the dialog reads it to preselect each combo, and on OK writes changed codes back into it
 * and saves it to a file in the user's documents app folder, which LoadFromFile reads back. The
 * dialog converts between codes and display names through the dictionary the Translator supplies.
 * It asks the main form to reload its texts only when the interface language changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.Properties;
using TORRELIO.WinEasyHVAC.Services;

namespace TORRELIO.WinEasyHVAC.AppSettings {
    [Serializable]
    public class AppSettings {
        public string UserInterfaceLanguageCode { get; set; }
        public string ReportLanguageCode { get; set; }

        internal AppSettings() {
            UserInterfaceLanguageCode = "ES";
            ReportLanguageCode = "ES";
        }

        /// <summary>
        /// Creates the app folder first if it is missing, since the file is written inside it. It
        /// serializes the shared Program.AppSettings rather than this instance, so changes must be
        /// made on that shared object to be saved.
        /// </summary>
        internal void Save() {
            string appFolder = Program.GetUserMyDocumentsAppFolder();
            if(!IoServices.ExistsFolder(appFolder)) {
                IoServices.CreateFolder(appFolder);
            }

            string settingsFilepath = Program.GetAppSettingsFilePath();

            ObjectServices.BinarySerializeObjectToFile(Program.AppSettings, settingsFilepath);
        }

        internal static AppSettings LoadFromFile() {
            return LoadFromFile(Program.GetAppSettingsFilePath());
        }

        /// <summary>
        /// Returns null on any exception while reading or deserializing, and also when the file
        /// holds an object of another type, because the as cast yields null.
        /// </summary>
        internal static AppSettings LoadFromFile(string filePath) {
            try {
                object deserializedObject = ObjectServices.BinaryDeserializeObjectFromFile(filePath);
                return deserializedObject as AppSettings;
            }
            catch {
                return null;
            }
        }
    }

    public class AppSettingsForm : TorrelioBaseForm {
        /// <summary>
        /// Maps language code (key) to display name (value); it is used in both directions, names
        /// into the combos and names back to codes.
        /// </summary>
        private Dictionary<string, string> _supportedLanguages;
        /// <summary>
        /// Set by OK when the interface language changed; ShowAppSettings reads it after the dialog
        /// closes.
        /// </summary>
        private bool _userInterfaceChanged;

        public AppSettingsForm() {
            InitializeComponent();
        }

        /// <summary>
        /// The window title is copied from the header title so both show the same localized text.
        /// </summary>
        public override void LoadTexts() {
            base.LoadTexts();

            _lblHeaderTitle.Text = Translator.GetText("_btnAppPreferences");;
            _lblInterfaceLanguage.Text = Translator.GetText("InterfaceLanguage");
            _lblReportLanguage.Text = Translator.GetText("DefaultReportLanguage");
            Text = _lblHeaderTitle.Text;

            SetToolTip(_btnOk, Translator.GetText("Ok"));
            SetToolTip(_btnCancel, Translator.GetText("Cancel"));
        }

        public override void ApplyTheme() {
            BackColor = Color.White;
            ForeColor = AppTheme.HighLightColor;

            AppTheme.ApplyStyleToHighLightHeader(_pnlHeader);
            AppTheme.ApplyStyleToHighLightHeader(_pnlBottom);
        }

        /// <summary>
        /// Init must run before ShowDialog so the combos show the current settings. Changing only
        /// the report language leaves the main form's texts as they are.
        /// </summary>
        internal void ShowAppSettings(MainForm parentForm) {
            Init();
            if(ShowDialog(parentForm) == DialogResult.OK && (_userInterfaceChanged)) {
                parentForm.LoadTexts();
            }
        }

        void AddEventHandlers() {
            _btnCancel.Click += new EventHandler(_btnCancel_Click);
            _btnOk.Click += new EventHandler(_btnOk_Click);
        }

        /// <summary>
        /// Maps each combo's selection back to a code and writes only codes that differ from the
        /// stored ones; the file is saved once, and only if something changed. Example: interface
        /// stays "ES" while the report language changes, so the file is saved but
        /// _userInterfaceChanged stays false.
        /// </summary>
        void _btnOk_Click(object sender, EventArgs e) {
            bool settingsChanged = false;

            string languageCode = GetLanguagecode(_cboInterfaceLanguage.Text);
            if(languageCode != Program.AppSettings.UserInterfaceLanguageCode) {
                Program.AppSettings.UserInterfaceLanguageCode = languageCode;
                _userInterfaceChanged = true;
                settingsChanged = true;
            }

            languageCode = GetLanguagecode(_cboReportLanguage.Text);
            if(languageCode != Program.AppSettings.ReportLanguageCode) {
                Program.AppSettings.ReportLanguageCode = languageCode;
                settingsChanged = true;
            }

            if(settingsChanged) {
                Program.AppSettings.Save();
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        void _btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void Init() {
            SuspendEvents();

            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            MinimizeBox = false;

            LoadTexts();
            ApplyTheme();

            InitLanguagesCombos();
            AddEventHandlers();

            ResumeEvents();
        }

        void InitLanguagesCombos() {
            _supportedLanguages = Translator.GetSupportedLanguages();

            InitLanguageCombo(_cboInterfaceLanguage, Program.AppSettings.UserInterfaceLanguageCode);
            InitLanguageCombo(_cboReportLanguage, Program.AppSettings.ReportLanguageCode);
        }

        /// <summary>
        /// Lists every display name in dictionary order, then selects the one for the stored code.
        /// DropDownList prevents free typing, so Text is a listed name or empty. The stored code
        /// must be a dictionary key, otherwise the indexer throws KeyNotFoundException.
        /// </summary>
        void InitLanguageCombo(ComboBox cboLanguage, string selectedLanguageCode) {
            cboLanguage.BeginUpdate();
            cboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cboLanguage.Items.Clear();
            foreach(string languageString in _supportedLanguages.Values) {
                cboLanguage.Items.Add(languageString);
            }
            cboLanguage.SelectedItem = _supportedLanguages[selectedLanguageCode];
            cboLanguage.EndUpdate();
        }

        /// <summary>
        /// Scans the dictionary for the first pair whose value matches; returns string.Empty when
        /// none does, as when nothing is selected.
        /// </summary>
        string GetLanguagecode(string language) {
            foreach(KeyValuePair<string, string> vPair in _supportedLanguages) {
                if(vPair.Value == language) {
                    return vPair.Key;
                }
            }
            return string.Empty;
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region mandatory member defs
        private System.Windows.Forms.Panel _pnlHeader;
        private System.Windows.Forms.Label _lblHeaderTitle;
        private System.Windows.Forms.Label _lblImageHeader;
        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOk;
        #endregion

        private Panel panel1;
        private ComboBox _cboInterfaceLanguage;
        private Label _lblInterfaceLanguage;
        private Panel panel2;
        private ComboBox _cboReportLanguage;
        private Label _lblReportLanguage;

        /// <summary>
        /// Docked controls are laid out from the last added to the first, so the header takes the
        /// top, panel1 sits under it, the bottom panel takes the bottom and panel2 goes under
        /// panel1; in each panel the label docks above its combo for the same reason.
        /// </summary>
        private void InitializeComponent() {
            _pnlHeader = new System.Windows.Forms.Panel();
            _lblHeaderTitle = new System.Windows.Forms.Label();
            _lblImageHeader = new System.Windows.Forms.Label();
            _pnlBottom = new System.Windows.Forms.Panel();
            _btnCancel = new System.Windows.Forms.Button();
            _btnOk = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            _cboInterfaceLanguage = new System.Windows.Forms.ComboBox();
            _lblInterfaceLanguage = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            _cboReportLanguage = new System.Windows.Forms.ComboBox();
            _lblReportLanguage = new System.Windows.Forms.Label();
            _pnlHeader.SuspendLayout();
            _pnlBottom.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlHeader
            // 
            _pnlHeader.BackColor = Color.FromArgb(226, 7, 27);
            _pnlHeader.Controls.Add(_lblHeaderTitle);
            _pnlHeader.Controls.Add(_lblImageHeader);
            _pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            _pnlHeader.Location = new System.Drawing.Point(0, 0);
            _pnlHeader.Margin = new System.Windows.Forms.Padding(2);
            _pnlHeader.Name = "_pnlHeader";
            _pnlHeader.Size = new System.Drawing.Size(331, 57);
            _pnlHeader.TabIndex = 56;
            // 
            // _lblHeaderTitle
            // 
            _lblHeaderTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblHeaderTitle.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            _lblHeaderTitle.ForeColor = System.Drawing.Color.White;
            _lblHeaderTitle.Location = new System.Drawing.Point(48, 0);
            _lblHeaderTitle.Name = "_lblHeaderTitle";
            _lblHeaderTitle.Size = new System.Drawing.Size(283, 57);
            _lblHeaderTitle.TabIndex = 2;
            _lblHeaderTitle.Text = "Report options";
            _lblHeaderTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblImageHeader
            // 
            _lblImageHeader.Dock = System.Windows.Forms.DockStyle.Left;
            _lblImageHeader.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Settings48;
            _lblImageHeader.Location = new System.Drawing.Point(0, 0);
            _lblImageHeader.Name = "_lblImageHeader";
            _lblImageHeader.Size = new System.Drawing.Size(48, 57);
            _lblImageHeader.TabIndex = 2;
            // 
            // _pnlBottom
            // 
            _pnlBottom.Controls.Add(_btnCancel);
            _pnlBottom.Controls.Add(_btnOk);
            _pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            _pnlBottom.Location = new System.Drawing.Point(0, 207);
            _pnlBottom.Name = "_pnlBottom";
            _pnlBottom.Size = new System.Drawing.Size(331, 50);
            _pnlBottom.TabIndex = 57;
            // 
            // _btnCancel
            // 
            _btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            _btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnCancel.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Cancel_w32;
            _btnCancel.Location = new System.Drawing.Point(181, 0);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(75, 50);
            _btnCancel.TabIndex = 2;
            _btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOk
            // 
            _btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            _btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnOk.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Ok_w32;
            _btnOk.Location = new System.Drawing.Point(256, 0);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new System.Drawing.Size(75, 50);
            _btnOk.TabIndex = 3;
            _btnOk.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(_cboInterfaceLanguage);
            panel1.Controls.Add(_lblInterfaceLanguage);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 57);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(6);
            panel1.Size = new System.Drawing.Size(331, 62);
            panel1.TabIndex = 58;
            // 
            // _cboInterfaceLanguage
            // 
            _cboInterfaceLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            _cboInterfaceLanguage.FormattingEnabled = true;
            _cboInterfaceLanguage.Location = new System.Drawing.Point(6, 29);
            _cboInterfaceLanguage.Name = "_cboInterfaceLanguage";
            _cboInterfaceLanguage.Size = new System.Drawing.Size(319, 23);
            _cboInterfaceLanguage.TabIndex = 2;
            // 
            // _lblInterfaceLanguage
            // 
            _lblInterfaceLanguage.AutoEllipsis = true;
            _lblInterfaceLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            _lblInterfaceLanguage.Location = new System.Drawing.Point(6, 6);
            _lblInterfaceLanguage.Name = "_lblInterfaceLanguage";
            _lblInterfaceLanguage.Size = new System.Drawing.Size(319, 23);
            _lblInterfaceLanguage.TabIndex = 1;
            _lblInterfaceLanguage.Text = "_lblInterfaceLanguage";
            // 
            // panel2
            // 
            panel2.Controls.Add(_cboReportLanguage);
            panel2.Controls.Add(_lblReportLanguage);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 119);
            panel2.Name = "panel2";
            panel2.Padding = new System.Windows.Forms.Padding(6);
            panel2.Size = new System.Drawing.Size(331, 62);
            panel2.TabIndex = 59;
            // 
            // _cboReportLanguage
            // 
            _cboReportLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            _cboReportLanguage.FormattingEnabled = true;
            _cboReportLanguage.Location = new System.Drawing.Point(6, 29);
            _cboReportLanguage.Name = "_cboReportLanguage";
            _cboReportLanguage.Size = new System.Drawing.Size(319, 23);
            _cboReportLanguage.TabIndex = 2;
            // 
            // _lblReportLanguage
            // 
            _lblReportLanguage.AutoEllipsis = true;
            _lblReportLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            _lblReportLanguage.Location = new System.Drawing.Point(6, 6);
            _lblReportLanguage.Name = "_lblReportLanguage";
            _lblReportLanguage.Size = new System.Drawing.Size(319, 23);
            _lblReportLanguage.TabIndex = 1;
            _lblReportLanguage.Text = "_lblReportLanguage";
            // 
            // AppSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(331, 257);
            this.Controls.Add(panel2);
            this.Controls.Add(_pnlBottom);
            this.Controls.Add(panel1);
            this.Controls.Add(_pnlHeader);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "AppSettingsForm";
            _pnlHeader.ResumeLayout(false);
            _pnlBottom.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
