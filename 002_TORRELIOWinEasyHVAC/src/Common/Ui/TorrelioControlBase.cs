using System.Collections.Generic;
using System.Windows.Forms;

namespace TORRELIO.WinEasyHVAC.Common.Ui
{
    /// <summary>
    /// Base of the program's user controls: theme, texts, an event guard for the handlers and the
    /// field errors shown with an ErrorProvider.
    /// </summary>
    public class TorrelioControlBase : UserControl, IThemeable, ITraslatable, IValidation
    {
        private readonly ErrorProvider _errorProvider = new ErrorProvider();
        private readonly List<Control> _controlsWithError = new List<Control>();
        private bool _eventsSuspended;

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

        public void SetError(Control ctrl, string msg)
        {
            _errorProvider.SetError(ctrl, msg);
            if (!_controlsWithError.Contains(ctrl))
            {
                _controlsWithError.Add(ctrl);
            }
        }

        public void RemoveError(Control ctrl)
        {
            _errorProvider.SetError(ctrl, string.Empty);
            _controlsWithError.Remove(ctrl);
        }

        public bool HasError(Control ctrl)
        {
            return _controlsWithError.Contains(ctrl);
        }

        public bool HasAnyError()
        {
            return _controlsWithError.Count > 0;
        }

        internal void RemoveAllErrors()
        {
            _errorProvider.Clear();
            _controlsWithError.Clear();
        }
    }
}
