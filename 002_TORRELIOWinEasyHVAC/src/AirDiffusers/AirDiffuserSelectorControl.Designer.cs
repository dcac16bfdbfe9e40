namespace TORRELIO.WinEasyHVAC.AirDiffusers
{
    partial class AirDiffuserSelectorControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._pnlLeft = new System.Windows.Forms.Panel();
            this._btnBack = new System.Windows.Forms.Button();
            this._lblHeader2 = new System.Windows.Forms.Label();
            this._pnlCentralLeft = new System.Windows.Forms.Panel();
            this._rbNozzles = new System.Windows.Forms.RadioButton();
            this._rbLinears = new System.Windows.Forms.RadioButton();
            this._rbRotationals = new System.Windows.Forms.RadioButton();
            this._rbSupplyGrilles = new System.Windows.Forms.RadioButton();
            this._rbAll = new System.Windows.Forms.RadioButton();
            this._lblHeader1 = new System.Windows.Forms.Label();
            this._pnlCentralFill = new System.Windows.Forms.Panel();
            this._pnlFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this._rbSupplyDiffusers = new System.Windows.Forms.RadioButton();
            this._rbSpecialDiffusers = new System.Windows.Forms.RadioButton();
            this._rbExhaustElements = new System.Windows.Forms.RadioButton();
            this._rbAirIntakes = new System.Windows.Forms.RadioButton();
            this._rbOverPressureDampers = new System.Windows.Forms.RadioButton();
            this._rbVolumeControlDampers = new System.Windows.Forms.RadioButton();
            this._rbPlenumBoxes = new System.Windows.Forms.RadioButton();
            this._pnlLeft.SuspendLayout();
            this._pnlCentralLeft.SuspendLayout();
            this._pnlCentralFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlLeft
            // 
            this._pnlLeft.BackColor = System.Drawing.SystemColors.Control;
            this._pnlLeft.Controls.Add(this._btnBack);
            this._pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlLeft.Location = new System.Drawing.Point(0, 0);
            this._pnlLeft.Margin = new System.Windows.Forms.Padding(0);
            this._pnlLeft.Name = "_pnlLeft";
            this._pnlLeft.Size = new System.Drawing.Size(46, 237);
            this._pnlLeft.TabIndex = 4;
            // 
            // _btnBack
            // 
            this._btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnBack.Dock = System.Windows.Forms.DockStyle.Top;
            this._btnBack.FlatAppearance.BorderSize = 0;
            this._btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnBack.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Back_w32;
            this._btnBack.Location = new System.Drawing.Point(0, 0);
            this._btnBack.Name = "_btnBack";
            this._btnBack.Size = new System.Drawing.Size(46, 48);
            this._btnBack.TabIndex = 10;
            this._btnBack.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this._btnBack.UseVisualStyleBackColor = true;
            // 
            // _lblHeader2
            // 
            this._lblHeader2.AutoEllipsis = true;
            this._lblHeader2.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblHeader2.Font = new System.Drawing.Font("Segoe UI Light", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHeader2.Location = new System.Drawing.Point(0, 0);
            this._lblHeader2.Name = "_lblHeader2";
            this._lblHeader2.Size = new System.Drawing.Size(218, 48);
            this._lblHeader2.TabIndex = 5;
            this._lblHeader2.Text = "_lblHeader2";
            this._lblHeader2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _pnlCentralLeft
            // 
            this._pnlCentralLeft.AutoScroll = true;
            this._pnlCentralLeft.Controls.Add(this._rbPlenumBoxes);
            this._pnlCentralLeft.Controls.Add(this._rbVolumeControlDampers);
            this._pnlCentralLeft.Controls.Add(this._rbOverPressureDampers);
            this._pnlCentralLeft.Controls.Add(this._rbAirIntakes);
            this._pnlCentralLeft.Controls.Add(this._rbLinears);
            this._pnlCentralLeft.Controls.Add(this._rbRotationals);
            this._pnlCentralLeft.Controls.Add(this._rbNozzles);
            this._pnlCentralLeft.Controls.Add(this._rbExhaustElements);
            this._pnlCentralLeft.Controls.Add(this._rbSpecialDiffusers);
            this._pnlCentralLeft.Controls.Add(this._rbSupplyDiffusers);
            this._pnlCentralLeft.Controls.Add(this._rbSupplyGrilles);
            this._pnlCentralLeft.Controls.Add(this._rbAll);
            this._pnlCentralLeft.Controls.Add(this._lblHeader1);
            this._pnlCentralLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlCentralLeft.Location = new System.Drawing.Point(46, 0);
            this._pnlCentralLeft.Name = "_pnlCentralLeft";
            this._pnlCentralLeft.Size = new System.Drawing.Size(183, 237);
            this._pnlCentralLeft.TabIndex = 6;
            // 
            // _rbNozzles
            // 
            this._rbNozzles.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbNozzles.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbNozzles.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbNozzles.Location = new System.Drawing.Point(0, 248);
            this._rbNozzles.Name = "_rbNozzles";
            this._rbNozzles.Size = new System.Drawing.Size(166, 40);
            this._rbNozzles.TabIndex = 13;
            this._rbNozzles.TabStop = true;
            this._rbNozzles.Text = "_rbNozzles";
            this._rbNozzles.UseVisualStyleBackColor = true;
            // 
            // _rbLinears
            // 
            this._rbLinears.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbLinears.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbLinears.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbLinears.Location = new System.Drawing.Point(0, 328);
            this._rbLinears.Name = "_rbLinears";
            this._rbLinears.Size = new System.Drawing.Size(166, 40);
            this._rbLinears.TabIndex = 11;
            this._rbLinears.TabStop = true;
            this._rbLinears.Text = "_rbLinears";
            this._rbLinears.UseVisualStyleBackColor = true;
            // 
            // _rbRotationals
            // 
            this._rbRotationals.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbRotationals.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbRotationals.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbRotationals.Location = new System.Drawing.Point(0, 288);
            this._rbRotationals.Name = "_rbRotationals";
            this._rbRotationals.Size = new System.Drawing.Size(166, 40);
            this._rbRotationals.TabIndex = 10;
            this._rbRotationals.TabStop = true;
            this._rbRotationals.Text = "_rbRotationals";
            this._rbRotationals.UseVisualStyleBackColor = true;
            // 
            // _rbSupplyGrilles
            // 
            this._rbSupplyGrilles.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbSupplyGrilles.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbSupplyGrilles.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbSupplyGrilles.Location = new System.Drawing.Point(0, 88);
            this._rbSupplyGrilles.Name = "_rbSupplyGrilles";
            this._rbSupplyGrilles.Size = new System.Drawing.Size(166, 40);
            this._rbSupplyGrilles.TabIndex = 9;
            this._rbSupplyGrilles.TabStop = true;
            this._rbSupplyGrilles.Text = "_rbSupplyGrilles";
            this._rbSupplyGrilles.UseVisualStyleBackColor = true;
            // 
            // _rbAll
            // 
            this._rbAll.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbAll.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbAll.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbAll.Location = new System.Drawing.Point(0, 48);
            this._rbAll.Name = "_rbAll";
            this._rbAll.Size = new System.Drawing.Size(166, 40);
            this._rbAll.TabIndex = 12;
            this._rbAll.TabStop = true;
            this._rbAll.Text = "_rbAll";
            this._rbAll.UseVisualStyleBackColor = true;
            // 
            // _lblHeader1
            // 
            this._lblHeader1.AutoEllipsis = true;
            this._lblHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblHeader1.Font = new System.Drawing.Font("Segoe UI Light", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHeader1.Location = new System.Drawing.Point(0, 0);
            this._lblHeader1.Name = "_lblHeader1";
            this._lblHeader1.Size = new System.Drawing.Size(166, 48);
            this._lblHeader1.TabIndex = 6;
            this._lblHeader1.Text = "_lblHeader1";
            this._lblHeader1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _pnlCentralFill
            // 
            this._pnlCentralFill.Controls.Add(this._pnlFlowLayout);
            this._pnlCentralFill.Controls.Add(this._lblHeader2);
            this._pnlCentralFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlCentralFill.Location = new System.Drawing.Point(229, 0);
            this._pnlCentralFill.Name = "_pnlCentralFill";
            this._pnlCentralFill.Size = new System.Drawing.Size(218, 237);
            this._pnlCentralFill.TabIndex = 7;
            // 
            // _pnlFlowLayout
            // 
            this._pnlFlowLayout.AutoScroll = true;
            this._pnlFlowLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlFlowLayout.Location = new System.Drawing.Point(0, 48);
            this._pnlFlowLayout.Name = "_pnlFlowLayout";
            this._pnlFlowLayout.Size = new System.Drawing.Size(218, 189);
            this._pnlFlowLayout.TabIndex = 8;
            // 
            // _rbSupplyDiffusers
            // 
            this._rbSupplyDiffusers.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbSupplyDiffusers.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbSupplyDiffusers.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbSupplyDiffusers.Location = new System.Drawing.Point(0, 128);
            this._rbSupplyDiffusers.Name = "_rbSupplyDiffusers";
            this._rbSupplyDiffusers.Size = new System.Drawing.Size(166, 40);
            this._rbSupplyDiffusers.TabIndex = 14;
            this._rbSupplyDiffusers.TabStop = true;
            this._rbSupplyDiffusers.Text = "_rbSupplyDiffusers";
            this._rbSupplyDiffusers.UseVisualStyleBackColor = true;
            // 
            // _rbSpecialDiffusers
            // 
            this._rbSpecialDiffusers.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbSpecialDiffusers.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbSpecialDiffusers.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbSpecialDiffusers.Location = new System.Drawing.Point(0, 168);
            this._rbSpecialDiffusers.Name = "_rbSpecialDiffusers";
            this._rbSpecialDiffusers.Size = new System.Drawing.Size(166, 40);
            this._rbSpecialDiffusers.TabIndex = 15;
            this._rbSpecialDiffusers.TabStop = true;
            this._rbSpecialDiffusers.Text = "_rbSpecialDiffusers";
            this._rbSpecialDiffusers.UseVisualStyleBackColor = true;
            // 
            // _rbExhaustElements
            // 
            this._rbExhaustElements.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbExhaustElements.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbExhaustElements.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbExhaustElements.Location = new System.Drawing.Point(0, 208);
            this._rbExhaustElements.Name = "_rbExhaustElements";
            this._rbExhaustElements.Size = new System.Drawing.Size(166, 40);
            this._rbExhaustElements.TabIndex = 16;
            this._rbExhaustElements.TabStop = true;
            this._rbExhaustElements.Text = "_rbExhaustElements";
            this._rbExhaustElements.UseVisualStyleBackColor = true;
            // 
            // _rbAirIntakes
            // 
            this._rbAirIntakes.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbAirIntakes.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbAirIntakes.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbAirIntakes.Location = new System.Drawing.Point(0, 368);
            this._rbAirIntakes.Name = "_rbAirIntakes";
            this._rbAirIntakes.Size = new System.Drawing.Size(166, 40);
            this._rbAirIntakes.TabIndex = 17;
            this._rbAirIntakes.TabStop = true;
            this._rbAirIntakes.Text = "_rbAirIntakes";
            this._rbAirIntakes.UseVisualStyleBackColor = true;
            // 
            // _rbOverPressureDampers
            // 
            this._rbOverPressureDampers.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbOverPressureDampers.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbOverPressureDampers.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbOverPressureDampers.Location = new System.Drawing.Point(0, 408);
            this._rbOverPressureDampers.Name = "_rbOverPressureDampers";
            this._rbOverPressureDampers.Size = new System.Drawing.Size(166, 40);
            this._rbOverPressureDampers.TabIndex = 18;
            this._rbOverPressureDampers.TabStop = true;
            this._rbOverPressureDampers.Text = "_rbOverPressureDampers";
            this._rbOverPressureDampers.UseVisualStyleBackColor = true;
            // 
            // _rbVolumeControlDampers
            // 
            this._rbVolumeControlDampers.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbVolumeControlDampers.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbVolumeControlDampers.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbVolumeControlDampers.Location = new System.Drawing.Point(0, 448);
            this._rbVolumeControlDampers.Name = "_rbVolumeControlDampers";
            this._rbVolumeControlDampers.Size = new System.Drawing.Size(166, 40);
            this._rbVolumeControlDampers.TabIndex = 19;
            this._rbVolumeControlDampers.TabStop = true;
            this._rbVolumeControlDampers.Text = "_rbVolumeControlDampers";
            this._rbVolumeControlDampers.UseVisualStyleBackColor = true;
            // 
            // _rbPlenumBoxes
            // 
            this._rbPlenumBoxes.Appearance = System.Windows.Forms.Appearance.Button;
            this._rbPlenumBoxes.Dock = System.Windows.Forms.DockStyle.Top;
            this._rbPlenumBoxes.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rbPlenumBoxes.Location = new System.Drawing.Point(0, 488);
            this._rbPlenumBoxes.Name = "_rbPlenumBoxes";
            this._rbPlenumBoxes.Size = new System.Drawing.Size(166, 40);
            this._rbPlenumBoxes.TabIndex = 20;
            this._rbPlenumBoxes.TabStop = true;
            this._rbPlenumBoxes.Text = "_rbPlenumBoxes";
            this._rbPlenumBoxes.UseVisualStyleBackColor = true;
            // 
            // AirDiffuserSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._pnlCentralFill);
            this.Controls.Add(this._pnlCentralLeft);
            this.Controls.Add(this._pnlLeft);
            this.Name = "AirDiffuserSelectorControl";
            this.Size = new System.Drawing.Size(447, 237);
            this._pnlLeft.ResumeLayout(false);
            this._pnlCentralLeft.ResumeLayout(false);
            this._pnlCentralFill.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel _pnlLeft;
        private System.Windows.Forms.Button _btnBack;
        private System.Windows.Forms.Label _lblHeader2;
        private System.Windows.Forms.Panel _pnlCentralLeft;
        private System.Windows.Forms.Panel _pnlCentralFill;
        private System.Windows.Forms.FlowLayoutPanel _pnlFlowLayout;
        private System.Windows.Forms.Label _lblHeader1;
        private System.Windows.Forms.RadioButton _rbSupplyGrilles;
        private System.Windows.Forms.RadioButton _rbRotationals;
        private System.Windows.Forms.RadioButton _rbLinears;
        private System.Windows.Forms.RadioButton _rbAll;
        private System.Windows.Forms.RadioButton _rbNozzles;
        private System.Windows.Forms.RadioButton _rbExhaustElements;
        private System.Windows.Forms.RadioButton _rbSpecialDiffusers;
        private System.Windows.Forms.RadioButton _rbSupplyDiffusers;
        private System.Windows.Forms.RadioButton _rbPlenumBoxes;
        private System.Windows.Forms.RadioButton _rbVolumeControlDampers;
        private System.Windows.Forms.RadioButton _rbOverPressureDampers;
        private System.Windows.Forms.RadioButton _rbAirIntakes;
    }
}
