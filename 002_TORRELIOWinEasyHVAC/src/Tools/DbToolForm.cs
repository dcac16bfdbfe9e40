/*
 * A dialog that lets the user choose a database file and writes a copy of it named Eadconf.dll
 * into a folder the user picks. ShowDbToolForm runs Init and then shows the form modally. Init
 * sets the window style, texts and theme, fills the path with the default database if that file
 * exists, and attaches the button handlers. The copy button is enabled only while the path points
 * at an existing file. EncriptDataBase checks the path again because the text box can be edited.
 */
namespace TORRELIO.WinEasyHVAC.Tools
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Common.Ui;
    using Data;
    using TORRELIO.WinEasyHVAC.Services;
    using Properties;

    public partial class DbToolForm : TorrelioBaseForm
    {
        public DbToolForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// base.LoadTexts runs first, then this form sets its own header, label and tooltip texts.
        /// The window title mirrors the header text.
        /// </summary>
        public override void LoadTexts()
        {
            base.LoadTexts();
            _lblHeaderTitle.Text = "Encriptador de base de datos";
            Text = _lblHeaderTitle.Text;
            _lblDataBasePath.Text = "Indique la ruta de la base de datos a encriptar";
            SetToolTip(
                _btnAskForDataBasePath,
                "Pulse para indicar la ubicación del archivo de base de datos");
            SetToolTip(_btnOk, Translator.GetText("Ok"));
            SetToolTip(_btnCancel, Translator.GetText("Cancel"));
        }

        public override void ApplyTheme()
        {
            BackColor = Color.White;
            ForeColor = AppTheme.HighLightColor;
            AppTheme.ApplyStyleToHighLightHeader(_pnlHeader);
            AppTheme.ApplyStyleToHighLightHeader(_pnlBottom);
            AppTheme.ApplyStyleToButton(_btnAskForDataBasePath);
            AppTheme.ApplyStyleToButton(_btnEncript);
        }

        /// <summary>
        /// Init must run before ShowDialog because it attaches the button handlers; without it no
        /// button reacts. ShowDialog blocks until Ok or Cancel closes the form.
        /// </summary>
        internal void ShowDbToolForm(MainForm parentForm)
        {
            Init();
            ShowDialog(parentForm);
        }

        private void AddEventHandlers()
        {
            _btnCancel.Click += _btnCancel_Click;
            _btnOk.Click += _btnOk_Click;
            _btnAskForDataBasePath.Click += _btnAskForDataBasePath_Click;
            _btnEncript.Click += _btnEncript_Click;
        }

        private void _btnEncript_Click(object sender, EventArgs e)
        {
            EncriptDataBase();
        }

        private void _btnAskForDataBasePath_Click(object sender, EventArgs e)
        {
            AskForDbPath();
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The property, text, theme and path changes all happen between SuspendEvents and
        /// ResumeEvents, and the button handlers are attached last.
        /// </summary>
        private void Init()
        {
            SuspendEvents();
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            MinimizeBox = false;
            LoadTexts();
            ApplyTheme();
            InitDbPath();
            AddEventHandlers();
            ResumeEvents();
        }

        private void InitDbPath()
        {
            // The file name is appended by plain concatenation, so GetAppPath's result must
            // already end in a separator.
            var path = Program.GetAppPath() + "EasyAirDiffusersDataBase.mdb";
            if (IoServices.ExistsFile(path))
            {
                _txtDataBasePath.Text = path;
                _btnEncript.Enabled = true;
            }
            else
            {
                _txtDataBasePath.Text = string.Empty;
                _btnEncript.Enabled = false;
            }
        }

        private void AskForDbPath()
        {
            var dlg = new OpenFileDialog
                          {
                              Title = "Especifique la ubicación del archivo",
                              Filter = @"EasyAirDiffusersDataBase.mdb (*.mdb)|EasyAirDiffusersDataBase.mdb",
                              InitialDirectory = Program.GetAppPath()
                          };
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                _txtDataBasePath.Text = dlg.FileName;
                _btnEncript.Enabled = true;
            }
            else
            {
                // On cancel, the button follows whatever path is in the box now, which the user
                // may have typed.
                _btnEncript.Enabled = IoServices.ExistsFile(_txtDataBasePath.Text);
            }
        }

        private void EncriptDataBase()
        {
            var dataBasePath = _txtDataBasePath.Text;
            if (!IoServices.ExistsFile(dataBasePath))
            {
                MessageBox.Show(
                    "No hay una ruta a la base de datos válida, no se puede realizar la encriptación",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            var dlg = new FolderBrowserDialog
                          {
                              ShowNewFolderButton = true,
                              Description =
                                  "Indique en qué carpeta desea que se genere el archivo encriptado"
                          };

            // The folder dialog starts in the database's own folder.
            dlg.SelectedPath = System.IO.Path.GetDirectoryName(dataBasePath);
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The target path is joined with a backslash. Any existing file there is deleted
            // first, because File.Copy without the overwrite flag throws IOException when the
            // target exists.
            var encriptedDestFileName = dlg.SelectedPath + @"\Eadconf.dll";
            if (IoServices.ExistsFile(encriptedDestFileName))
            {
                System.IO.File.Delete(encriptedDestFileName);
            }

            System.IO.File.Copy(dataBasePath, encriptedDestFileName);

            // Only a Yes answer opens the chosen folder with the desktop's default program.
            if (MessageBox.Show(
                "Archivo encriptado con éxito."
                + Environment.NewLine
                + " ¿Desea abrir la carpeta en la que se ha guardado el archivo encriptado?",
                "Encriptación realizado con éxito",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            IoServices.OpenWithDefaultProgram(dlg.SelectedPath);
        }
    }
}
