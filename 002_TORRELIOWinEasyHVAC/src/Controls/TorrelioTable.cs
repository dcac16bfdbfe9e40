using System.Data;
using System.Windows.Forms;
using TORRELIO.WinEasyHVAC.Common.Ui;

namespace TORRELIO.WinEasyHVAC.Controls
{
    /// <summary>
    /// A read-only table that shows a DataTable as it is, such as the "Parameter"/"Value" table of
    /// a calculation's performances.
    /// </summary>
    public class TorrelioTable : TorrelioControlBase
    {
        /// <summary>
        /// A read-only grid with no add row and no row headers shows only the table's own rows,
        /// with the columns filling the width.
        /// </summary>
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };

        public TorrelioTable()
        {
            Controls.Add(_grid);
        }

        public override void ApplyTheme()
        {
            var theme = Program.AppTheme;
            // Turning header visual styles off is needed; otherwise the visual style overrides the
            // header colours set below.
            _grid.EnableHeadersVisualStyles = false;
            _grid.BackgroundColor = theme.FormBackgroundColor;
            _grid.Font = theme.ThemeFont;
            _grid.ForeColor = theme.FormForeColor;
            _grid.GridColor = theme.ElegantColor;
            _grid.BorderStyle = BorderStyle.None;
            _grid.ColumnHeadersDefaultCellStyle.BackColor = theme.HighLightColor;
            _grid.ColumnHeadersDefaultCellStyle.ForeColor = theme.ThemeForeColor;
            _grid.DefaultCellStyle.SelectionBackColor = theme.HighLightColor2;
            _grid.DefaultCellStyle.SelectionForeColor = theme.ThemeForeColor;
        }

        internal void Init(DataTable dt)
        {
            SuspendEvents();
            // The DataTable is bound rather than copied, so later changes to dt show in the grid.
            // Binding happens while events are suspended.
            _grid.DataSource = dt;
            ResumeEvents();
        }
    }
}
