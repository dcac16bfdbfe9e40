using System.Drawing;
using System.Windows.Forms;

namespace TORRELIO.WinEasyHVAC.Controls
{
    /// <summary>
    /// Shows an image enlarged in a window of its own; a click on the image closes it.
    /// </summary>
    public class TorrelioZoomForm : Form
    {
        private readonly PictureBox _pbImage = new PictureBox
        {
            Dock = DockStyle.Fill,
            SizeMode = PictureBoxSizeMode.Zoom,
            BackColor = Color.White
        };

        public TorrelioZoomForm()
        {
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Controls.Add(_pbImage);
            _pbImage.Click += (sender, e) => Close();
        }

        internal void ShowImage(Image image, IWin32Window owner)
        {
            _pbImage.Image = image;
            ShowDialog(owner);
        }
    }
}
