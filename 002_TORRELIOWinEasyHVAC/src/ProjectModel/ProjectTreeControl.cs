/*
 * Shows a project as a tree with one root node for the project and one child node per project
 * item, each child tagged with its item's key, and turns user actions into events for the host:
 * add, remove, duplicate, create-from-this and selection change. Init(Project) wires handlers and
 * texts once, then UpdateProject rebuilds the tree from Project. The current selection is mirrored
 * in _selectedNode and _selectedProjectItem, the item being found by key in Project.Items.
 * _showOnlyAddButton and _collapsed decide how UpdateButtons lays out the bottom buttons. The
 * collapse button shrinks the host MainForm's split panel to the button's width and later restores
 * the saved width.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORRELIO.EasyAirDiffusers;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.Properties;
using TORRELIO.WinEasyHVAC.Services;

namespace TORRELIO.WinEasyHVAC.ProjectModel {
  public   class ProjectTreeControl : TorrelioControlBase {
    /// <summary>
    /// Flipped by BtnCollapseClick; while true, UpdateButtons keeps the remove button hidden.
    /// </summary>
    private bool _collapsed;
    /// <summary>
    /// Width of the MainForm split panel 1, saved just before collapsing and written back as the
    /// splitter distance when expanding.
    /// </summary>
    private int _lastContainerWidth;

    /// <summary>
    /// True while the root node is selected or the project has no items; UpdateButtons then
    /// stretches the add button across the control and hides the remove button.
    /// </summary>
    private bool _showOnlyAddButton;
    /// <summary>
    /// Makes the first Init(Project) call the only one that attaches handlers, so repeated calls do
    /// not subscribe the same handlers twice and raise every event twice.
    /// </summary>
    private bool _initialized;

    /// <summary>
    /// After the build loop in InitProjectTree this holds the node of the last item in
    /// Project.Items order, which becomes the initial selection.
    /// </summary>
    private TreeNode _itemNode;
    private string _productItemsNodeText;
    private TreeNode _projectNode;
    /// <summary>
    /// Item found from the selected node's Tag key; null while the root node is selected or when no
    /// item has that key.
    /// </summary>
    private ProjectItem _selectedProjectItem;
    private TreeNode _selectedNode;
    private ToolStripItem _deleteToolStripItem;
    private ToolStripItem _duplicateToolStripItem;
    private ToolStripItem _createItemFromThisToolStripItem;
    private System.ComponentModel.IContainer components;
    private Label _lblProjectTreeControlTitle;
    private Button _btnRemoveProjectItem;
    private Button _btnAddProjectItem;
    private Button _btnCollapse;
    private TreeView _treeView;
    private ContextMenuStrip _contextMenuStrip;
    private Panel _pnlHeader;

    public ProjectTreeControl() {
      InitializeComponent();
    }
    internal Project Project { get; set; }

    public override void LoadTexts() {
      base.LoadTexts();
      Translator.SetControlTextByName(_lblProjectTreeControlTitle);
      _productItemsNodeText = Translator.GetText("_productItemsNode");
    }

    public override void ApplyTheme() {
      Program.AppTheme.ApplyStyleToButton(_btnAddProjectItem);
      _btnAddProjectItem.BackColor = Program.AppTheme.HighLightColor2;

      Program.AppTheme.ApplyStyleToButton(_btnRemoveProjectItem);
      _btnRemoveProjectItem.BackColor = Program.AppTheme.HighLightColor2;

      Program.AppTheme.ApplyStyleToHighLightHeader(_lblProjectTreeControlTitle);
      _lblProjectTreeControlTitle.BackColor = Program.AppTheme.HighLightColor2;

      Program.AppTheme.ApplyStyleToButton(_btnCollapse);
      _btnCollapse.BackColor = Program.AppTheme.HighLightColor2;
      _btnCollapse.FlatAppearance.BorderColor = _btnCollapse.BackColor;

      _treeView.BorderStyle = BorderStyle.None;
      _treeView.Font = Program.AppTheme.ThemeFont;
      _treeView.ForeColor = Program.AppTheme.StandardInputForeColor;
      BackColor = Program.AppTheme.FormBackgroundColor;
    }

    /// <summary>
    /// Handlers and texts load only on the first call. The tree is then rebuilt from p and the
    /// theme applied.
    /// </summary>
    internal void Init(Project p) {
      if (!_initialized) {
        Init();
        LoadTexts();
        _initialized = true;
      }

      // The project is replaced and the tree rebuilt on every call; the theme is applied
      // afterwards so tree font and colours hold after the rebuild.
      Project = p;
      UpdateProject();
      ApplyTheme();
    }

    internal void UpdateProject() {
      // The handlers in this control check CaptureEvents() and return early when it is false, so
      // the rebuild is bracketed by SuspendEvents and ResumeEvents to keep selection changes made
      // while building from being handled as user actions.
      SuspendEvents();
      InitProjectTree();
      ResumeEvents();
    }

    internal void ReadProjectName() {
      if (Project == null) {
        return;
      }

      if (_projectNode == null) {
        return;
      }

      // Renames the root label in place without rebuilding the tree.
      _projectNode.Text = Project.Name;
    }

    internal void ReadItemName() {
      if (Project == null) {
        return;
      }

      if (_projectNode.IsSelected) {
        return;
      }
      if (_selectedNode != null) {
        // Copies the item's current name onto its node; TreeViewAfterSelect sets _selectedNode and
        // _selectedProjectItem together, so they refer to the same item.
        _selectedNode.Text = _selectedProjectItem.Name;
      }

      _treeView.Refresh();
    }

    internal void Sort() {
      if (_projectNode == null) {
        return;
      }

      // With fewer than two item nodes there is nothing to reorder.
      if (_projectNode.Nodes.Count < 2) {
        return;
      }
      _treeView.Sort();
    }

    internal void SelectProjectNode() {
      if (_projectNode == null) {
        return;
      }

      _treeView.SelectedNode = _projectNode;
      if (_treeView.SelectedNode != null) {
        _selectedNode = _treeView.SelectedNode;
      }
    }

    internal bool IsSelectedNodeAprojectNode() {
      return _projectNode.IsSelected;
    }

    internal ProjectItem GetSelectedProjectItem() {
      return _selectedProjectItem;
    }

    private void AddEventHandlers() {
      Resize += ProjectTreeControl_Resize;
      _btnAddProjectItem.Click += BtnAddProjectItemClick;
      _btnRemoveProjectItem.Click += BtnRemoveProjectItemClick;
      _treeView.BeginUpdate();
      _treeView.AfterCollapse += TreeViewAfterCollapse;
      _treeView.AfterExpand += TreeViewAfterExpand;
      _treeView.AfterSelect += TreeViewAfterSelect;
      _treeView.MouseUp += TreeViewMouseUp;
      _treeView.NodeMouseClick += TreeView_NodeMouseClick;
      _treeView.EndUpdate();

      // The context-menu Delete shares the remove button's handler, so both raise
      // RemoveItemRequired.
      _deleteToolStripItem.Click += BtnRemoveProjectItemClick;
      _duplicateToolStripItem.Click += DuplicateItemClick;
      _createItemFromThisToolStripItem.Click += CreateItemFromThisClick;
      Enter += ProjectTreeControlEnter;
      _btnCollapse.Click += BtnCollapseClick;
    }

    private void ProjectTreeControl_Resize(object sender, EventArgs e) {
      UpdateButtons();
    }

    public event EventHandler AddNewItemRequired;
    public void InvokeAddNewItemRequired(EventArgs e) {
      EventHandler handler = AddNewItemRequired;
      if (handler != null) {
        handler(this, e);
      }
    }

    private void BtnAddProjectItemClick(object sender, EventArgs e) {
      InvokeAddNewItemRequired(e);
    }

    public event EventHandler CreateNewItemFromThisRequired;
    /// <summary>
    /// The sender passed on is the selected ProjectItem, not this control, and it is null when the
    /// root node is selected.
    /// </summary>
    public void InvokeCreateNewItemFromThisRequired(ProjectItem sender) {
      EventHandler handler = CreateNewItemFromThisRequired;
      handler?.Invoke(sender, new EventArgs());
    }

    private void CreateItemFromThisClick(object sender, EventArgs e) {
      InvokeCreateNewItemFromThisRequired(_selectedProjectItem);
    }

    public event EventHandler DuplicateItemRequired;
    public void InvokeDuplicateItemRequired(EventArgs e) {
      EventHandler handler = DuplicateItemRequired;
      if (handler != null) {
        // Unlike the add and remove events, the sender here is the selected item rather than the
        // control.
        handler(_selectedProjectItem, e);
      }
    }

    public event EventHandler RemoveItemRequired;
    public void InvokeRemoveItemRequired(EventArgs e) {
      EventHandler handler = RemoveItemRequired;
      if (handler != null) {
        handler(this, e);
      }
    }

    private void BtnRemoveProjectItemClick(object sender, EventArgs e) {
      InvokeRemoveItemRequired(e);
    }

    public event EventHandler SelectedNodeChanged;

    public void InvokeSelectedNodeChanged(EventArgs e) {
      EventHandler handler = SelectedNodeChanged;
      if (handler != null) {
        handler(this, e);
      }
    }

    private void TreeViewAfterSelect(object sender, EventArgs e) {
      if (!CaptureEvents()) {
        return;
      }

      // Selecting the root expands the whole tree, clears the item selection and leaves only the
      // add button.
      if (_projectNode.IsSelected) {
        _treeView.Nodes[0].ExpandAll();

        _selectedProjectItem = null;
        _showOnlyAddButton = true;
        UpdateButtons();
      }
      else {
        _selectedNode = _treeView.SelectedNode;

        // The Tag holds the item key string set in InitProjectTree.
        string selectedKey = (string)_selectedNode.Tag;
        _selectedProjectItem = GetProjectItemByKey(selectedKey);

        _showOnlyAddButton = false;
        UpdateButtons();
      }

      if (CaptureEvents()) {
        InvokeSelectedNodeChanged(e);
      }
    }

    private void ProjectTreeControlEnter(object sender, EventArgs e) {
      _treeView.Focus();
    }

    private void TreeViewAfterExpand(object sender, TreeViewEventArgs e) {
      if (!CaptureEvents()) {
        return;
      }
    }

    private void TreeViewAfterCollapse(object sender, TreeViewEventArgs e) {
      if (!CaptureEvents()) {
        return;
      }
    }

    private void TreeViewMouseUp(object sender, MouseEventArgs e) {
      if (!CaptureEvents()) {
        return;
      }

      if (e.Button != MouseButtons.Right) {
        return;
      }

      // A right click selects the node under the pointer, so the menu acts on that node; over
      // empty space GetNodeAt finds no node, and _selectedNode keeps its previous value.
      _treeView.SelectedNode = _treeView.GetNodeAt(e.Location);
      if (_treeView.SelectedNode != null) {
        _selectedNode = _treeView.SelectedNode;
      }

      // The root node gets no context menu.
      if (_projectNode.IsSelected) {
        return;
      }

      ShowContextMenuStrip(e.Location);
    }

    private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
      // Selects the clicked node for any mouse button, not only the left one.
      _treeView.SelectedNode = e.Node;
      if (_treeView.SelectedNode != null) {
        _selectedNode = _treeView.SelectedNode;
      }
    }

    private void DuplicateItemClick(object sender, EventArgs e) {
      if (!CaptureEvents()) {
        return;
      }

      if (_projectNode.IsSelected) {
        return;
      }

      InvokeDuplicateItemRequired(e);
    }

    private void BtnCollapseClick(object sender, EventArgs e) {
      // Collapsing needs the MainForm split container, so when hosted elsewhere the click does
      // nothing.
      var mainform = ParentForm as MainForm;
      if (mainform == null) {
        return;
      }
      _collapsed = !_collapsed;

      if (_collapsed) {
        _lastContainerWidth = mainform.SplitContainer.Panel1.Width;
        // The splitter moves so that only the collapse button stays visible, for example from 255
        // to 43 with the designer's button width.
        mainform.SplitContainer.SplitterDistance = _btnCollapse.Width;
        _lblProjectTreeControlTitle.Visible = false;
        _treeView.Visible = false;
        _btnAddProjectItem.Visible = false;
        _btnRemoveProjectItem.Visible = false;
        BackColor = Program.AppTheme.HighLightColor2;

      }
      else {
        _lblProjectTreeControlTitle.Visible = true;
        _treeView.Visible = true;
        _btnAddProjectItem.Visible = true;
        // The remove button comes back only if an item, not the root, is selected.
        _btnRemoveProjectItem.Visible = !_showOnlyAddButton;
        BackColor = Program.AppTheme.FormBackgroundColor;
        mainform.SplitContainer.SplitterDistance = _lastContainerWidth;
      }

      mainform.ShowMainToolBar(!_collapsed);
    }

    private void Init() {
      FormatProjectTreeView();
      InitContextMenuItems();
      AddEventHandlers();
    }

    private void FormatProjectTreeView() {
      _treeView.BeginUpdate();

      _treeView.HideSelection = false;
      _treeView.EndUpdate();
    }

    /// <summary>
    /// The menu items are only created here; ShowContextMenuStrip adds them to the strip on each
    /// right click.
    /// </summary>
    private void InitContextMenuItems() {
      _contextMenuStrip.Items.Clear();
      _deleteToolStripItem = new ToolStripMenuItem(Translator.GetText("Delete"));
      _duplicateToolStripItem = new ToolStripMenuItem(Translator.GetText("Duplicate"));
      _createItemFromThisToolStripItem = new ToolStripMenuItem(Translator.GetText("CreateNewItemFromThis"));
      _createItemFromThisToolStripItem.Visible = false;
    }

    private void InitProjectTree() {
      _treeView.Nodes.Clear();
      // The root and its children are built before being added to the view, and the view is then
      // sorted by node text.
      _projectNode = new TreeNode(Project.Name);
      _projectNode.Nodes.Clear();
      _projectNode.ExpandAll();
      foreach (ProjectItem item in Project.Items) {
        _itemNode = new TreeNode(item.Name);
        _itemNode.Tag = item.Key;
        _projectNode.Nodes.Add(_itemNode);
      }
      _treeView.BeginUpdate();
      _treeView.Nodes.Add(_projectNode);
      _treeView.Sort();
      // For items A, B, C the node for C is selected, wherever sorting has placed it.
      if (Project.Items.Count > 0) {
        var selectedKey = (string)_itemNode.Tag;
        _selectedProjectItem = GetProjectItemByKey(selectedKey);
        _treeView.SelectedNode = _itemNode;
        _selectedNode = _itemNode;
        _showOnlyAddButton = false;
        UpdateButtons();
      } else {
        _treeView.SelectedNode = _projectNode;
        _selectedNode = _projectNode;
        _showOnlyAddButton = true;
        UpdateButtons();
      }
        
      _treeView.EndUpdate();
    }

    /// <summary>
    /// Worked example for Width 255, Height 321 and add button height 56: p is (4, 263). With only
    /// the add button it is 255-4-1 = 250 wide. Otherwise it is Truncate(255*0.6) = 153 wide with
    /// Right 157, and the remove button starts at x 161 with width 255-162 = 93.
    /// </summary>
    private void UpdateButtons() {
      var p = new Point(4, Height - (_btnAddProjectItem.Height + 2));
      int addWidth;
      if (_showOnlyAddButton) {
        addWidth = Width - p.X - 1;
        _btnAddProjectItem.Width = addWidth;
        _btnAddProjectItem.Location = p;
        _btnRemoveProjectItem.Visible = false;
        return;
      }

      addWidth = Convert.ToInt32(Math.Truncate(Width * 0.6));
      _btnAddProjectItem.Width = addWidth;
      _btnAddProjectItem.Location = new Point(p.X, p.Y);

      Point newLocation = _btnRemoveProjectItem.Location;
      newLocation.X = _btnAddProjectItem.Right + 4;
      newLocation.Y = _btnAddProjectItem.Location.Y;
      _btnRemoveProjectItem.Location = newLocation;
      _btnRemoveProjectItem.Width = Width - (newLocation.X + 1);
      _btnRemoveProjectItem.Visible = !_collapsed;
    }

    private ProjectItem GetProjectItemByKey(string key) {
      // FirstOrDefault returns null when no item has the key, and the first match when several do.
      return Project.Items.FirstOrDefault(pItem => pItem.Key == key);
    }

    private void ShowContextMenuStrip(Point location) {
      // The strip is rebuilt on each showing; the create-from-this entry is added only when the
      // selected item's Data is an AirDiffuserBase.
      _contextMenuStrip.Items.Clear();
      _contextMenuStrip.Items.Add(_deleteToolStripItem);
      _contextMenuStrip.Items.Add(_duplicateToolStripItem);
      var selectedKey = (string)_selectedNode.Tag;
      ProjectItem selectedItem = GetProjectItemByKey(selectedKey);
      if (selectedItem != null) {
        if (selectedItem.Data is AirDiffuserBase) {
          _contextMenuStrip.Items.Add(_createItemFromThisToolStripItem);
        }
      }

      _contextMenuStrip.Show(_treeView, location);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // Disposes the designer container, which owns the context menu strip, before the base class
      // cleans up.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this._lblProjectTreeControlTitle = new System.Windows.Forms.Label();
      this._treeView = new System.Windows.Forms.TreeView();
      this._contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this._pnlHeader = new System.Windows.Forms.Panel();
      this._btnCollapse = new System.Windows.Forms.Button();
      this._btnRemoveProjectItem = new System.Windows.Forms.Button();
      this._btnAddProjectItem = new System.Windows.Forms.Button();
      this._pnlHeader.SuspendLayout();
      this.SuspendLayout();
      // 
      // _lblProjectTreeControlTitle
      // 
      this._lblProjectTreeControlTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._lblProjectTreeControlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(69)))), ((int)(((byte)(125)))));
      this._lblProjectTreeControlTitle.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblProjectTreeControlTitle.ForeColor = System.Drawing.Color.White;
      this._lblProjectTreeControlTitle.Location = new System.Drawing.Point(4, 0);
      this._lblProjectTreeControlTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this._lblProjectTreeControlTitle.Name = "_lblProjectTreeControlTitle";
      this._lblProjectTreeControlTitle.Size = new System.Drawing.Size(208, 36);
      this._lblProjectTreeControlTitle.TabIndex = 1;
      this._lblProjectTreeControlTitle.Text = "_lblProjectTreeControlTitle";
      this._lblProjectTreeControlTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // _treeView
      // 
      this._treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._treeView.Location = new System.Drawing.Point(4, 41);
      this._treeView.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
      this._treeView.Name = "_treeView";
      this._treeView.Size = new System.Drawing.Size(249, 221);
      this._treeView.TabIndex = 6;
      // 
      // _contextMenuStrip
      // 
      this._contextMenuStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
      this._contextMenuStrip.Name = "_contextMenuStrip";
      this._contextMenuStrip.Size = new System.Drawing.Size(61, 4);
      // 
      // _pnlHeader
      // 
      this._pnlHeader.Controls.Add(this._lblProjectTreeControlTitle);
      this._pnlHeader.Controls.Add(this._btnCollapse);
      this._pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this._pnlHeader.Location = new System.Drawing.Point(0, 0);
      this._pnlHeader.Name = "_pnlHeader";
      this._pnlHeader.Size = new System.Drawing.Size(255, 36);
      this._pnlHeader.TabIndex = 9;
      // 
      // _btnCollapse
      // 
      this._btnCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._btnCollapse.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.List_w32;
      this._btnCollapse.Location = new System.Drawing.Point(210, 0);
      this._btnCollapse.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
      this._btnCollapse.Name = "_btnCollapse";
      this._btnCollapse.Size = new System.Drawing.Size(43, 36);
      this._btnCollapse.TabIndex = 6;
      this._btnCollapse.UseVisualStyleBackColor = true;
      // 
      // _btnRemoveProjectItem
      // 
      this._btnRemoveProjectItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._btnRemoveProjectItem.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Trash_w48;
      this._btnRemoveProjectItem.Location = new System.Drawing.Point(166, 264);
      this._btnRemoveProjectItem.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
      this._btnRemoveProjectItem.Name = "_btnRemoveProjectItem";
      this._btnRemoveProjectItem.Size = new System.Drawing.Size(87, 56);
      this._btnRemoveProjectItem.TabIndex = 8;
      this._btnRemoveProjectItem.UseVisualStyleBackColor = true;
      // 
      // _btnAddProjectItem
      // 
      this._btnAddProjectItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this._btnAddProjectItem.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.AddNew_w48;
      this._btnAddProjectItem.Location = new System.Drawing.Point(4, 264);
      this._btnAddProjectItem.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
      this._btnAddProjectItem.Name = "_btnAddProjectItem";
      this._btnAddProjectItem.Size = new System.Drawing.Size(158, 56);
      this._btnAddProjectItem.TabIndex = 7;
      this._btnAddProjectItem.UseVisualStyleBackColor = true;
      // 
      // ProjectTreeControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this._btnRemoveProjectItem);
      this.Controls.Add(this._btnAddProjectItem);
      this.Controls.Add(this._treeView);
      this.Controls.Add(this._pnlHeader);
      this.Name = "ProjectTreeControl";
      this.Size = new System.Drawing.Size(255, 321);
      this._pnlHeader.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
