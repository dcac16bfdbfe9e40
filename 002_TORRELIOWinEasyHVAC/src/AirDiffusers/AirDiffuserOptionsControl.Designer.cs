namespace TORRELIO.WinEasyHVAC.AirDiffusers
{
    partial class AirDiffuserOptionsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlDamperType = new System.Windows.Forms.Panel();
            this._cboDamperType = new System.Windows.Forms.ComboBox();
            this._lblDamperType = new System.Windows.Forms.Label();
            this._pnlDamperControlType = new System.Windows.Forms.Panel();
            this._cboDamperControlType = new System.Windows.Forms.ComboBox();
            this._lblDamperControlType = new System.Windows.Forms.Label();
            this._pnlMountingType = new System.Windows.Forms.Panel();
            this._cboMountingType = new System.Windows.Forms.ComboBox();
            this._lblMountingType = new System.Windows.Forms.Label();
            this._pnlFixingType = new System.Windows.Forms.Panel();
            this._cboFixingType = new System.Windows.Forms.ComboBox();
            this._lblFixingType = new System.Windows.Forms.Label();
            this._pnlPlenumType = new System.Windows.Forms.Panel();
            this._cboPlenumType = new System.Windows.Forms.ComboBox();
            this._lblPlenumType = new System.Windows.Forms.Label();
            this._pnlFinishType = new System.Windows.Forms.Panel();
            this._cboFinishType = new System.Windows.Forms.ComboBox();
            this._lblFinishType = new System.Windows.Forms.Label();
            this._pnlOtherOptions = new System.Windows.Forms.Panel();
            this._chkFilter = new System.Windows.Forms.CheckBox();
            this._chkMetallicScreenAgainstInsects = new System.Windows.Forms.CheckBox();
            this._chkFilterHousing = new System.Windows.Forms.CheckBox();
            this._chkThermoacusticInsulation = new System.Windows.Forms.CheckBox();
            this._chkPairOfTerminalExtremities = new System.Windows.Forms.CheckBox();
            this._chkAccess = new System.Windows.Forms.CheckBox();
            this._pnlDamperType.SuspendLayout();
            this._pnlDamperControlType.SuspendLayout();
            this._pnlMountingType.SuspendLayout();
            this._pnlFixingType.SuspendLayout();
            this._pnlPlenumType.SuspendLayout();
            this._pnlFinishType.SuspendLayout();
            this._pnlOtherOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlDamperType
            // 
            this._pnlDamperType.Controls.Add(this._cboDamperType);
            this._pnlDamperType.Controls.Add(this._lblDamperType);
            this._pnlDamperType.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlDamperType.Location = new System.Drawing.Point(0, 0);
            this._pnlDamperType.Name = "_pnlDamperType";
            this._pnlDamperType.Size = new System.Drawing.Size(300, 52);
            this._pnlDamperType.TabIndex = 0;
            // 
            // _cboDamperType
            // 
            this._cboDamperType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cboDamperType.FormattingEnabled = true;
            this._cboDamperType.Location = new System.Drawing.Point(3, 26);
            this._cboDamperType.Name = "_cboDamperType";
            this._cboDamperType.Size = new System.Drawing.Size(294, 21);
            this._cboDamperType.TabIndex = 1;
            // 
            // _lblDamperType
            // 
            this._lblDamperType.AutoEllipsis = true;
            this._lblDamperType.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblDamperType.Location = new System.Drawing.Point(0, 0);
            this._lblDamperType.Name = "_lblDamperType";
            this._lblDamperType.Size = new System.Drawing.Size(300, 23);
            this._lblDamperType.TabIndex = 0;
            this._lblDamperType.Text = "_lblDamperType";
            // 
            // _pnlDamperControlType
            // 
            this._pnlDamperControlType.Controls.Add(this._cboDamperControlType);
            this._pnlDamperControlType.Controls.Add(this._lblDamperControlType);
            this._pnlDamperControlType.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlDamperControlType.Location = new System.Drawing.Point(0, 52);
            this._pnlDamperControlType.Name = "_pnlDamperControlType";
            this._pnlDamperControlType.Size = new System.Drawing.Size(300, 52);
            this._pnlDamperControlType.TabIndex = 1;
            // 
            // _cboDamperControlType
            // 
            this._cboDamperControlType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cboDamperControlType.FormattingEnabled = true;
            this._cboDamperControlType.Location = new System.Drawing.Point(3, 26);
            this._cboDamperControlType.Name = "_cboDamperControlType";
            this._cboDamperControlType.Size = new System.Drawing.Size(294, 21);
            this._cboDamperControlType.TabIndex = 1;
            // 
            // _lblDamperControlType
            // 
            this._lblDamperControlType.AutoEllipsis = true;
            this._lblDamperControlType.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblDamperControlType.Location = new System.Drawing.Point(0, 0);
            this._lblDamperControlType.Name = "_lblDamperControlType";
            this._lblDamperControlType.Size = new System.Drawing.Size(300, 23);
            this._lblDamperControlType.TabIndex = 0;
            this._lblDamperControlType.Text = "_lblDamperControlType";
            // 
            // _pnlMountingType
            // 
            this._pnlMountingType.Controls.Add(this._cboMountingType);
            this._pnlMountingType.Controls.Add(this._lblMountingType);
            this._pnlMountingType.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlMountingType.Location = new System.Drawing.Point(0, 104);
            this._pnlMountingType.Name = "_pnlMountingType";
            this._pnlMountingType.Size = new System.Drawing.Size(300, 52);
            this._pnlMountingType.TabIndex = 2;
            // 
            // _cboMountingType
            // 
            this._cboMountingType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cboMountingType.FormattingEnabled = true;
            this._cboMountingType.Location = new System.Drawing.Point(3, 26);
            this._cboMountingType.Name = "_cboMountingType";
            this._cboMountingType.Size = new System.Drawing.Size(294, 21);
            this._cboMountingType.TabIndex = 1;
            // 
            // _lblMountingType
            // 
            this._lblMountingType.AutoEllipsis = true;
            this._lblMountingType.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblMountingType.Location = new System.Drawing.Point(0, 0);
            this._lblMountingType.Name = "_lblMountingType";
            this._lblMountingType.Size = new System.Drawing.Size(300, 23);
            this._lblMountingType.TabIndex = 0;
            this._lblMountingType.Text = "_lblMountingType";
            // 
            // _pnlFixingType
            // 
            this._pnlFixingType.Controls.Add(this._cboFixingType);
            this._pnlFixingType.Controls.Add(this._lblFixingType);
            this._pnlFixingType.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlFixingType.Location = new System.Drawing.Point(0, 156);
            this._pnlFixingType.Name = "_pnlFixingType";
            this._pnlFixingType.Size = new System.Drawing.Size(300, 52);
            this._pnlFixingType.TabIndex = 3;
            // 
            // _cboFixingType
            // 
            this._cboFixingType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cboFixingType.FormattingEnabled = true;
            this._cboFixingType.Location = new System.Drawing.Point(3, 26);
            this._cboFixingType.Name = "_cboFixingType";
            this._cboFixingType.Size = new System.Drawing.Size(294, 21);
            this._cboFixingType.TabIndex = 1;
            // 
            // _lblFixingType
            // 
            this._lblFixingType.AutoEllipsis = true;
            this._lblFixingType.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblFixingType.Location = new System.Drawing.Point(0, 0);
            this._lblFixingType.Name = "_lblFixingType";
            this._lblFixingType.Size = new System.Drawing.Size(300, 23);
            this._lblFixingType.TabIndex = 0;
            this._lblFixingType.Text = "_lblFixingType";
            // 
            // _pnlPlenumType
            // 
            this._pnlPlenumType.Controls.Add(this._cboPlenumType);
            this._pnlPlenumType.Controls.Add(this._lblPlenumType);
            this._pnlPlenumType.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlPlenumType.Location = new System.Drawing.Point(0, 208);
            this._pnlPlenumType.Name = "_pnlPlenumType";
            this._pnlPlenumType.Size = new System.Drawing.Size(300, 52);
            this._pnlPlenumType.TabIndex = 4;
            // 
            // _cboPlenumType
            // 
            this._cboPlenumType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cboPlenumType.FormattingEnabled = true;
            this._cboPlenumType.Location = new System.Drawing.Point(3, 26);
            this._cboPlenumType.Name = "_cboPlenumType";
            this._cboPlenumType.Size = new System.Drawing.Size(294, 21);
            this._cboPlenumType.TabIndex = 1;
            // 
            // _lblPlenumType
            // 
            this._lblPlenumType.AutoEllipsis = true;
            this._lblPlenumType.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblPlenumType.Location = new System.Drawing.Point(0, 0);
            this._lblPlenumType.Name = "_lblPlenumType";
            this._lblPlenumType.Size = new System.Drawing.Size(300, 23);
            this._lblPlenumType.TabIndex = 0;
            this._lblPlenumType.Text = "_lblPlenumType";
            // 
            // _pnlFinishType
            // 
            this._pnlFinishType.Controls.Add(this._cboFinishType);
            this._pnlFinishType.Controls.Add(this._lblFinishType);
            this._pnlFinishType.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlFinishType.Location = new System.Drawing.Point(0, 260);
            this._pnlFinishType.Name = "_pnlFinishType";
            this._pnlFinishType.Size = new System.Drawing.Size(300, 52);
            this._pnlFinishType.TabIndex = 5;
            // 
            // _cboFinishType
            // 
            this._cboFinishType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cboFinishType.FormattingEnabled = true;
            this._cboFinishType.Location = new System.Drawing.Point(3, 26);
            this._cboFinishType.Name = "_cboFinishType";
            this._cboFinishType.Size = new System.Drawing.Size(294, 21);
            this._cboFinishType.TabIndex = 1;
            // 
            // _lblFinishType
            // 
            this._lblFinishType.AutoEllipsis = true;
            this._lblFinishType.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblFinishType.Location = new System.Drawing.Point(0, 0);
            this._lblFinishType.Name = "_lblFinishType";
            this._lblFinishType.Size = new System.Drawing.Size(300, 23);
            this._lblFinishType.TabIndex = 0;
            this._lblFinishType.Text = "_lblFinishType";
            // 
            // _pnlOtherOptions
            // 
            this._pnlOtherOptions.Controls.Add(this._chkFilter);
            this._pnlOtherOptions.Controls.Add(this._chkMetallicScreenAgainstInsects);
            this._pnlOtherOptions.Controls.Add(this._chkFilterHousing);
            this._pnlOtherOptions.Controls.Add(this._chkThermoacusticInsulation);
            this._pnlOtherOptions.Controls.Add(this._chkPairOfTerminalExtremities);
            this._pnlOtherOptions.Controls.Add(this._chkAccess);
            this._pnlOtherOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOtherOptions.Location = new System.Drawing.Point(0, 312);
            this._pnlOtherOptions.Name = "_pnlOtherOptions";
            this._pnlOtherOptions.Padding = new System.Windows.Forms.Padding(8, 4, 0, 0);
            this._pnlOtherOptions.Size = new System.Drawing.Size(300, 112);
            this._pnlOtherOptions.TabIndex = 6;
            // 
            // _chkFilter
            // 
            this._chkFilter.AutoSize = true;
            this._chkFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this._chkFilter.Location = new System.Drawing.Point(8, 89);
            this._chkFilter.Name = "_chkFilter";
            this._chkFilter.Size = new System.Drawing.Size(292, 17);
            this._chkFilter.TabIndex = 5;
            this._chkFilter.Text = "_chkFilter";
            this._chkFilter.UseVisualStyleBackColor = true;
            // 
            // _chkMetallicScreenAgainstInsects
            // 
            this._chkMetallicScreenAgainstInsects.AutoSize = true;
            this._chkMetallicScreenAgainstInsects.Dock = System.Windows.Forms.DockStyle.Top;
            this._chkMetallicScreenAgainstInsects.Location = new System.Drawing.Point(8, 72);
            this._chkMetallicScreenAgainstInsects.Name = "_chkMetallicScreenAgainstInsects";
            this._chkMetallicScreenAgainstInsects.Size = new System.Drawing.Size(292, 17);
            this._chkMetallicScreenAgainstInsects.TabIndex = 4;
            this._chkMetallicScreenAgainstInsects.Text = "_chkMetallicScreenAgainstInsects";
            this._chkMetallicScreenAgainstInsects.UseVisualStyleBackColor = true;
            // 
            // _chkFilterHousing
            // 
            this._chkFilterHousing.AutoSize = true;
            this._chkFilterHousing.Dock = System.Windows.Forms.DockStyle.Top;
            this._chkFilterHousing.Location = new System.Drawing.Point(8, 55);
            this._chkFilterHousing.Name = "_chkFilterHousing";
            this._chkFilterHousing.Size = new System.Drawing.Size(292, 17);
            this._chkFilterHousing.TabIndex = 3;
            this._chkFilterHousing.Text = "_chkFilterHousing";
            this._chkFilterHousing.UseVisualStyleBackColor = true;
            // 
            // _chkThermoacusticInsulation
            // 
            this._chkThermoacusticInsulation.AutoSize = true;
            this._chkThermoacusticInsulation.Dock = System.Windows.Forms.DockStyle.Top;
            this._chkThermoacusticInsulation.Location = new System.Drawing.Point(8, 38);
            this._chkThermoacusticInsulation.Name = "_chkThermoacusticInsulation";
            this._chkThermoacusticInsulation.Size = new System.Drawing.Size(292, 17);
            this._chkThermoacusticInsulation.TabIndex = 2;
            this._chkThermoacusticInsulation.Text = "_chkThermoacusticInsulation";
            this._chkThermoacusticInsulation.UseVisualStyleBackColor = true;
            // 
            // _chkPairOfTerminalExtremities
            // 
            this._chkPairOfTerminalExtremities.AutoSize = true;
            this._chkPairOfTerminalExtremities.Dock = System.Windows.Forms.DockStyle.Top;
            this._chkPairOfTerminalExtremities.Location = new System.Drawing.Point(8, 21);
            this._chkPairOfTerminalExtremities.Name = "_chkPairOfTerminalExtremities";
            this._chkPairOfTerminalExtremities.Size = new System.Drawing.Size(292, 17);
            this._chkPairOfTerminalExtremities.TabIndex = 1;
            this._chkPairOfTerminalExtremities.Text = "_chkPairOfTerminalExtremities";
            this._chkPairOfTerminalExtremities.UseVisualStyleBackColor = true;
            // 
            // _chkAccess
            // 
            this._chkAccess.AutoSize = true;
            this._chkAccess.Dock = System.Windows.Forms.DockStyle.Top;
            this._chkAccess.Location = new System.Drawing.Point(8, 4);
            this._chkAccess.Name = "_chkAccess";
            this._chkAccess.Size = new System.Drawing.Size(292, 17);
            this._chkAccess.TabIndex = 0;
            this._chkAccess.Text = "_chkAccess";
            this._chkAccess.UseVisualStyleBackColor = true;
            // 
            // AirDiffuserOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.Controls.Add(this._pnlOtherOptions);
            this.Controls.Add(this._pnlFinishType);
            this.Controls.Add(this._pnlPlenumType);
            this.Controls.Add(this._pnlFixingType);
            this.Controls.Add(this._pnlMountingType);
            this.Controls.Add(this._pnlDamperControlType);
            this.Controls.Add(this._pnlDamperType);
            this.Name = "AirDiffuserOptionsControl";
            this.Size = new System.Drawing.Size(300, 426);
            this._pnlDamperType.ResumeLayout(false);
            this._pnlDamperControlType.ResumeLayout(false);
            this._pnlMountingType.ResumeLayout(false);
            this._pnlFixingType.ResumeLayout(false);
            this._pnlPlenumType.ResumeLayout(false);
            this._pnlFinishType.ResumeLayout(false);
            this._pnlOtherOptions.ResumeLayout(false);
            this._pnlOtherOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _pnlDamperType;
        private System.Windows.Forms.Label _lblDamperType;
        private System.Windows.Forms.ComboBox _cboDamperType;
        private System.Windows.Forms.Panel _pnlDamperControlType;
        private System.Windows.Forms.ComboBox _cboDamperControlType;
        private System.Windows.Forms.Label _lblDamperControlType;
        private System.Windows.Forms.Panel _pnlMountingType;
        private System.Windows.Forms.ComboBox _cboMountingType;
        private System.Windows.Forms.Label _lblMountingType;
        private System.Windows.Forms.Panel _pnlFixingType;
        private System.Windows.Forms.ComboBox _cboFixingType;
        private System.Windows.Forms.Label _lblFixingType;
        private System.Windows.Forms.Panel _pnlPlenumType;
        private System.Windows.Forms.ComboBox _cboPlenumType;
        private System.Windows.Forms.Label _lblPlenumType;
        private System.Windows.Forms.Panel _pnlFinishType;
        private System.Windows.Forms.ComboBox _cboFinishType;
        private System.Windows.Forms.Label _lblFinishType;
        private System.Windows.Forms.Panel _pnlOtherOptions;
        private System.Windows.Forms.CheckBox _chkAccess;
        private System.Windows.Forms.CheckBox _chkPairOfTerminalExtremities;
        private System.Windows.Forms.CheckBox _chkThermoacusticInsulation;
        private System.Windows.Forms.CheckBox _chkFilterHousing;
        private System.Windows.Forms.CheckBox _chkMetallicScreenAgainstInsects;
        private System.Windows.Forms.CheckBox _chkFilter;
    }
}
