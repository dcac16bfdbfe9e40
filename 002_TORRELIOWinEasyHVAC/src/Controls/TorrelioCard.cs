/*
 * A card control that shows an image over an optional title and content, with a button below them.
 * Init fills the card and attaches click handlers to the image, button and both labels. Each
 * handler funnels into the card's own Click event, so a click on any of them reports the card as
 * the sender. Texts, theme and contents are set between SuspendEvents and ResumeEvents.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.Services;

namespace TORRELIO.WinEasyHVAC.Controls
{
    public partial class TorrelioCard : TorrelioControlBase
    {
        private bool _handlersAdded;

        public TorrelioCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the inherited Control.Click. Only subscribers holding a TorrelioCard reference get
        /// these forwarded clicks.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// The delegate is copied to a local first, so a subscriber removed from another thread
        /// between the null check and the call cannot cause a null reference.
        /// </summary>
        protected virtual void OnControlClick()
        {
            var handler = Click;
            handler?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The original sender is dropped, so subscribers cannot tell which inner control was
        /// clicked.
        /// </summary>
        void Control_Clicked(object sender, EventArgs e)
        {
            OnControlClick();
        }

        private void AddEventHandlers()
        {
            // A later Init attaches nothing more, so one click raises Click once.
            if (_handlersAdded) return;
            _handlersAdded = true;
            _pbImage.Click += Control_Clicked;
            _btn.Click += Control_Clicked;
            _lblTitle.Click += Control_Clicked;
            _lblContent.Click += Control_Clicked;
        }

        public override void ApplyTheme()
        {
            base.ApplyTheme();
            // The button is styled after the base theme so that the button style is the one that
            // stays.
            Program.AppTheme.ApplyStyleToButton(_btn);
            _pbImage.Cursor=Cursors.Hand;
            _lblTitle.Cursor=Cursors.Hand;
            _lblContent.Cursor=Cursors.Hand;
        }

        public override void LoadTexts()
        {
            base.LoadTexts();
            _btn.Text = Translator.GetText("Select");
        }

        /// <summary>
        /// With both texts left at their empty defaults, the text panel is hidden and the image
        /// panel, docked to fill, grows into its space.
        /// </summary>
        internal void Init(Image image, string title = "", string content = "")
        {
            SuspendEvents();
            LoadTexts();
            ApplyTheme();
            Init();
            _pbImage.Image = image;
            _lblTitle.Text = title;
            _lblContent.Text = content;
            // The text panel shows only when there is a title or content.
            if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(content))
            {
                _pnlTexts.Visible = false;
            }
            else
            {
                _pnlTexts.Visible = true;
            }
            AddEventHandlers();
            ResumeEvents();
        }

        /// <summary>
        /// Zoom scales the image to fit the box while keeping its aspect ratio.
        /// </summary>
        private void Init()
        {
            _pbImage.SizeMode=PictureBoxSizeMode.Zoom;
        }
    }
}
