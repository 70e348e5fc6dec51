/*
 * A modal window that downloads one file asynchronously, showing a taskbar-aware progress bar and
 * a status line drawn by hand on the glass area. DownloadFile starts the WebClient transfer and
 * then blocks in ShowDialog. Progress events update the bar and StatusText, and StatusText
 * repaints only its own rectangle. The completion event closes the window and forwards WebClient's
 * AsyncCompletedEventArgs through DownloadCompleted. SupportCancelation decides whether the Cancel
 * button and close box show, and whether closing cancels the transfer or is refused while it runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Chuletas.Update
{
    class DownloadProgressWindow : ComponentFactory.Krypton.Toolkit.KryptonGlassForm
    {
        // Fields
        private string _statusText;
        private bool _supportCancelation;
        private WebClient _webClient;
        private IContainer components;
        private ComponentFactory.Krypton.Toolkit.Windows7ProgressBar progressBar;
        private ComponentFactory.Krypton.Toolkit.KryptonButton bCancel;
        /// <summary>
        /// Used both to invalidate and to draw the status text, so both stay in step if it changes.
        /// </summary>
        private readonly Rectangle _statusTextBounds = new Rectangle(120, 33, 278, 20);

        // Events
        public event AsyncCompletedEventHandler DownloadCompleted;

        // Methods
        public DownloadProgressWindow()
        {
            InitializeComponent();
            UseGlass = true;
            _statusText = MultiLang.ml.ml_string(536, "Iniciando descarga...");
        }

        public bool SupportCancelation
        {
            get
            {
                return this._supportCancelation;
            }
            set
            {
                this._supportCancelation = value;
                // One flag drives both the Cancel button's visibility and the title-bar close box.
                this.bCancel.Visible = this.ControlBox = this._supportCancelation;
            }
        }

        public string StatusText
        {
            get
            {
                return this._statusText;
            }
            set
            {
                this._statusText = value;
                // Repaints only the status area, where OnPaint draws _statusText.
                Invalidate(this._statusTextBounds);
            }
        }

        public void DownloadFile(string url, string dest)
        {
            this._webClient = new WebClient();
            this._webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.DownloadProgressChanged);
            this._webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(this.DownloadFileCompleted);
            // dest doubles as the user token. The transfer has to start before ShowDialog, because
            // ShowDialog blocks until DownloadFileCompleted calls Close.
            this._webClient.DownloadFileAsync(new Uri(url), dest, dest);
            this.progressBar.ShowInTaskbar = true;
            ShowDialog();
        }

        private void DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            this.progressBar.Value = e.ProgressPercentage;            
            // For example, 1536 bytes received of 3145728 shows as "1.5 KB" of "3 MB".
            StatusText = string.Format(MultiLang.ml.ml_string(535, "Descargados {0} de {1} ({2}%)"), ReadableFileSize(e.BytesReceived), ReadableFileSize(e.TotalBytesToReceive), e.ProgressPercentage);
        }

        private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Close raises FormClosing, handled by CloseWindow, before subscribers are told; e
            // carries WebClient's Cancelled and Error values unchanged.
            Close();
            if (this.DownloadCompleted != null)
            {
                this.DownloadCompleted(this, e);
            }
        }

        private void CloseWindow(object sender, FormClosingEventArgs e)
        {
            // With cancellation support, closing asks WebClient to cancel and lets the window
            // close; without it, closing is refused while a transfer is running.
            if (this._supportCancelation)
            {
                this.CancelDownload(sender, EventArgs.Empty);
            }
            else if ((this._webClient != null) && this._webClient.IsBusy)
            {
                e.Cancel = true;
            }
        }

        private void CancelDownload(object sender, EventArgs e)
        {
            // CancelAsync makes WebClient raise DownloadFileCompleted with Cancelled set, and that
            // handler closes the window.
            if (this._supportCancelation && ((this._webClient != null) && this._webClient.IsBusy))
            {
                this._webClient.CancelAsync();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The icon and status text are redrawn on every paint rather than held in controls.
            e.Graphics.DrawImageUnscaled(Properties.Resources.update_download, 13, 18);
            base.DrawThemeText(e.Graphics, this._statusText, null, this._statusTextBounds, TextFormatFlags.Default);
        }

        /// <summary>
        /// Convert a file size in byte with more GB, MB pr KB size 
        /// </summary>
        /// <param name="bytes">The file size in byte</param>
        /// <returns>a clean string with byte or more GB, MB og KB</returns>
        public static string ReadableFileSize(long bytes)
        {
            //documentation for KB 1000 bytes or 1024 bytes
            //https://en.wikipedia.org/wiki/Template:Quantities_of_bytes

            if (bytes >= 1073741824) //1024^3
            {
                // The thresholds are binary: 1073741824 bytes gives "1 GB" and 1610612736 gives
                // "1.5 GB"; "##.##" keeps at most two decimals and drops trailing zeros.
                decimal filesize = decimal.Divide(bytes, 1073741824);
                return String.Format("{0:##.##} GB", filesize);
            }
            else if (bytes >= 1048576) //1024^2
            {
                decimal filesize = decimal.Divide(bytes, 1048576);
                return String.Format("{0:##.##} MB", filesize);
            }
            else if (bytes >= 1024)
            {
                decimal filesize = decimal.Divide(bytes, 1024);
                return String.Format("{0:##.##} KB", filesize);
            }
            else if (bytes > 0 && bytes < 1024)
            {
                // Below 1024 the count is shown as it is, so 512 gives "512 Bytes".
                decimal filesize = bytes;
                return String.Format("{0:##.##} Bytes", filesize);
            }
            else
            {
                // Zero and negative sizes land here; WebClient reports -1 for an unknown total,
                // which therefore shows as "0 Bytes".
                return "0 Bytes";
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Layout and texts come from the form's resources; this also wires bCancel.Click to
        /// CancelDownload and FormClosing to CloseWindow.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadProgressWindow));
            this.progressBar = new ComponentFactory.Krypton.Toolkit.Windows7ProgressBar();
            this.bCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.ContainerControl = this;
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.Name = "bCancel";
            this.bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            this.bCancel.Click += new System.EventHandler(this.CancelDownload);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.GlassMargin = new System.Windows.Forms.Padding(0, -1, 0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadProgressWindow";
            this.ShowIcon = false;
            this.UseGlass = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CloseWindow);
            this.ResumeLayout(false);

        }

        #endregion

        
    }
}
