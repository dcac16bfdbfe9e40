/*
 * Shows one project item in a panel: a title, a name box and a quantity box, plus tabs whose
 * configurator page holds an air diffuser configurator when the item's data type derives from
 * AirDiffuserBase. Init is called once per item shown. It runs between SuspendEvents and
 * ResumeEvents while it loads texts, theme and the item's values. Edits then go straight back into
 * the held ProjectItem through handlers that do nothing when CaptureEvents returns false.
 * ItemNameChanged is raised only once a typed rename is confirmed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORRELIO.WinEasyHVAC.AirDiffusers;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.Controls;
using TORRELIO.WinEasyHVAC.Services;

namespace TORRELIO.WinEasyHVAC.ProjectModel
{
    public class ProjectItemViewControl : TorrelioControlBase
    {
        private IContainer components;
        private Label _lblProjectItemViewTitle;
        /// <summary>
        /// Set by Init before the handlers are attached; every handler dereferences it.
        /// </summary>
        protected ProjectItem Pitem;
        private Panel _pnlItemCommonProperties;
        private NumericUpDown _numQuantity;
        private Label _lblItemName;
        private TextBox _txtItemName;
        private Label _lblQuantity;
        private TorrelioTabControl _torrelioTabControl;
        private TabPage _tabPageConfigurator;
        private TabPage _tabPageDrawing;

        private AirDiffuserConfigControl _diffuserConfiguratorControl;
        /// <summary>
        /// Set by any key press in the name box. It lets Validated tell a typed rename from focus
        /// simply leaving the box, so ItemNameChanged fires only after typing.
        /// </summary>
        private bool _renamingItem;
        private bool _handlersAdded;
        public ProjectItemViewControl()
        {
            InitializeComponent();
        }

        public override void LoadTexts()
        {
            _lblItemName.Text = Translator.GetText("_lblItemName");
            _lblQuantity.Text = Translator.GetText("_lblQuantity");
            _tabPageConfigurator.Text = Translator.GetText("ProductSelection");

        }

        public override void ApplyTheme()
        {
            base.ApplyTheme();
            _lblProjectItemViewTitle.BackColor = Program.AppTheme.HighLightColor2;
            _lblProjectItemViewTitle.Font = Program.AppTheme.ThemeTitleFont;
            _torrelioTabControl.ApplyTheme();
            _torrelioTabControl.Font = Program.AppTheme.ThemeFont;

        }

        /// <summary>
        /// If Init returns early because the item's Data is null, this is never reached, and a
        /// control that only ever showed such items has no edit handlers.
        /// </summary>
        private void AddEventHandlers()
        {
            // Init runs again for each item shown; the handlers are attached once.
            if (_handlersAdded)
                return;
            _handlersAdded = true;
            _txtItemName.TextChanged += TxtItemNameTextChanged;
            _txtItemName.Validated += _txtItemName_Validated;
            _txtItemName.KeyPress += _txtItemName_KeyPress;
            _numQuantity.ValueChanged += QuantityChanged;
            _torrelioTabControl.SelectedIndexChanged += _torrelioTabControl_SelectedIndexChanged;
        }

        /// <summary>
        /// Empty text is ignored, so the item keeps its last non-empty name.
        /// </summary>
        private void _txtItemName_Validated(object sender, EventArgs e)
        {
            if (!CaptureEvents())
                return;
            if (string.IsNullOrEmpty(_txtItemName.Text))
                return;
            if (!_renamingItem)
                return;

            Pitem.Name = _txtItemName.Text;
            InvokeItemNameChanged(new EventArgs());
            _renamingItem = false;
        }

        private void _txtItemName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!CaptureEvents())
                return;
            _renamingItem = true;
            // Enter confirms at once without waiting for focus to leave. Handled stops the key
            // from going on to the text box.
            if (e.KeyChar != (char) Keys.Enter)
                return;

            _txtItemName_Validated(sender, new EventArgs());
            _renamingItem = false;
            e.Handled = true;
        }

        private void TxtItemNameTextChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents())
                return;
            if (string.IsNullOrEmpty(_txtItemName.Text))
                return;
            // The name and title follow every keystroke. Only Validated, though, notifies
            // listeners.
            Pitem.Name = _txtItemName.Text;
            _lblProjectItemViewTitle.Text = Pitem.Name;
        }

        private void TxtNotesTextChanged(object sender, EventArgs e)
        {
            CaptureEvents();
        }

        private void QuantityChanged(object sender, EventArgs e)
        {
            if (!CaptureEvents())
                return;
            // Maximum is int.MaxValue, so the conversion always fits. For example, a value of 3
            // gives Qty 3.
            Pitem.Qty = Convert.ToInt32(_numQuantity.Value);
        }

        private void _torrelioTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            CaptureEvents();
        }

        public event EventHandler ItemNameChanged;

        private void InvokeItemNameChanged(EventArgs e)
        {
            // The local copy keeps a handler removed between the null check and the call from
            // causing a null dereference.
            var handler = ItemNameChanged;
            if (handler != null) handler(this, e);
        }

        internal virtual void Init(ProjectItem pItem)
        {
            SuspendEvents();
            LoadTexts();
            ApplyTheme();
            Pitem = pItem;
            ReadProjectItemCommonData();
            if (Pitem.Data == null)
            {
                ResumeEvents();
                return;
            }

            // IsSubclassOf is strict: data whose type is exactly AirDiffuserBase does not get a
            // configurator.
            if (pItem.Data.GetType().IsSubclassOf(typeof(EasyAirDiffusers.AirDiffuserBase)))
                InitAirDiffuserConfiguratorControl();
            // The drawing page is taken off on every Init, and nothing here adds it back.
            if (_torrelioTabControl.TabPages.Contains(_tabPageDrawing))
                _torrelioTabControl.TabPages.Remove(_tabPageDrawing);
            InitSupplements();

            _torrelioTabControl.SelectedTab = _tabPageConfigurator;
            AddEventHandlers();
            ResumeEvents();

        }

        private void InitSupplements()
        {
            
        }

        private void ReadProjectItemCommonData()
        {
            _lblProjectItemViewTitle.Text = Pitem.Name;
            _txtItemName.Text = Pitem.Name;
            // NumericUpDown throws if Qty is below Minimum (default 0) or above int.MaxValue.
            _numQuantity.Value = Pitem.Qty;
        }

        private void InitAirDiffuserConfiguratorControl()
        {
            _diffuserConfiguratorControl = new AirDiffuserConfigControl();
            // On failure the new control is disposed and whatever the page already holds stays
            // shown.
            if (!_diffuserConfiguratorControl.Init(Pitem))
            {
                _diffuserConfiguratorControl.Dispose();
                return;
            }
            _diffuserConfiguratorControl.Dock = DockStyle.Fill;
            // The previous configurator is disposed as it leaves the page.
            while (_tabPageConfigurator.Controls.Count > 0)
                _tabPageConfigurator.Controls[0].Dispose();
            _tabPageConfigurator.Controls.Add(_diffuserConfiguratorControl);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _lblProjectItemViewTitle = new Label();
            _pnlItemCommonProperties = new Panel();
            _numQuantity = new NumericUpDown();
            _lblItemName = new Label();
            _txtItemName = new TextBox();
            _lblQuantity = new Label();
            _torrelioTabControl = new TorrelioTabControl();
            _tabPageConfigurator = new TabPage();
            _tabPageDrawing = new TabPage();
            _pnlItemCommonProperties.SuspendLayout();
            ((ISupportInitialize) _numQuantity).BeginInit();
            _torrelioTabControl.SuspendLayout();
            SuspendLayout();

            // title
            _lblProjectItemViewTitle.BackColor = Color.FromArgb(0, 69, 125);
            _lblProjectItemViewTitle.Dock = DockStyle.Top;
            _lblProjectItemViewTitle.Font = new Font("Segoe UI", 12F);
            _lblProjectItemViewTitle.ForeColor = Color.White;
            _lblProjectItemViewTitle.Location = new Point(0, 0);
            _lblProjectItemViewTitle.Margin = new Padding(4, 0, 4, 0);
            _lblProjectItemViewTitle.Name = "_lblProjectItemViewTitle";
            _lblProjectItemViewTitle.Size = new Size(444, 37);
            _lblProjectItemViewTitle.TabIndex = 19;
            _lblProjectItemViewTitle.Text = "_lblProjectItemViewTitle";
            _lblProjectItemViewTitle.TextAlign = ContentAlignment.MiddleCenter;

            // common properties panel
            _pnlItemCommonProperties.Controls.Add(_numQuantity);
            _pnlItemCommonProperties.Controls.Add(_lblItemName);
            _pnlItemCommonProperties.Controls.Add(_txtItemName);
            _pnlItemCommonProperties.Controls.Add(_lblQuantity);
            _pnlItemCommonProperties.Dock = DockStyle.Top;
            _pnlItemCommonProperties.Location = new Point(0, 37);
            _pnlItemCommonProperties.Name = "_pnlItemCommonProperties";
            _pnlItemCommonProperties.Size = new Size(444, 31);
            _pnlItemCommonProperties.TabIndex = 26;

            // quantity
            _numQuantity.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _numQuantity.BorderStyle = BorderStyle.FixedSingle;
            _numQuantity.Location = new Point(377, 8);
            _numQuantity.Margin = new Padding(2, 1, 2, 1);
            _numQuantity.Name = "_numQuantity";
            _numQuantity.Size = new Size(60, 20);
            _numQuantity.TabIndex = 23;
            _numQuantity.Maximum = int.MaxValue;
            _numQuantity.Value = 1;

            // item name label
            _lblItemName.AutoEllipsis = true;
            _lblItemName.Location = new Point(4, 7);
            _lblItemName.Margin = new Padding(4, 0, 4, 0);
            _lblItemName.Name = "_lblItemName";
            _lblItemName.Size = new Size(56, 20);
            _lblItemName.TabIndex = 20;
            _lblItemName.Text = "Item name";

            // item name
            _txtItemName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _txtItemName.BackColor = Color.White;
            _txtItemName.BorderStyle = BorderStyle.FixedSingle;
            _txtItemName.ForeColor = Color.Black;
            _txtItemName.Location = new Point(68, 7);
            _txtItemName.Margin = new Padding(4);
            _txtItemName.Name = "_txtItemName";
            _txtItemName.Size = new Size(234, 20);
            _txtItemName.TabIndex = 21;

            // quantity label
            _lblQuantity.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _lblQuantity.AutoEllipsis = true;
            _lblQuantity.Location = new Point(310, 8);
            _lblQuantity.Margin = new Padding(4, 0, 4, 0);
            _lblQuantity.Name = "_lblQuantity";
            _lblQuantity.Size = new Size(61, 20);
            _lblQuantity.TabIndex = 22;
            _lblQuantity.Text = "Quantity";

            // tab control
            _torrelioTabControl.Controls.Add(_tabPageConfigurator);
            _torrelioTabControl.Controls.Add(_tabPageDrawing);
            _torrelioTabControl.Dock = DockStyle.Fill;
            _torrelioTabControl.IndicatorHeight = 4;
            _torrelioTabControl.Location = new Point(0, 68);
            _torrelioTabControl.Name = "_torrelioTabControl";
            _torrelioTabControl.SelectedIndex = 0;
            _torrelioTabControl.Size = new Size(444, 211);
            _torrelioTabControl.TabIndex = 27;

            // configurator page
            _tabPageConfigurator.Location = new Point(4, 25);
            _tabPageConfigurator.Name = "_tabPageConfigurator";
            _tabPageConfigurator.Padding = new Padding(3);
            _tabPageConfigurator.Size = new Size(436, 182);
            _tabPageConfigurator.TabIndex = 0;
            _tabPageConfigurator.Text = "_tabPageConfigurator";
            _tabPageConfigurator.UseVisualStyleBackColor = true;

            // drawing page
            _tabPageDrawing.Location = new Point(4, 25);
            _tabPageDrawing.Name = "_tabPageDrawing";
            _tabPageDrawing.Padding = new Padding(3);
            _tabPageDrawing.Size = new Size(436, 182);
            _tabPageDrawing.TabIndex = 1;
            _tabPageDrawing.Text = "_tabPageDrawing";
            _tabPageDrawing.UseVisualStyleBackColor = true;

            // control
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(_torrelioTabControl);
            Controls.Add(_pnlItemCommonProperties);
            Controls.Add(_lblProjectItemViewTitle);
            Name = "ProjectItemViewControl";
            Size = new Size(444, 279);
            _pnlItemCommonProperties.ResumeLayout(false);
            _pnlItemCommonProperties.PerformLayout();
            ((ISupportInitialize) _numQuantity).EndInit();
            _torrelioTabControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
