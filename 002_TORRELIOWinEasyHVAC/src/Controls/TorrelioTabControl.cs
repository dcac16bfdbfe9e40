using System.Drawing;
using System.Windows.Forms;

namespace TORRELIO.WinEasyHVAC.Controls
{
    /// <summary>
    /// A flat tab strip: the selected tab is marked by a bar of the theme's highlight colour,
    /// IndicatorHeight pixels high, under its text.
    /// </summary>
    public class TorrelioTabControl : TabControl
    {
        public TorrelioTabControl()
        {
            // Without owner drawing, OnDrawItem below is never raised and the tabs keep the stock
            // look.
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public int IndicatorHeight { get; set; }

        public void ApplyTheme()
        {
            Program.AppTheme.ApplyStyleToStandardTabControl(this);
            Invalidate();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            var bounds = GetTabRect(e.Index);
            var theme = Program.AppTheme;
            using (var back = new SolidBrush(theme.StandardInputBackColor))
            {
                e.Graphics.FillRectangle(back, bounds);
            }
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, bounds, theme.StandardInputForeColor);
            if (e.Index == SelectedIndex)
            {
                using (var indicator = new SolidBrush(theme.HighLightColor))
                {
                    // The bar covers the bottom IndicatorHeight pixels of the tab's own bounds. At
                    // the default of 0 nothing is drawn.
                    e.Graphics.FillRectangle(indicator, bounds.Left, bounds.Bottom - IndicatorHeight, bounds.Width, IndicatorHeight);
                }
            }
            base.OnDrawItem(e);
        }
    }
}
