/*
 * Displays one web search hit as a title, a summary and a link to its web page, plus a download
 * link. Clicking download raises DownloadDocument with the hit's WebDocument, and the paint
 * handler draws a thin separator under each result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Chuletas.Web;

namespace Chuletas.UI
{
    internal class WebSearchResult : UserControl
    {
        private readonly WebDocument _doc;
        private EventHandler<DownloadDocumentEventArgs> _downloadDocument;
        private IContainer components;
        private KryptonWrapLabel titleLabel;
        private KryptonWrapLabel summaryLabel;
        private KryptonUrlLinkLabel openWebVersion;

        public event EventHandler<DownloadDocumentEventArgs> DownloadDocument
        {
            // Lock-free subscription: the combined delegate is stored only if the field still
            // holds the snapshot it was built from, otherwise the loop retries with the newer
            // value.
            add
            {
                EventHandler<DownloadDocumentEventArgs> handler;
                EventHandler<DownloadDocumentEventArgs> snapshot;
                do
                {
                    snapshot = _downloadDocument;
                    handler = (EventHandler<DownloadDocumentEventArgs>)Delegate.Combine(snapshot, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _downloadDocument, handler, snapshot) != snapshot);
            }
            // Same compare-exchange retry as add, so concurrent subscribers and unsubscribers
            // never lose each other's changes.
            remove
            {
                EventHandler<DownloadDocumentEventArgs> handler;
                EventHandler<DownloadDocumentEventArgs> snapshot;
                do
                {
                    snapshot = _downloadDocument;
                    handler = (EventHandler<DownloadDocumentEventArgs>)Delegate.Remove(snapshot, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _downloadDocument, handler, snapshot) != snapshot);
            }
        }

        public WebSearchResult(WebDocument doc)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Transparent back color is allowed only after this style is enabled, so the order of
            // these two lines matters.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            _doc = doc;
            titleLabel.Text = doc.Title;
            summaryLabel.Text = doc.Summary;
            openWebVersion.Url = doc.Url;
        }
        
        private void DownloadDocument_Click(object sender, EventArgs e)
        {
            // Invoke de event handlers in the order they were added to the event.
            if (_downloadDocument != null)
                _downloadDocument(this, new DownloadDocumentEventArgs(_doc));
        }

        private void PaintControl(object sender, PaintEventArgs e)
        {
            using (var pen = new Pen(Color.FromArgb(184, 184, 184)))
                e.Graphics.DrawLine(pen, 15, Height - 1, Width - 15, Height - 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            KryptonLinkLabel download;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WebSearchResult));
            this.titleLabel = new KryptonWrapLabel();
            this.summaryLabel = new KryptonWrapLabel();
            this.openWebVersion = new KryptonUrlLinkLabel();
            download = new KryptonLinkLabel();
            this.SuspendLayout();
            // 
            // download
            // 
            resources.ApplyResources(download, "download");
            download.Name = "download";
            download.Values.Text = resources.GetString("download.Values.Text");
            download.LinkClicked += new EventHandler(this.DownloadDocument_Click);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.AutoEllipsis = true;
            this.titleLabel.ForeColor = Color.FromArgb(76, 76, 76);
            this.titleLabel.LabelStyle = LabelStyle.SuperTip;
            this.titleLabel.Name = "titleLabel";
            // 
            // summaryLabel
            // 
            resources.ApplyResources(this.summaryLabel, "summaryLabel");
            this.summaryLabel.AutoEllipsis = true;
            this.summaryLabel.ForeColor = Color.FromArgb(30, 57, 91);
            this.summaryLabel.Name = "summaryLabel";
            // 
            // openWebVersion
            // 
            resources.ApplyResources(this.openWebVersion, "openWebVersion");
            this.openWebVersion.Name = "openWebVersion";
            this.openWebVersion.ShowIcon = true;
            this.openWebVersion.Url = null;
            // 
            // WebSearchResult
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(download);
            this.Controls.Add(this.openWebVersion);
            this.Controls.Add(this.summaryLabel);
            this.Controls.Add(this.titleLabel);
            this.MinimumSize = new Size(180, 60);
            this.Name = "WebSearchResult";
            this.Paint += new PaintEventHandler(this.PaintControl);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Carries the search result the user asked to download.
    /// </summary>
    internal class DownloadDocumentEventArgs : EventArgs
    {
        public DownloadDocumentEventArgs(WebDocument document)
        {
            Document = document;
        }
        public WebDocument Document { get; private set; }
    }
}
