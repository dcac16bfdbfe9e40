/*
 * A maximized main window that, when its border style is None, draws its own title bar and window
 * buttons, and handles resizing and dragging through Win32 messages. It holds one Project at a
 * time in _project. The left toolbar creates, opens (binary deserialization), saves (binary
 * serialization) and prints that project. The SplitContainer shows a ProjectTreeControl in Panel1
 * and either the project view or an item view in Panel2. Tree events come into handlers here that
 * change the project, call UpdateProject on the tree and re-init the right-hand view. Adding an
 * item goes through the air diffuser selector, which covers _pnlMain and hides the toolbar until
 * CloseAirDiffuserSelector takes its result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORRELIO.WinEasyHVAC.AirDiffusers;
using TORRELIO.WinEasyHVAC.AppSettings;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.ProjectModel;
using TORRELIO.WinEasyHVAC.Reporting;
using TORRELIO.WinEasyHVAC.Services;
using TORRELIO.WinEasyHVAC.Tools;

namespace TORRELIO.WinEasyHVAC
{
	public class MainForm : TorrelioBaseForm
	{
		/// <summary>
		/// Set by the title label's MouseDown and cleared by its MouseUp; MouseMove moves the form
		/// only while this is true.
		/// </summary>
		private bool _mouseDown;
		/// <summary>
		/// Screen cursor position and form location taken when a title-label drag starts; each move
		/// adds the cursor's offset from _cursorPosition to _formLocation.
		/// </summary>
		private Point _cursorPosition;
		private Point _formLocation;
		/// <summary>
		/// Shared by open and save: only the first file dialog started from either one gets the
		/// documents app folder as InitialDirectory, and later dialogs get none.
		/// </summary>
		private bool _usedOpenSaveProjectDialog;
		/// <summary>
		/// Null until New or Open succeeds; save, print and most handlers check it before touching
		/// the project.
		/// </summary>
		private Project _project;
		private ProjectItem _selectedProjectItem;
		/// <summary>
		/// Recreated for every new or opened project, while the three view controls below are
		/// created once on first use and then reused.
		/// </summary>
		private ProjectTreeControl _projectTreeControl;
		private ProjectViewControl _projectViewControl;
		private ProjectItemViewControl _projectItemViewControl;
		private AirDiffuserSelectorControl _airDiffuserSelectorControl;

	    #region Construction and destruction
	    public MainForm()
		{
			InitializeComponent();
			Init();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
        }
		#endregion

		#region Public properties and methods

		protected override void WndProc(ref Message m)
		{
			const int WM_NCHITTEST = 0x84;
			const int MARGIN_WIDTH = 10;
			const int HTCLIENT = 1;

			// Only WM_NCHITTEST is handled here; every other message goes to the base at the end.
			if (m.Msg == WM_NCHITTEST)
			{
				base.WndProc(ref m);

				// The base's answer is replaced only when it reports client area, so real
				// non-client hits keep their own codes.
				if ((int)m.Result == HTCLIENT)
				{
					// LParam carries screen coordinates; Point(int) takes X from the low word and
					// Y from the high word, and PointToClient converts them to form coordinates.
					var mouseLocation = new Point(m.LParam.ToInt32());
					Point clientPoint = PointToClient(mouseLocation);
					// The form is split by the 10-pixel margin into a three-by-three grid, each
					// cell with its own code. With width 684, a point at (5, 5) takes the top-left
					// branch (13), (300, 5) the top-middle branch (12), and (680, 300) the
					// right-middle branch (11).
					if (clientPoint.Y <= MARGIN_WIDTH)
					{
						if (clientPoint.X <= MARGIN_WIDTH)
						{
							m.Result = (IntPtr)13;
						}
						else if (clientPoint.X < Size.Width - MARGIN_WIDTH)
						{
							m.Result = (IntPtr)12;
						}
						else
						{
							m.Result = (IntPtr)14;
						}
					}
					else if (clientPoint.Y <= Size.Height - MARGIN_WIDTH)
					{
						// The centre cell answers 2, the same value OnMouseDown sends as
						// HTCAPTION, so the form's own surface behaves like a caption.
						if (clientPoint.X <= MARGIN_WIDTH)
							m.Result = (IntPtr)10;
						else if (clientPoint.X < (Size.Width - MARGIN_WIDTH))
							m.Result = (IntPtr)2;
						else m.Result = (IntPtr)11;
					}
					else
					{
						if (clientPoint.X <= MARGIN_WIDTH)
							m.Result = (IntPtr)16;
						else if (clientPoint.X < Size.Width - MARGIN_WIDTH)
							m.Result = (IntPtr)15;
						else m.Result = (IntPtr)17;
					}
				}
				// Returns here so the base does not handle the message a second time.
				return;
			}

			base.WndProc(ref m);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				var baseParams = base.CreateParams;

				const int WS_MINIMIZEBOX = 0x20000;
				// ORs the minimize-box bit into whatever style the base produces, whatever the
				// border style is.
				baseParams.Style = baseParams.Style | WS_MINIMIZEBOX;

				return baseParams;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (e.Button == MouseButtons.Left)
			{
				const int WM_NCLBUTTONDOWN = 0xA1;
				const int HTCAPTION = 0x2;

				// Releases mouse capture before sending a caption button-down straight to WndProc,
				// so a left press on the form's surface starts a system window drag.
				Capture = false;
				var msg = Message.Create(Handle, WM_NCLBUTTONDOWN, new IntPtr(HTCAPTION), IntPtr.Zero);
				WndProc(ref msg);
			}
		}

		public override void ApplyTheme()
		{
			Font = AppTheme.ThemeFont;

			// main tool bar
			_pnlFormButtons.BackColor = AppTheme.HighLightColor;
			_pnlMainToolBar.BackColor = AppTheme.HighLightColor2;

			_lblAppTitle.ForeColor = AppTheme.ThemeForeColor;
			_lblAppTitle.Font = AppTheme.ThemeTitleFont;
		}

		public override void LoadTexts()
		{
			base.LoadTexts();

			// Builds the title as name followed by " (v version)" and uses it as the window text
			// too.
			_lblAppTitle.Text = Program.GetAppName() + " (v " + Program.GetAppVersion() + ")";
			Text = _lblAppTitle.Text;

			// The toolbar buttons show only their images; the translated labels go into their
			// tooltips instead.
			_btnNew.Text = "";
			_btnOpen.Text = "";
			_btnSave.Text = "";
			_btnPrint.Text = "";
			_btnDoc.Text = "";
			_btnSettings.Text = "";

			SetToolTip( _btnNew, Translator.GetText("_btnNewProject_ToolTip") );
			SetToolTip( _btnOpen, Translator.GetText("_btnOpenProject_ToolTip") );
			SetToolTip( _btnSave, Translator.GetText("_btnSaveProject_ToolTip") );
			SetToolTip( _btnPrint, Translator.GetText("_btnPrint_ToolTip") );
			SetToolTip( _btnDoc, Translator.GetText("_btnDoc_ToolTip") );
			SetToolTip( _btnSettings, Translator.GetText("_btnAppPreferences_ToolTip") );

			// These controls are created lazily, so they are still null when Init calls LoadTexts.
			if (_projectTreeControl != null)
			{
				_projectTreeControl.LoadTexts();
			}

			if (_projectViewControl != null)
			{
				_projectViewControl.LoadTexts();
			}

			if (_projectItemViewControl != null)
			{
				_projectItemViewControl.LoadTexts();
			}

			if (_airDiffuserSelectorControl != null)
			{
				_airDiffuserSelectorControl.LoadTexts();
			}
		}

		#endregion

		#region Event handlers tools events handlers 

		private void AddEventHandlers()
		{
			#region Application title label and form buttons event handlers

			_lblAppTitle.MouseDown += _lblAppTitle_MouseDown;
			_lblAppTitle.MouseUp += _lblAppTitle_MouseUp;
			_lblAppTitle.MouseMove += _lblAppTitle_MouseMove;

			_btnCloseWindows.Click += _btnCloseWindows_Click;
			_btnMaximizeWindow.Click += _btnMaximizeWindow_Click;
			_btnMinimizeWindow.Click += _btnMinimizeWindow_Click;

			#endregion

			#region Main toolbar

			_btnNew.Click += _btnNew_Click;
			_btnOpen.Click += _btnOpen_Click;
			_btnSave.Click += _btnSave_Click;
			_btnPrint.Click += _btnPrint_Click;
			_btnDoc.Click += _btnDoc_Click;
			_btnSettings.Click += _btnSettings_Click;
			_btnLogo.Click += _btnLogo_Click;
			_btnTools.Click += _btnTools_Click;
			// The Closing handler offers to save the open project and can cancel the close.
			Closing += MainForm_Closing;
			#endregion

		}

		#region Main toolbar events handlers
		private void _btnNew_Click(object sender, EventArgs e)
		{
			// Yes opens the save dialog and then goes on, No discards the project, and Cancel
			// keeps the current project unchanged.
			if (_project != null)
			{
				DialogResult res = MessageBox.Show(Translator.GetText("MsgSaveCurrentProjectPattern").Replace("#projectName#", _project.Name), Program.GetAppName(),
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
				if (res == DialogResult.Yes)
				{
					SaveProjectAs();
				}

				if (res == DialogResult.Cancel)
				{
					UpdateSaveCapability();
					return;
				}
			}

			// The new project gets a fresh tree control, and the project view is re-initialised on
			// it.
			_project = new Project("Project 1");
			InitProjectTreeControl();
			InitProjectViewControl();
			UpdatePrintingCapability();
			UpdateSaveCapability();
		}

		private void _btnOpen_Click(object sender, EventArgs e)
		{
			OpenProject();
			UpdateSaveCapability();
		}

		private void _btnSave_Click(object sender, EventArgs e)
		{
			SaveProjectAs();
		}

		private void _btnPrint_Click(object sender, EventArgs e)
		{
			var reportOptionsForm = new ReportOptionsForm();
			reportOptionsForm.PrintProject(_project, this);
		}

		private void _btnDoc_Click(object sender, EventArgs e)
		{
			_btnLogo_Click(sender, e);
		}

		private void _btnSettings_Click(object sender, EventArgs e)
		{
			var appSettingsForm = new AppSettingsForm();
			appSettingsForm.ShowAppSettings(this);
		}

		private void _btnLogo_Click(object sender, EventArgs e)
		{
			// Returns without acting when CaptureEvents reports false, the same gate used by the
			// tree and view handlers below.
			if (!CaptureEvents())
			{
				return;
			}
			string url = Program.Company.Web;
			// A web address that begins with "www" gets an http scheme so the default program
			// opens it as a URL.
			if (url.StartsWith("www"))
			{
				url = string.Format("http://{0}", url);
			}
			IoServices.OpenWithDefaultProgram(url);
		}

		private void _btnTools_Click(object sender, EventArgs e)
		{
			var dbToolForm = new DbToolForm();
			dbToolForm.ShowDbToolForm(this);
		}
		#endregion
		
		#region Application title label and form buttons event handlers
		private void _lblAppTitle_MouseMove(object sender, MouseEventArgs e)
		{
			if (!_mouseDown)
			{
				return;
			}

			int diffX = Cursor.Position.X - _cursorPosition.X;
			int diffY = Cursor.Position.Y - _cursorPosition.Y;

			// Example: a drag that starts with the cursor at (500, 10) and the form at (100, 50),
			// then moves the cursor to (530, 25), puts the form at (130, 65).
			Location = new Point(_formLocation.X + diffX, _formLocation.Y + diffY);
		}

		private void _lblAppTitle_MouseUp(object sender, MouseEventArgs e)
		{
			_mouseDown = false;
		}

		private void _lblAppTitle_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			_cursorPosition = Cursor.Position;
			_formLocation = Location;
			_mouseDown = true;
		}

		private void _btnMinimizeWindow_Click(object sender, EventArgs e)
		{
			WindowState = FormWindowState.Minimized;
		}

		private void _btnMaximizeWindow_Click(object sender, EventArgs e)
		{
			if (WindowState == FormWindowState.Maximized)
			{
				WindowState = FormWindowState.Normal;
			}
			else
			{
				WindowState = FormWindowState.Maximized;
			}
		}

		private void _btnCloseWindows_Click(object sender, EventArgs e)
		{
			Close();
		}

		void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (_project == null)
			{
				return;
			}
			DialogResult res = MessageBox.Show(Translator.GetText("MsgSaveCurrentProjectPattern").Replace("#projectName#", _project.Name), Program.GetAppName(),
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
			// Only Cancel keeps the form open; No closes without saving.
			e.Cancel = res == DialogResult.Cancel;
			if (res != DialogResult.Yes)
			{
				return;
			}
			// Repaints the form after the message box is gone and before the save dialog opens.
			Refresh();
			SaveProjectAs();
		}
		#endregion

		#region Project Tree events handlers
		void ProjectTreeControlAddNewItemRequired(object sender, EventArgs e)
		{
			if (!CaptureEvents())
			{
				return;
			}
			if (_project == null)
			{
				return;
			}
			// The blank item goes to the selector and is added to the project only when
			// CloseAirDiffuserSelector gets a result back.
			var item = new ProjectItem();
			OpenAirDiffuserSelector(item);
		}

		void ProjectTreeControl_CreateNewItemFromThisRequired(object sender, EventArgs e)
		{
			if (!CaptureEvents())
			{
				return;
			}
		}

		void ProjectTreeControlDuplicateItemRequired(object sender, EventArgs e)
		{
			if (!CaptureEvents())
			{
				return;
			}
			// This handler reads the item to copy from sender and ignores the event when sender is
			// not a ProjectItem.
			var pi = sender as ProjectItem;
			if (pi == null)
			{
				return;
			}

			// The clone is renamed "Copy of <name>", added to the project and shown in the item
			// view, and then the tree is rebuilt.
			ProjectItem newPi = pi.CloneProjectItem();
			newPi.Name = string.Format("Copy of {0}", pi.Name);

			// Add to project
			_project.AddItem(newPi);

			InitProjectItemViewControl(newPi);

			// Update project
			_projectTreeControl.UpdateProject();

			UpdatePrintingCapability();
		}

		void ProjectTreeControlRemoveItemRequired(object sender, EventArgs e)
		{
			if (!CaptureEvents())
			{
				return;
			}
			// The item to remove comes from the tree's current selection, not from sender.
			ProjectItem pi = _projectTreeControl.GetSelectedProjectItem();
			if (pi == null)
			{
				return;
			}
			// Confirm deletion
			if (MessageBox.Show(Translator.GetText("MsgConfirmDeleteItemPattern").Replace("#itemName#", pi.Name),
				Program.GetAppName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}

			// Removes the item from the project the tree was initialised with, which is _project,
			// and then raises SelectedNodeChanged so the right pane follows the new selection.
			_projectTreeControl.Project.Items.Remove(pi);

			// Update project
			_projectTreeControl.UpdateProject();
			_projectTreeControl.InvokeSelectedNodeChanged(new EventArgs());

			UpdatePrintingCapability();
		}

		void ProjectTreeControlSelectedNodeChanged(object sender, EventArgs e)
		{
			if (!CaptureEvents())
			{
				return;
			}

			if (_project == null)
			{
				return;
			}

			// test if root project node was selected
			if (_projectTreeControl.IsSelectedNodeAprojectNode())
			{
				if (_projectViewControl == null)
				{
					return;
				}
				_projectViewControl.Init(_project);
				AddControlToMainPanelContainerIfNeeded(_projectViewControl);
				_projectViewControl.Focus();
				return;
			}

			// ... but if now, a project item was selected
			ProjectItem pi = _projectTreeControl.GetSelectedProjectItem();
			if (pi == null)
			{
				return;
			}

			// First time selection
			if (_selectedProjectItem == null)
			{
				_selectedProjectItem = pi;
				InitProjectItemViewControl(_selectedProjectItem);
				_projectItemViewControl.Focus();
			}

			_selectedProjectItem = pi;
			InitProjectItemViewControl(_selectedProjectItem);
			_projectItemViewControl.Focus();
		}
		#endregion

		#region Project and items view events handlers
		void ProjectNameChanged(object sender, EventArgs e)
		{
			if (!CaptureEvents())
			{
				return;
			}
			var projectViewControl = sender as ProjectViewControl;
			if (projectViewControl == null)
			{
				return;
			}

			// The tree's events are suspended while it re-reads the name, so the refresh raises no
			// tree events back into this form.
			_projectTreeControl.SuspendEvents();
			_projectTreeControl.ReadProjectName();
			_projectTreeControl.ResumeEvents();

			projectViewControl.Focus();
		}

		void ItemNameChanged(object sender, EventArgs e)
		{
			if (!CaptureEvents())
			{
				return;
			}
			var projectItemViewControl = sender as ProjectItemViewControl;
			if (projectItemViewControl == null)
			{
				return;
			}

			_projectTreeControl.SuspendEvents();
			_projectTreeControl.ReadItemName();
			// Re-sorts after the rename so the node's position matches its new name.
			_projectTreeControl.Sort();
			_projectTreeControl.ResumeEvents();

			projectItemViewControl.Focus();
		}
		#endregion

		#region Public access to Air Diffuser selector
		/// <summary>
		/// Called when the project tree asks for a new item
		/// </summary>
		/// <param name="pItem"></param>
		internal void OpenAirDiffuserSelector(ProjectItem pItem)
		{
			ShowWaitCursor();
			if (_airDiffuserSelectorControl == null)
			{
				_airDiffuserSelectorControl = new AirDiffuserSelectorControl();
			}
			// One selector instance is reused. It fills _pnlMain and is brought in front of the
			// split container, and the toolbar is hidden until the selector closes.
			_airDiffuserSelectorControl.Dock = DockStyle.Fill;
			_airDiffuserSelectorControl.Init(pItem, this);
			_pnlMain.Controls.Add(_airDiffuserSelectorControl);
			_airDiffuserSelectorControl.BringToFront();
			_pnlMainToolBar.Visible = false;

			RestoreCursor();
		}

		/// <summary>
		/// Called from AirDiffuserSelectorControl
		/// </summary>
		internal void CloseAirDiffuserSelector()
		{
			if (_airDiffuserSelectorControl == null)
			{
				return;
			}
			// Search if there is result
			ProjectItem pi = _airDiffuserSelectorControl.GetAirDiffuserProjectItem();
			if (pi != null)
			{
				// Add to project
				_project.AddItem(pi);
				InitProjectItemViewControl(pi);

				// Update project
				_projectTreeControl.UpdateProject();

				UpdatePrintingCapability();
			}
			// Removes the selector but keeps the instance for the next OpenAirDiffuserSelector
			// call.
			_pnlMain.Controls.Remove(_airDiffuserSelectorControl);
			_pnlMainToolBar.Visible = true;
		}

		internal void ShowMainToolBar(bool show)
		{
			_pnlMainToolBar.Visible = show;
		}
		#endregion

		#endregion

		#region Event handlers / end -- tools events handlers 

		private void Init()
		{
			// Events stay suspended for all setup and resume only after the handlers are attached.
			SuspendEvents();

			// Visible reads back false until the form is shown, so the flag is used directly.
			var ownTitleBar = FormBorderStyle == FormBorderStyle.None;
			_btnMinimizeWindow.Visible = ownTitleBar;
			_btnMaximizeWindow.Visible = ownTitleBar;
			_btnCloseWindows.Visible = ownTitleBar;
			_lblAppTitle.Visible = ownTitleBar;
			// Whatever the border style, the window starts maximized; the button panel is 38
			// pixels tall with the custom title bar and 6 pixels without it.
			WindowState = FormWindowState.Maximized;

			if (ownTitleBar)
			{
				_pnlFormButtons.Size = new Size(684, 38);
			}
			else
			{
				_pnlFormButtons.Size = new Size(684, 6);
			}

			ApplyTheme();
			LoadTexts();

			UpdateSaveCapability();

			// Panel1 stays collapsed until a project exists, and InitProjectTreeControl expands
			// it.
			SplitContainer.Panel1Collapsed = true;
			_statusStrip.Visible = false;

			// The Tools button is shown only when that database file sits in the application path.
			_btnTools.Visible = IoServices.ExistsFile(Program.GetAppPath() + "EasyAirDiffusersDataBase.mdb");

			AddEventHandlers();

			ResumeEvents();
		}

		private void InitProjectTreeControl()
		{
			if (_project == null)
			{
				return;
			}

			SplitContainer.Panel1Collapsed = false;

			SplitContainer.BackColor = AppTheme.HighLightColor;
			// The previous project's tree goes with its handles and handlers.
			_projectTreeControl?.Dispose();
			_projectTreeControl = new ProjectTreeControl();
			// Handlers are attached before Init, and Init runs with the tree's events suspended.
			_projectTreeControl.AddNewItemRequired += ProjectTreeControlAddNewItemRequired;
			_projectTreeControl.CreateNewItemFromThisRequired += ProjectTreeControl_CreateNewItemFromThisRequired;
			_projectTreeControl.DuplicateItemRequired += ProjectTreeControlDuplicateItemRequired;
			_projectTreeControl.RemoveItemRequired += ProjectTreeControlRemoveItemRequired;
			_projectTreeControl.SelectedNodeChanged += ProjectTreeControlSelectedNodeChanged;

			_projectTreeControl.SuspendEvents();
			_projectTreeControl.Init(_project);
			_projectTreeControl.Dock = DockStyle.Fill;
			_projectTreeControl.ResumeEvents();

			// Panel1 holds only the current tree.
			SplitContainer.Panel1.Controls.Clear();
			SplitContainer.Panel1.Controls.Add(_projectTreeControl);
			ShowProjectTreeControl();
		}
		
		private void InitProjectViewControl()
		{
			if (_project == null)
			{
				return;
			}

			// Created and subscribed once, so repeated calls do not add the handler a second time.
			if (_projectViewControl == null)
			{
				_projectViewControl = new ProjectViewControl();
				_projectViewControl.ProjectNameChanged += ProjectNameChanged;
			}

			_projectViewControl.SuspendEvents();
			_projectViewControl.Init(_project);
			_projectViewControl.ResumeEvents();
			AddControlToMainPanelContainerIfNeeded(_projectViewControl);
		}

		private void InitProjectItemViewControl(ProjectItem pItem)
		{
			if (_projectItemViewControl == null)
			{
				_projectItemViewControl = new ProjectItemViewControl();
				_projectItemViewControl.ItemNameChanged += ItemNameChanged;
			}

			// The same item view control is re-initialised for each item shown.
			_projectItemViewControl.Init(pItem);

			AddControlToMainPanelContainerIfNeeded(_projectItemViewControl);
		}

		private bool OpenProject()
		{
			if (_project != null)
			{
				DialogResult answer = MessageBox.Show(Translator.GetText("MsgSaveCurrentProjectPattern").Replace("#projectName#", _project.Name),
					Program.GetAppName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
				if (answer == DialogResult.Yes)
				{
					Refresh();
					SaveProjectAs();
				}

				if (answer == DialogResult.Cancel)
				{
					return false;
				}
			}

			// Works like the path overload below but asks for the file first; cancelling the save
			// prompt or the file dialog returns false with the current project kept.
			var dlg = new OpenFileDialog();
			dlg.Filter = Program.GetProjectFileFilterExpression();

			if (!_usedOpenSaveProjectDialog)
			{
				dlg.InitialDirectory = Program.GetUserMyDocumentsAppFolder();
				_usedOpenSaveProjectDialog = true;
			}

			// RestoreDirectory puts the process working directory back after the dialog closes.
			dlg.RestoreDirectory = true;

			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return false;
			}

			try
			{
				Refresh();
				// The file is deserialized into _project before the tree and views are rebuilt on
				// it, and then the root node is selected.
				_project = (Project)ObjectServices.BinaryDeserializeObjectFromFile(dlg.FileName);

				CheckProjectCompatibilityBetweenVersions();

				InitProjectTreeControl();
				_projectTreeControl.SelectProjectNode();

				InitProjectViewControl();
				_projectViewControl.Focus();
				UpdatePrintingCapability();
			}
			catch (Exception)
			{
				// Any failure while loading or building the views is reported with one message,
				// and the method returns false.
				MessageBox.Show(Translator.GetText("MsgErrorOnOpenProject"), Program.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		private bool OpenProject(string projectFilePath)
		{
			if (_project != null)
			{
				DialogResult answer = MessageBox.Show(Translator.GetText("MsgSaveCurrentProjectPattern").Replace("#projectName#", _project.Name),
					Program.GetAppName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
				if (answer == DialogResult.Yes)
				{
					Refresh();
					SaveProjectAs();
				}

				if (answer == DialogResult.Cancel)
				{
					return false;
				}
			}

			try
			{
				Refresh();
				_project = (Project) ObjectServices.BinaryDeserializeObjectFromFile(projectFilePath);

				CheckProjectCompatibilityBetweenVersions();

				InitProjectTreeControl();
				_projectTreeControl.SelectProjectNode();

				InitProjectViewControl();
				_projectViewControl.Focus();

				UpdatePrintingCapability();
			}
			catch (Exception)
			{
				MessageBox.Show(Translator.GetText("MsgErrorOnOpenProject"), Program.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		private void SaveProjectAs()
		{
			if (_project == null)
			{
				return;
			}

			string filter = Program.GetProjectFileFilterExpression();

			// The default file name is the project name with unsafe file-name characters replaced
			// by '_'.
			string fileName = _project.Name;
			fileName = IoServices.GetSafeFilename(fileName, '_');

			var dlg = new SaveFileDialog();
			dlg.Filter = filter;

			dlg.FileName = fileName;

			if (!_usedOpenSaveProjectDialog)
			{
				dlg.InitialDirectory = Program.GetUserMyDocumentsAppFolder();
				_usedOpenSaveProjectDialog = true;
			}

			dlg.RestoreDirectory = true;

			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			try
			{
				// The app version number is written into the project just before it is serialized,
				// so every saved file records the version that wrote it.
				_project.AppVersionNumber = Program.GetAppVersionNumber();
				ObjectServices.BinarySerializeObjectToFile(_project, dlg.FileName);
			}
			catch (Exception)
			{
				MessageBox.Show(Translator.GetText("MsgErrorOnSaveProject"), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void UpdatePrintingCapability()
		{
			// Print is hidden, not disabled, while no project is open; Save below is disabled
			// instead.
			_btnPrint.Visible = _project != null;
		}

		private void UpdateSaveCapability()
		{
			_btnSave.Enabled = _project != null;
		}

		private void ShowProjectTreeControl()
		{
			SplitContainer.Visible = true;
		}

		private void AddControlToMainPanelContainerIfNeeded(Control c)
		{
			// Panel2 shows one control at a time; a control already in it is only brought to the
			// front.
			c.Dock = DockStyle.Fill;
			// if already added then return
			if (SplitContainer.Panel2.Contains(c))
			{
				c.BringToFront();
				return;
			}
			// The first call also clears the logo picture box that the designer put in Panel2.
			SplitContainer.Panel2.Controls.Clear();
			SplitContainer.Panel2.Controls.Add(c);
		}

		private void CheckProjectCompatibilityBetweenVersions()
		{
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing is true and the designer created it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Win Form Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel _pnlFormButtons;
		private System.Windows.Forms.Button _btnCloseWindows;
		private System.Windows.Forms.Button _btnMinimizeWindow;
		private System.Windows.Forms.Button _btnMaximizeWindow;
		private System.Windows.Forms.Button _btnNew;
		private System.Windows.Forms.Button _btnOpen;
		private System.Windows.Forms.Button _btnSave;
		private System.Windows.Forms.Button _btnPrint;
		private System.Windows.Forms.Button _btnDoc;
		private System.Windows.Forms.Button _btnSettings;
		private System.Windows.Forms.Panel _pnlMainToolBar;
		private System.Windows.Forms.Label _lblAppTitle;
		private System.Windows.Forms.PictureBox _pbLogo;
		private System.Windows.Forms.StatusStrip _statusStrip;
		/// <summary>
		/// Internal rather than private; Panel1 holds the project tree and Panel2 holds the view
		/// chosen by AddControlToMainPanelContainerIfNeeded.
		/// </summary>
		internal System.Windows.Forms.SplitContainer SplitContainer;
		private System.Windows.Forms.Panel _pnlMain;
		private System.Windows.Forms.Button _btnLogo;
		private System.Windows.Forms.Button _btnTools;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this._pnlFormButtons = new System.Windows.Forms.Panel();
			this._lblAppTitle = new System.Windows.Forms.Label();
			this._pnlMainToolBar = new System.Windows.Forms.Panel();
			this._statusStrip = new System.Windows.Forms.StatusStrip();
			this.SplitContainer = new System.Windows.Forms.SplitContainer();
			this._pnlMain = new System.Windows.Forms.Panel();
			this._pbLogo = new System.Windows.Forms.PictureBox();
			this._btnTools = new System.Windows.Forms.Button();
			this._btnLogo = new System.Windows.Forms.Button();
			this._btnSettings = new System.Windows.Forms.Button();
			this._btnDoc = new System.Windows.Forms.Button();
			this._btnPrint = new System.Windows.Forms.Button();
			this._btnSave = new System.Windows.Forms.Button();
			this._btnOpen = new System.Windows.Forms.Button();
			this._btnNew = new System.Windows.Forms.Button();
			this._btnMinimizeWindow = new System.Windows.Forms.Button();
			this._btnMaximizeWindow = new System.Windows.Forms.Button();
			this._btnCloseWindows = new System.Windows.Forms.Button();
			this._pnlFormButtons.SuspendLayout();
			this._pnlMainToolBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).BeginInit();
			this.SplitContainer.Panel2.SuspendLayout();
			this.SplitContainer.SuspendLayout();
			this._pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pbLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// _pnlFormButtons
			// 
			this._pnlFormButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(182)))), ((int)(((byte)(189)))));
			this._pnlFormButtons.Controls.Add(this._lblAppTitle);
			this._pnlFormButtons.Controls.Add(this._btnMinimizeWindow);
			this._pnlFormButtons.Controls.Add(this._btnMaximizeWindow);
			this._pnlFormButtons.Controls.Add(this._btnCloseWindows);
			this._pnlFormButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this._pnlFormButtons.Location = new System.Drawing.Point(0, 0);
			this._pnlFormButtons.Margin = new System.Windows.Forms.Padding(0);
			this._pnlFormButtons.Name = "_pnlFormButtons";
			this._pnlFormButtons.Size = new System.Drawing.Size(684, 38);
			this._pnlFormButtons.TabIndex = 1;
			// 
			// _lblAppTitle
			// 
			this._lblAppTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._lblAppTitle.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblAppTitle.Location = new System.Drawing.Point(3, 3);
			this._lblAppTitle.Name = "_lblAppTitle";
			this._lblAppTitle.Size = new System.Drawing.Size(575, 30);
			this._lblAppTitle.TabIndex = 9;
			this._lblAppTitle.Text = "_lblAppTitle";
			this._lblAppTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// _pnlMainToolBar
			// 
			this._pnlMainToolBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(7)))), ((int)(((byte)(34)))));
			this._pnlMainToolBar.Controls.Add(this._btnTools);
			this._pnlMainToolBar.Controls.Add(this._btnLogo);
			this._pnlMainToolBar.Controls.Add(this._btnSettings);
			this._pnlMainToolBar.Controls.Add(this._btnDoc);
			this._pnlMainToolBar.Controls.Add(this._btnPrint);
			this._pnlMainToolBar.Controls.Add(this._btnSave);
			this._pnlMainToolBar.Controls.Add(this._btnOpen);
			this._pnlMainToolBar.Controls.Add(this._btnNew);
			this._pnlMainToolBar.Dock = System.Windows.Forms.DockStyle.Left;
			this._pnlMainToolBar.ForeColor = System.Drawing.Color.White;
			this._pnlMainToolBar.Location = new System.Drawing.Point(0, 0);
			this._pnlMainToolBar.Name = "_pnlMainToolBar";
			this._pnlMainToolBar.Size = new System.Drawing.Size(64, 501);
			this._pnlMainToolBar.TabIndex = 0;
			// 
			// _statusStrip
			// 
			this._statusStrip.Location = new System.Drawing.Point(0, 539);
			this._statusStrip.Name = "_statusStrip";
			this._statusStrip.Size = new System.Drawing.Size(684, 22);
			this._statusStrip.TabIndex = 17;
			this._statusStrip.Text = "statusStrip1";
			// 
			// SplitContainer
			// 
			this.SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SplitContainer.Location = new System.Drawing.Point(64, 0);
			this.SplitContainer.Name = "SplitContainer";
			// 
			// SplitContainer.Panel2
			// 
			this.SplitContainer.Panel2.Controls.Add(this._pbLogo);
			this.SplitContainer.Size = new System.Drawing.Size(620, 501);
			this.SplitContainer.SplitterDistance = 164;
			this.SplitContainer.TabIndex = 18;
			// 
			// _pnlMain
			// 
			this._pnlMain.Controls.Add(this.SplitContainer);
			this._pnlMain.Controls.Add(this._pnlMainToolBar);
			this._pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pnlMain.Location = new System.Drawing.Point(0, 38);
			this._pnlMain.Name = "_pnlMain";
			this._pnlMain.Size = new System.Drawing.Size(684, 501);
			this._pnlMain.TabIndex = 19;
			// 
			// _pbLogo
			// 
			this._pbLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._pbLogo.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Logo_BRAVAVIA_1005x211;
			this._pbLogo.Location = new System.Drawing.Point(16, 13);
			this._pbLogo.Name = "_pbLogo";
			this._pbLogo.Size = new System.Drawing.Size(424, 471);
			this._pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this._pbLogo.TabIndex = 16;
			this._pbLogo.TabStop = false;
			// 
			// _btnTools
			// 
			this._btnTools.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnTools.Dock = System.Windows.Forms.DockStyle.Top;
			this._btnTools.FlatAppearance.BorderSize = 0;
			this._btnTools.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnTools.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.UserProfile48;
			this._btnTools.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._btnTools.Location = new System.Drawing.Point(0, 384);
			this._btnTools.Name = "_btnTools";
			this._btnTools.Size = new System.Drawing.Size(64, 64);
			this._btnTools.TabIndex = 16;
			this._btnTools.Text = "Tools";
			this._btnTools.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this._btnTools.UseVisualStyleBackColor = true;
			// 
			// _btnLogo
			// 
			this._btnLogo.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnLogo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._btnLogo.FlatAppearance.BorderSize = 0;
			this._btnLogo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnLogo.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Logo_Bravavia_64;
			this._btnLogo.Location = new System.Drawing.Point(0, 437);
			this._btnLogo.Name = "_btnLogo";
			this._btnLogo.Size = new System.Drawing.Size(64, 64);
			this._btnLogo.TabIndex = 15;
			this._btnLogo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this._btnLogo.UseVisualStyleBackColor = true;
			// 
			// _btnSettings
			// 
			this._btnSettings.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this._btnSettings.FlatAppearance.BorderSize = 0;
			this._btnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnSettings.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Settings48;
			this._btnSettings.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._btnSettings.Location = new System.Drawing.Point(0, 320);
			this._btnSettings.Name = "_btnSettings";
			this._btnSettings.Size = new System.Drawing.Size(64, 64);
			this._btnSettings.TabIndex = 14;
			this._btnSettings.Text = "Settings";
			this._btnSettings.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this._btnSettings.UseVisualStyleBackColor = true;
			// 
			// _btnDoc
			// 
			this._btnDoc.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnDoc.Dock = System.Windows.Forms.DockStyle.Top;
			this._btnDoc.FlatAppearance.BorderSize = 0;
			this._btnDoc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnDoc.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.Documentation48;
			this._btnDoc.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._btnDoc.Location = new System.Drawing.Point(0, 256);
			this._btnDoc.Name = "_btnDoc";
			this._btnDoc.Size = new System.Drawing.Size(64, 64);
			this._btnDoc.TabIndex = 13;
			this._btnDoc.Text = "Doc";
			this._btnDoc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this._btnDoc.UseVisualStyleBackColor = true;
			// 
			// _btnPrint
			// 
			this._btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this._btnPrint.FlatAppearance.BorderSize = 0;
			this._btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnPrint.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.PrintProject48;
			this._btnPrint.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._btnPrint.Location = new System.Drawing.Point(0, 192);
			this._btnPrint.Name = "_btnPrint";
			this._btnPrint.Size = new System.Drawing.Size(64, 64);
			this._btnPrint.TabIndex = 12;
			this._btnPrint.Text = "Print";
			this._btnPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this._btnPrint.UseVisualStyleBackColor = true;
			// 
			// _btnSave
			// 
			this._btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnSave.Dock = System.Windows.Forms.DockStyle.Top;
			this._btnSave.FlatAppearance.BorderSize = 0;
			this._btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnSave.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.SaveProject48;
			this._btnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._btnSave.Location = new System.Drawing.Point(0, 128);
			this._btnSave.Name = "_btnSave";
			this._btnSave.Size = new System.Drawing.Size(64, 64);
			this._btnSave.TabIndex = 11;
			this._btnSave.Text = "Save";
			this._btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this._btnSave.UseVisualStyleBackColor = true;
			// 
			// _btnOpen
			// 
			this._btnOpen.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnOpen.Dock = System.Windows.Forms.DockStyle.Top;
			this._btnOpen.FlatAppearance.BorderSize = 0;
			this._btnOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnOpen.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.OpenProject48;
			this._btnOpen.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._btnOpen.Location = new System.Drawing.Point(0, 64);
			this._btnOpen.Name = "_btnOpen";
			this._btnOpen.Size = new System.Drawing.Size(64, 64);
			this._btnOpen.TabIndex = 10;
			this._btnOpen.Text = "Open";
			this._btnOpen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this._btnOpen.UseVisualStyleBackColor = true;
			// 
			// _btnNew
			// 
			this._btnNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnNew.Dock = System.Windows.Forms.DockStyle.Top;
			this._btnNew.FlatAppearance.BorderSize = 0;
			this._btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnNew.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.NewDoc48;
			this._btnNew.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._btnNew.Location = new System.Drawing.Point(0, 0);
			this._btnNew.Name = "_btnNew";
			this._btnNew.Size = new System.Drawing.Size(64, 64);
			this._btnNew.TabIndex = 9;
			this._btnNew.Text = "New";
			this._btnNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this._btnNew.UseVisualStyleBackColor = true;
			// 
			// _btnMinimizeWindow
			// 
			this._btnMinimizeWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnMinimizeWindow.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnMinimizeWindow.FlatAppearance.BorderSize = 0;
			this._btnMinimizeWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnMinimizeWindow.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.MinimizeWindows32;
			this._btnMinimizeWindow.Location = new System.Drawing.Point(584, 3);
			this._btnMinimizeWindow.Name = "_btnMinimizeWindow";
			this._btnMinimizeWindow.Size = new System.Drawing.Size(32, 32);
			this._btnMinimizeWindow.TabIndex = 8;
			this._btnMinimizeWindow.UseVisualStyleBackColor = true;
			// 
			// _btnMaximizeWindow
			// 
			this._btnMaximizeWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnMaximizeWindow.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnMaximizeWindow.FlatAppearance.BorderSize = 0;
			this._btnMaximizeWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnMaximizeWindow.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.MaximizeWindows32;
			this._btnMaximizeWindow.Location = new System.Drawing.Point(617, 3);
			this._btnMaximizeWindow.Name = "_btnMaximizeWindow";
			this._btnMaximizeWindow.Size = new System.Drawing.Size(32, 32);
			this._btnMaximizeWindow.TabIndex = 7;
			this._btnMaximizeWindow.UseVisualStyleBackColor = true;
			// 
			// _btnCloseWindows
			// 
			this._btnCloseWindows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnCloseWindows.Cursor = System.Windows.Forms.Cursors.Hand;
			this._btnCloseWindows.FlatAppearance.BorderSize = 0;
			this._btnCloseWindows.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._btnCloseWindows.Image = global::TORRELIO.WinEasyHVAC.Properties.Resources.CloseWindows32;
			this._btnCloseWindows.Location = new System.Drawing.Point(649, 3);
			this._btnCloseWindows.Name = "_btnCloseWindows";
			this._btnCloseWindows.Size = new System.Drawing.Size(32, 32);
			this._btnCloseWindows.TabIndex = 6;
			this._btnCloseWindows.UseVisualStyleBackColor = true;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(684, 561);
			this.Controls.Add(this._pnlMain);
			this.Controls.Add(this._statusStrip);
			this.Controls.Add(this._pnlFormButtons);
			this.ForeColor = System.Drawing.Color.Black;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "MainForm";
			this.Text = "Software name";
			this._pnlFormButtons.ResumeLayout(false);
			this._pnlMainToolBar.ResumeLayout(false);
			this.SplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).EndInit();
			this.SplitContainer.ResumeLayout(false);
			this._pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._pbLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
