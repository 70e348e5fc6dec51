/*
 * Provides a docked panel for searching the web and downloading documents from the results, built
 * on a WebSync instance that does the asynchronous work. Typing enables the search button and
 * refreshes a link to the same query on the web; Enter or the button starts WebSync.Search.
 * SearchCompleted replaces the panel's contents with one WebSearchResult per document or with a
 * message label. Each result's download request goes back to WebSync, whose progress and
 * completion are turned into localized text for ProgressChanged; a finished download also raises
 * OpenDocument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Html;
using System.Windows.Forms;
using Chuletas.Properties;
using Chuletas.Web;
using ComponentFactory.Krypton.Toolkit;
using MultiLang;

namespace Chuletas.UI
{
    partial class WebSearch : DockControl
    {
        #region Variables privadas

        /// <summary>
        /// Owned by this control and disposed together with it; every search and download goes
        /// through it.
        /// </summary>
        private readonly WebSync _webSync;

        #endregion

        #region Constructores

        public WebSearch()
        {
            InitializeComponent();

            _webSync = new WebSync();
            _webSync.SearchCompleted += SearchCompleted;
            _webSync.DownloadProgressChanged += DownloadProgressChanged;
            _webSync.DownloadCompleted += DownloadCompleted;

            // Disposal is tied to Disposed because the designer file's Dispose override only
            // releases components.
            Disposed += (sender, e) => _webSync.Dispose();

            // Runs the text handler once so the button state, link visibility and link URL match
            // the starting text before any typing.
            searchText_TextChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Eventos

        public event EventHandler<EventArgs<Document>> OpenDocument;
        public event ProgressChangedEventHandler<string> ProgressChanged;

        #endregion

        #region Métodos privados

        #region Métodos de control de eventos

        private void DownloadProgressChanged(object sender, ProgressChangedEventArgs<WebDocument> e)
        {
            if(ProgressChanged != null)
            {
                // Forwards WebSync's percentage unchanged, adding the document title from
                // UserState to the message.
                ProgressChanged(this, new ProgressChangedEventArgs<string>(e.ProgressPercentage,
                                                                           String.Format(ml.ml_string(775, "Descargando {0}..."),
                                                                                         e.UserState.Title)));
            }
        }

        private void DownloadCompleted(object sender, AsyncCompletedEventArgs<Document> e)
        {
            // Both the error and the success messages carry -1 as the percentage. A cancelled
            // download raises neither event.
            if(e.Error != null)
            {
                if(ProgressChanged != null)
                {
                    ProgressChanged(this,
                                    new ProgressChangedEventArgs<string>(-1,
                                                                         String.Format(ml.ml_string(774, "Se ha producido un error al descargar el documento: {0}"),
                                                                                       e.Error.Message)));
                }
            }
            else if(!e.Cancelled)
            {
                if(ProgressChanged != null)
                {
                    ProgressChanged(this,
                                    new ProgressChangedEventArgs<string>(-1,
                                                                         String.Format(ml.ml_string(773, "Documento {0} descargado correctamente"),
                                                                                       e.UserState.Title)));
                }

                if(OpenDocument != null)
                {
                    // Only a download that neither failed nor was cancelled reaches this point, so
                    // consumers receive only completed documents.
                    OpenDocument(this, new EventArgs<Document>(e.UserState));
                }
            }
        }

        private void searchText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter goes through PerformClick, so it reaches DoSearch by the same Click path as
            // the button. Handled keeps the carriage return from being processed further by the
            // text box.
            if(e.KeyChar == '\r')
            {
                buttonSearch.PerformClick();
                e.Handled = true;
            }
        }

        private void searchText_TextChanged(object sender, EventArgs e)
        {
            buttonSearch.Enabled = searchText.TextLength > 0 ? ButtonEnabled.True : ButtonEnabled.False;
            linkWebResult.Visible = searchText.TextLength > 0;
            // The URL is rebuilt on every change, empty text included, by placing the encoded text
            // into WebSync.SearchUrl's {0}. The link is simply hidden while the text is empty.
            linkWebResult.Url = String.Format(WebSync.SearchUrl, HtmlUtilities.UrlEncode(searchText.Text));
        }

        private void DoSearch(object sender, EventArgs e)
        {
            // Repeats the button's length check, since DoSearch is also reached through
            // PerformClick.
            if(searchText.TextLength > 0)
            {
                loadImage.Visible = true;
                // Brought to the front so the progress image is drawn over the other children of
                // backPanel.
                loadImage.BringToFront();
                _webSync.Search(searchText.Text);
            }
        }

        private void SearchCompleted(object sender, AsyncCompletedEventArgs<WebDocument[]> e)
        {
            if(e.Cancelled)
            {
                // A cancelled search leaves the panel and the progress image exactly as they were.
                return;
            }

            loadImage.Visible = false;

            // Drops the previous results or message before the new content is shown; disposing a
            // control also takes it out of the panel.
            while(resultPanel.Panel.Controls.Count > 0)
            {
                // Always removes index 0, because each Dispose shortens the collection.
                resultPanel.Panel.Controls[0].Dispose();
            }

            if(e.Error != null)
            {
                ShowResultLabel(String.Format(ml.ml_string(772, "Se ha producido un error al realizar la búsqueda:\r\n{0}"),
                                              e.Error.Message));
            }
            else if(!e.Cancelled)
            {
                if(e.UserState.Length == 0)
                {
                    ShowResultLabel(ml.ml_string(771, "No hay resultados para la búsqueda especificada"));
                }
                else
                {
                    var results = new List<WebSearchResult>();

                    foreach(WebDocument doc in e.UserState)
                    {
                        var result = new WebSearchResult(doc)
                        {
                            Dock = DockStyle.Top
                        };
                        // Results hand their download requests to the shared WebSync, so progress
                        // arrives through DownloadProgressChanged and DownloadCompleted.
                        result.DownloadDocument += (o, args) => _webSync.Download(args.Document);
                        results.Add(result);
                    }

                    // Vuelta atrás para que queden ordenados como nos los sirven
                    results.Reverse();

                    // For results A, B, C the array is C, B, A. Top docking places the last
                    // control in the collection uppermost, so A appears first.
                    resultPanel.Panel.Controls.AddRange(results.ToArray());
                }
            }
        }

        private void ShowResultLabel(string text)
        {
            // Fills the cleared panel with centred wrapped text, used for both the error and the
            // no-results message.
            var label = new KryptonWrapLabel
            {
                AutoSize = false,
                Dock = DockStyle.Fill,
                Text = text,
                TextAlign = ContentAlignment.MiddleCenter
            };

            resultPanel.Panel.Controls.Add(label);
        }

        #endregion

        #endregion
    }
}
