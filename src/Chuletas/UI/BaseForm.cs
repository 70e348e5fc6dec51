/*
 * A base dialog that draws an optional title image and title text in its top margin, shows error
 * boxes, and runs one background operation at a time behind a loading animation. The
 * DoBackgroundOperation overloads all lead into the generic one. That method keeps the running
 * operation in _worker until its completion handler clears it. Closing the form cancels an
 * operation that is still busy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;

namespace Chuletas.UI
{
    internal class BaseForm : KryptonGlassForm
    {
        /// <summary>
        /// Set only while an operation started by DoBackgroundOperation has not yet completed; null
        /// otherwise.
        /// </summary>
        private ICancelableOperation _worker;

        public BaseForm()
        {
            ShellUtils.LoadWindowIcon(this);

            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;

            FormClosed += FormClosedHandler;
        }

        [Localizable(true)]
        public string Title { get; set; }

        public Image TitleImage { get; set; }

        public void DoBackgroundOperation(string title, DoOperationEventHandler<object, object> workerHandler,
            EventHandler<OperationCompletedEventArgs<object>> jobCompletedHandler)
        {
            DoBackgroundOperation(title, null, workerHandler, jobCompletedHandler);
        }

        public void DoBackgroundOperation(string title, Image image, DoOperationEventHandler<object, object> workerHandler,
            EventHandler<OperationCompletedEventArgs<object>> jobCompletedHandler)
        {
            DoBackgroundOperation<object>(title, image, workerHandler, jobCompletedHandler);
        }

        public void DoBackgroundOperation<TResult>(string title, Image image, DoOperationEventHandler<object, TResult> workerHandler,
            EventHandler<OperationCompletedEventArgs<TResult>> jobCompletedHandler)
        {
            // Only one operation may run at a time; a second call while the first is busy throws
            // instead of starting another.
            if (_worker != null && _worker.IsBusy)
                throw new System.InvalidOperationException("Another worker is running");

            var animation = new KryptonLoadingAnimation(title, image) { BackStyle = ClientAreaBackStyle };
            animation.Show(this, ClientArea);

            var operation = new BackgroundOperation<TResult>();
            _worker = operation;
            operation.DoWork += workerHandler;
            // The caller's handler runs first, with the operation as sender; only then is the
            // animation removed and the operation disposed and cleared, so a later call can start
            // a new one.
            operation.OperationCompleted += (sender, e) =>
            {
                jobCompletedHandler(_worker, e);
                animation.Remove();
                _worker.Dispose();
                _worker = null;
            };
            operation.Run(null, true);
        }

        private void FormClosedHandler(object sender, FormClosedEventArgs e)
        {
            if (_worker != null && _worker.IsBusy)
                _worker.Cancel();
        }

        protected void ShowErrorMessage(string message)
        {
            ShowErrorMessage("Error", message);
        }

        protected void ShowErrorMessage(string caption, string message)
        {
            KryptonMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (TitleImage != null)
                e.Graphics.DrawImage(TitleImage, 10, 5, 32, 32);

            if (!string.IsNullOrEmpty(Title))
            {
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                // The title starts at x 55, beside the 32-pixel image, or at x 10 when there is no
                // image.
                DrawTitle(e.Graphics, Title, new Rectangle(TitleImage != null ? 55 : 10, 8, Width, 32));
            }
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BaseForm));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            Name = "BaseForm";
            ResumeLayout(false);
        }
    }
}
