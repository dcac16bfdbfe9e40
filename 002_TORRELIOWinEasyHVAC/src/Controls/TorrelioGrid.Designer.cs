using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORRELIO.WinEasyHVAC.Controls
{
    public partial class TorrelioGrid : Common.Ui.TorrelioControlBase
    {
        public TorrelioGrid()
        {
            InitializeComponent();
        }

        public override void ApplyTheme()
        {
            _grid.EnableHeadersVisualStyles = false;
            _grid.BackColor = Program.AppTheme.FormBackgroundColor;
            _grid.BackgroundColor = _grid.BackColor;
            _grid.Font = Program.AppTheme.ThemeFont;
            _grid.ForeColor = Program.AppTheme.FormForeColor;
            _grid.GridColor = Program.AppTheme.ElegantColor;
            _grid.BorderStyle = BorderStyle.None;
            _grid.DefaultCellStyle.SelectionBackColor = Program.AppTheme.HighLightColor2;
            _grid.DefaultCellStyle.SelectionForeColor = Program.AppTheme.ThemeForeColor;
            _grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.ColumnHeadersDefaultCellStyle.BackColor = Program.AppTheme.HighLightColor;
            _grid.ColumnHeadersDefaultCellStyle.ForeColor = Program.AppTheme.ThemeForeColor;
            _grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            _grid.RowHeadersVisible = false;
            _grid.MultiSelect = false;
            _grid.ReadOnly = true;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.AllowUserToResizeColumns = true;
            _grid.AllowUserToResizeRows = false;
            
        }
        private string _selectedId;

        public event EventHandler SelectedItemChanged;

        protected virtual void OnSelectedItemChanged()
        {
            var handler = SelectedItemChanged;
            handler?.Invoke(this, new System.EventArgs());
        }
        
       
        private void _grid_SelectionChanged(object sender, System.EventArgs e)
        {
            if (!CaptureEvents()) return;
            if (_grid.SelectedRows.Count == 0) return;
            _selectedId = _grid.SelectedRows[0].Cells["Id"].Value.ToString();
            OnSelectedItemChanged();
        }

        internal void Init(System.Data.DataTable dt)
        {
            SuspendEvents();
            ApplyTheme();
            UpdateTable(dt);
            ResumeEvents();
        }

        internal void UpdateTable(System.Data.DataTable dt)
        {
            SuspendEvents();
            if (dt == null)
            {
                _grid.Visible = false;
                return;
            }
            _grid.DataSource = dt;
            _grid.Visible = true;
            if (dt.Rows.Count > 0) _selectedId = dt.Rows[0]["Id"].ToString();
            var c = _grid.Columns["Id"];
            if (c != null)
                c.Visible = false;

            foreach (System.Data.DataColumn source in dt.Columns)
            {
                if (!string.IsNullOrEmpty(source.Caption))
                {
                    var dest = _grid.Columns[source.ColumnName];
                    if (dest != null)
                        dest.HeaderText = source.Caption;
                }
            }
            ResumeEvents();
        }

        internal string GetSelectedItemId()
        {
            return _selectedId;
        }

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
            _grid = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(_grid)).BeginInit();
            SuspendLayout();
            // 
            // _grid
            // 
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _grid.Dock = System.Windows.Forms.DockStyle.Fill;
            _grid.Location = new System.Drawing.Point(0, 0);
            _grid.Name = "_grid";
            _grid.ReadOnly = true;
            _grid.Size = new System.Drawing.Size(118, 96);
            _grid.TabIndex = 1;
            _grid.SelectionChanged += new System.EventHandler(_grid_SelectionChanged);
            // 
            // TorrelioGrid
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(_grid);
            Name = "TorrelioGrid";
            Size = new System.Drawing.Size(118, 96);
            ((System.ComponentModel.ISupportInitialize)(_grid)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DataGridView _grid;
    }
}
