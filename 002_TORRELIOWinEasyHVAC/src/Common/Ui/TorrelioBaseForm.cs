using System.Windows.Forms;

namespace TORRELIO.WinEasyHVAC.Common.Ui
{
    /// <summary>
    /// Base of the program's forms: theme, texts, an event guard for the handlers, tool tips and
    /// the wait cursor. Forms start borderless, so MainForm draws its own title bar; dialogs set
    /// their own border style in Init.
    /// </summary>
    public class TorrelioBaseForm : Form, IThemeable, ITraslatable
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private bool _eventsSuspended;
        private Cursor _previousCursor;

        public TorrelioBaseForm()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        public AppTheme AppTheme
        {
            get { return Program.AppTheme; }
        }

        public virtual void ApplyTheme()
        {
        }

        public virtual void LoadTexts()
        {
        }

        /// <summary>
        /// A plain flag: the first ResumeEvents after any number of SuspendEvents captures events
        /// again.
        /// </summary>
        internal void SuspendEvents()
        {
            _eventsSuspended = true;
        }

        internal void ResumeEvents()
        {
            _eventsSuspended = false;
        }

        internal bool CaptureEvents()
        {
            return !_eventsSuspended;
        }

        internal void SetToolTip(Control control, string text)
        {
            _toolTip.SetToolTip(control, text);
        }

        internal void ShowWaitCursor()
        {
            _previousCursor = Cursor;
            Cursor = Cursors.WaitCursor;
        }

        internal void RestoreCursor()
        {
            Cursor = _previousCursor ?? Cursors.Default;
        }
    }
}
