namespace TORRELIO.WinEasyHVAC.Tools
{
    partial class DbToolForm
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

        #region GuiDesigner

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _pnlBottom = new System.Windows.Forms.Panel();
            _btnCancel = new System.Windows.Forms.Button();
            _btnOk = new System.Windows.Forms.Button();
            _pnlHeader = new System.Windows.Forms.Panel();
            _lblHeaderTitle = new System.Windows.Forms.Label();
            _lblImageHeader = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            _btnAskForDataBasePath = new System.Windows.Forms.Button();
            _txtDataBasePath = new System.Windows.Forms.TextBox();
            _lblDataBasePath = new System.Windows.Forms.Label();
            _btnEncript = new System.Windows.Forms.Button();
            _pnlBottom.SuspendLayout();
            _pnlHeader.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // _pnlBottom
            // 
            _pnlBottom.Controls.Add(_btnCancel);
            _pnlBottom.Controls.Add(_btnOk);
            _pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            _pnlBottom.Location = new System.Drawing.Point(0, 185);
            _pnlBottom.Name = "_pnlBottom";
            _pnlBottom.Size = new System.Drawing.Size(684, 50);
            _pnlBottom.TabIndex = 54;
            // 
            // _btnCancel
            // 
            _btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            _btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnCancel.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Cancel_w32;
            _btnCancel.Location = new System.Drawing.Point(534, 0);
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
            _btnOk.Location = new System.Drawing.Point(609, 0);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new System.Drawing.Size(75, 50);
            _btnOk.TabIndex = 3;
            _btnOk.UseVisualStyleBackColor = true;
            // 
            // _pnlHeader
            // 
            _pnlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(7)))), ((int)(((byte)(27)))));
            _pnlHeader.Controls.Add(_lblHeaderTitle);
            _pnlHeader.Controls.Add(_lblImageHeader);
            _pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            _pnlHeader.Location = new System.Drawing.Point(0, 0);
            _pnlHeader.Margin = new System.Windows.Forms.Padding(2);
            _pnlHeader.Name = "_pnlHeader";
            _pnlHeader.Size = new System.Drawing.Size(684, 57);
            _pnlHeader.TabIndex = 55;
            // 
            // _lblHeaderTitle
            // 
            _lblHeaderTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblHeaderTitle.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblHeaderTitle.ForeColor = System.Drawing.Color.White;
            _lblHeaderTitle.Location = new System.Drawing.Point(48, 0);
            _lblHeaderTitle.Name = "_lblHeaderTitle";
            _lblHeaderTitle.Size = new System.Drawing.Size(636, 57);
            _lblHeaderTitle.TabIndex = 2;
            _lblHeaderTitle.Text = "Data base tool";
            _lblHeaderTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblImageHeader
            // 
            _lblImageHeader.Dock = System.Windows.Forms.DockStyle.Left;
            _lblImageHeader.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.UserProfile48;
            _lblImageHeader.Location = new System.Drawing.Point(0, 0);
            _lblImageHeader.Name = "_lblImageHeader";
            _lblImageHeader.Size = new System.Drawing.Size(48, 57);
            _lblImageHeader.TabIndex = 2;
            // 
            // panel1
            // 
            panel1.Controls.Add(_btnAskForDataBasePath);
            panel1.Controls.Add(_txtDataBasePath);
            panel1.Controls.Add(_lblDataBasePath);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 57);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(6);
            panel1.Size = new System.Drawing.Size(684, 62);
            panel1.TabIndex = 56;
            // 
            // _btnAskForDataBasePath
            // 
            _btnAskForDataBasePath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            _btnAskForDataBasePath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnAskForDataBasePath.Location = new System.Drawing.Point(634, 29);
            _btnAskForDataBasePath.Name = "_btnAskForDataBasePath";
            _btnAskForDataBasePath.Size = new System.Drawing.Size(41, 23);
            _btnAskForDataBasePath.TabIndex = 57;
            _btnAskForDataBasePath.Text = "...";
            _btnAskForDataBasePath.UseVisualStyleBackColor = true;
            // 
            // _txtDataBasePath
            // 
            _txtDataBasePath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _txtDataBasePath.Location = new System.Drawing.Point(12, 30);
            _txtDataBasePath.Name = "_txtDataBasePath";
            _txtDataBasePath.Size = new System.Drawing.Size(616, 23);
            _txtDataBasePath.TabIndex = 2;
            // 
            // _lblDataBasePath
            // 
            _lblDataBasePath.AutoEllipsis = true;
            _lblDataBasePath.Dock = System.Windows.Forms.DockStyle.Top;
            _lblDataBasePath.Location = new System.Drawing.Point(6, 6);
            _lblDataBasePath.Name = "_lblDataBasePath";
            _lblDataBasePath.Size = new System.Drawing.Size(672, 23);
            _lblDataBasePath.TabIndex = 1;
            _lblDataBasePath.Text = "_lblDataBasePath";
            // 
            // _btnEncript
            // 
            _btnEncript.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btnEncript.Location = new System.Drawing.Point(12, 125);
            _btnEncript.Name = "_btnEncript";
            _btnEncript.Size = new System.Drawing.Size(178, 50);
            _btnEncript.TabIndex = 58;
            _btnEncript.Text = "Encriptar base de datos";
            _btnEncript.UseVisualStyleBackColor = true;
            // 
            // DbToolForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            ClientSize = new System.Drawing.Size(684, 235);
            Controls.Add(_btnEncript);
            Controls.Add(panel1);
            Controls.Add(_pnlHeader);
            Controls.Add(_pnlBottom);
            Location = new System.Drawing.Point(0, 0);
            Name = "DbToolForm";
            _pnlBottom.ResumeLayout(false);
            _pnlHeader.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Panel _pnlHeader;
        private System.Windows.Forms.Label _lblHeaderTitle;
        private System.Windows.Forms.Label _lblImageHeader;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label _lblDataBasePath;
        private System.Windows.Forms.TextBox _txtDataBasePath;
        private System.Windows.Forms.Button _btnAskForDataBasePath;
        private System.Windows.Forms.Button _btnEncript;
    }
}
