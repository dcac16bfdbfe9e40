using System.Windows.Forms;

namespace TORRELIO.WinEasyHVAC.Controls
{
    public partial class TorrelioCard : Common.Ui.TorrelioControlBase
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            _pnlBottom = new System.Windows.Forms.Panel();
            _btn = new System.Windows.Forms.Button();
            _pnlTexts = new System.Windows.Forms.Panel();
            _lblContent = new System.Windows.Forms.Label();
            _lblTitle = new System.Windows.Forms.Label();
            _pnlImage = new System.Windows.Forms.Panel();
            _pbImage = new System.Windows.Forms.PictureBox();
            _pnlBottom.SuspendLayout();
            _pnlTexts.SuspendLayout();
            _pnlImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_pbImage)).BeginInit();
            SuspendLayout();
            // 
            // _pnlBottom
            // 
            _pnlBottom.Controls.Add(_btn);
            _pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            _pnlBottom.Location = new System.Drawing.Point(0, 260);
            _pnlBottom.Name = "_pnlBottom";
            _pnlBottom.Padding = new System.Windows.Forms.Padding(4);
            _pnlBottom.Size = new System.Drawing.Size(250, 40);
            _pnlBottom.TabIndex = 2;
            // 
            // _btn
            // 
            _btn.BackColor = System.Drawing.Color.FromArgb(226, 7, 27);
            _btn.Dock = System.Windows.Forms.DockStyle.Fill;
            _btn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 7, 27);
            _btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _btn.Location = new System.Drawing.Point(4, 4);
            _btn.Name = "_btn";
            _btn.Size = new System.Drawing.Size(242, 32);
            _btn.TabIndex = 92;
            _btn.UseVisualStyleBackColor = false;
            // 
            // _pnlTexts
            // 
            _pnlTexts.Controls.Add(_lblContent);
            _pnlTexts.Controls.Add(_lblTitle);
            _pnlTexts.Dock = System.Windows.Forms.DockStyle.Bottom;
            _pnlTexts.Location = new System.Drawing.Point(0, 168);
            _pnlTexts.Name = "_pnlTexts";
            _pnlTexts.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            _pnlTexts.Size = new System.Drawing.Size(250, 92);
            _pnlTexts.TabIndex = 3;
            // 
            // _lblContent
            // 
            _lblContent.AutoEllipsis = true;
            _lblContent.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblContent.Location = new System.Drawing.Point(4, 31);
            _lblContent.Name = "_lblContent";
            _lblContent.Size = new System.Drawing.Size(242, 61);
            _lblContent.TabIndex = 1;
            _lblContent.Text = "_lblContent";
            // 
            // _lblTitle
            // 
            _lblTitle.AutoEllipsis = true;
            _lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            _lblTitle.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _lblTitle.Location = new System.Drawing.Point(4, 4);
            _lblTitle.Name = "_lblTitle";
            _lblTitle.Size = new System.Drawing.Size(242, 27);
            _lblTitle.TabIndex = 0;
            _lblTitle.Text = "_lblTitle";
            // 
            // _pnlImage
            // 
            _pnlImage.Controls.Add(_pbImage);
            _pnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
            _pnlImage.Location = new System.Drawing.Point(0, 0);
            _pnlImage.Name = "_pnlImage";
            _pnlImage.Size = new System.Drawing.Size(250, 168);
            _pnlImage.TabIndex = 4;
            // 
            // _pbImage
            // 
            _pbImage.Dock = System.Windows.Forms.DockStyle.Fill;
            _pbImage.Location = new System.Drawing.Point(0, 0);
            _pbImage.Name = "_pbImage";
            _pbImage.Size = new System.Drawing.Size(250, 168);
            _pbImage.TabIndex = 0;
            _pbImage.TabStop = false;
            // 
            // TorrelioCard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(_pnlImage);
            Controls.Add(_pnlTexts);
            Controls.Add(_pnlBottom);
            Name = "TorrelioCard";
            Size = new System.Drawing.Size(250, 300);
            _pnlBottom.ResumeLayout(false);
            _pnlTexts.ResumeLayout(false);
            _pnlImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_pbImage)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Panel _pnlBottom;
        private Button _btn;
        private Panel _pnlTexts;
        private Label _lblContent;
        private Label _lblTitle;
        private Panel _pnlImage;
        private PictureBox _pbImage;
    }
}
