/*
 * Modal dialog that shows one error, lets the user choose whether to send the report, and closes
 * when done. Load must run before the dialog is shown: it stores the ErrorInfo later used by the
 * send, fills the message label and sets the title painted in OnPaint. On Continue it either
 * closes at once, or hides the controls, shows a marquee bar and sends in the background, closing
 * afterwards.
 */
using Chuletas.Properties;
using Chuletas.UI;
using ComponentFactory.Krypton.Toolkit;
using MultiLang;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Chuletas.ErrorHandling
{
    internal partial class ErrorReport : BaseForm
    {
        ErrorInfo _errorInfo;
        string _title;

        public ErrorReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the title repaints at once so OnPaint shows the new text; Load writes the field
        /// directly because the form is not yet visible.
        /// </summary>
        string TitleText
        {
            get { return _title; }
            set
            {
                _title = value;
                Refresh();
            }
        }

        public void Load(ErrorInfo info)
        {
            _errorInfo = info;
            lblDescription.Text = _errorInfo.Exception.Message;
            _title = _errorInfo.Exception.GetType().Name;

            bContinue.Text = info.Fatal ? ml.ml_string(314, "Salir") : ml.ml_string(108, "Continuar");
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The title starts at x=155, right of the 150-pixel left glass margin; a
            // 600-pixel-wide form gives it 425 pixels.
            DrawTitle(e.Graphics, _title, new System.Drawing.Rectangle(155, 5, Width - 175, 25), TextFormatFlags.Default);
        }

        void bContinue_Click(object sender, EventArgs e)
        {
            Action toRun = Close;
            if (cSendReport.Checked)
            {
                TitleText = ml.ml_string(550, "Enviando informe...");
                sendProgresBar.Visible = true;
                sendProgresBar.ShowInTaskbar = true;
                mainPanel.Visible = false;
                GlassMargin = new Padding(-1);

                SendReportAsync(toRun);
            }
            else
                toRun();
        }

        void SendReportAsync(Action finishHandler)
        {
            var bw = new BackgroundWorker();
            // The dialog closes when the send ends, whether or not it succeeded, because DoWork
            // swallows every failure. It closes on its own thread: RunWorkerCompleted goes to the
            // first UI thread (Mono), which no longer runs once the main window is gone.
            bw.DoWork += delegate
            {
                try { ErrorHandler.SendReport(_errorInfo); }
                catch { }
                BeginInvoke(finishHandler);
            };
            bw.RunWorkerAsync();
        }
    }
}
