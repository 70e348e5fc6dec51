/*
 * Runs an interactive synonym replacement over the editor's selection, or over the whole body when
 * nothing is selected. A background step loads the synonym dictionary for the document language
 * and splits every HTML text node into words, in document order. StartReplacement then puts the
 * HTML into a read-only preview. ContinueReplacement walks the words one at a time, stopping at
 * each one that has synonyms so the user can pick one or skip. A choice is remembered by the
 * matched text and applied automatically to later matches. Accept writes the edited preview back
 * into the editor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Chuletas.Properties;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using HtmlAgilityPack;

namespace Chuletas.UI
{
    internal class SynonymReplace : BaseForm
    {
        private readonly DocumentWorkspace _workspace;
        /// <summary>
        /// Position in _words of the word being offered; -1 before the walk starts, because
        /// ContinueReplacement increments it before using it.
        /// </summary>
        private int _index;
        /// <summary>
        /// Maps text already replaced to the synonym the user picked; a later pick for the same
        /// text overwrites the earlier one.
        /// </summary>
        private Dictionary<string, string> _replacements;
        private Synonyms _synonyms;
        /// <summary>
        /// Filled only by the background step; it is not built if the step is cancelled early.
        /// </summary>
        private List<string> _words;

        public SynonymReplace (DocumentWorkspace workspace)
        {
            InitializeComponent();
            _workspace = workspace;
            previewWebBrowser.Style = _workspace.CurrentEditor.Style;
            // The HTML is captured here on the UI thread, so the background delegate never reads
            // the editor.
            var html = _workspace.CurrentEditor.SelectionLength > 0
                       ? _workspace.CurrentEditor.SelectedHTML
                       : _workspace.CurrentEditor.BodyHTML;
            DoBackgroundOperation (MultiLang.ml.ml_string (743, "Cargando diccionario de sinónimos..."), delegate (object sender, DoOperationEventArgs<object, object> e)
                                   {
                                       _synonyms = Synonyms.Load (_workspace.CurrentDocument.Language.Value);
                                       if (e.CancellationPending) return;
                                       _words = new List<string>();
                                       var doc = new HtmlAgilityPack.HtmlDocument();
                                       doc.LoadHtml (html);
                                       // The expression selects text nodes only, so tag names and
                                       // attribute values never become words; SelectNodes gives
                                       // null when nothing matches, hence the check.
                                       HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes ("//text()");
                                       if (nodes != null)
                                       {
                                           foreach (HtmlNode node in nodes)
                                           {
                                               if (e.CancellationPending) return;
                                               // Each run of word characters counts as one word,
                                               // e.g. "El gato, negro" gives "El", "gato" and
                                               // "negro"; repeats are kept so each occurrence is
                                               // visited.
                                               MatchCollection matches = Regex.Matches (node.InnerText,
                                                                                        @"\b\w+\b",
                                                                                        RegexOptions.Compiled | RegexOptions.CultureInvariant);
                                               foreach (Match match in matches)
                                               {
                                                   _words.Add (match.Value);
                                               }
                                           }
                                       }
                                       e.Result = html;
                                   }, StartReplacement);
        }

        private void StartReplacement (object sender, OperationCompletedEventArgs<object> e)
        {
            // On failure or cancellation the preview stays empty and no words are walked, so Skip
            // and the list are turned off as at the end of the text.
            if (!e.Success)
            {
                bSkip.Enabled = synonymList.Enabled = false;
                return;
            }
            previewWebBrowser.BodyHTML = e.Result.ToString();
            _replacements = new Dictionary<string, string>();
            _index = -1;

            // FindString and the selection are used by ContinueReplacement, so the walk waits for
            // the browser's Initialized event if the browser is not ready yet.
            if (previewWebBrowser.WebBrowser.IsInitialized)
            {
                ContinueReplacement();
            }
            else
            {
                previewWebBrowser.WebBrowser.Initialized +=
                    delegate
                    {
                        ContinueReplacement();
                    };
            }
        }

        private void ContinueReplacement()
        {
            // Clearing the list leaves SelectedIndex at -1, which ReplaceSynonym ignores, so no
            // replacement fires here.
            synonymList.Items.Clear();
            _index++;
            while (_index < _words.Count)
            {
                // Words of three characters or fewer are skipped, e.g. "sol" is passed over and
                // "casa" is searched.
                if (_words[_index].Length > 3 &&
                    previewWebBrowser.FindString (_words[_index], false, true, false))
                {
                    var selection = previewWebBrowser.SelectedText;
                    if (_replacements.ContainsKey (selection))
                    {
                        // Text the user has already replaced is replaced silently and the loop
                        // continues without prompting.
                        previewWebBrowser.SelectedText = _replacements[selection];
                    }
                    else
                    {
                        List<string> syns = _synonyms.FindSynonyms (_words[_index]);
                        if (syns.Count > 0)
                        {
                            foreach (var syn in syns)
                            {
                                synonymList.Items.Add (syn);
                            }
                            synonymList.SelectedIndex = -1;
                            // Returning leaves the word selected in the preview; the user's pick
                            // or Skip resumes the walk.
                            return;
                        }
                    }
                }
                _index++;
            }
            // Reached once every word has been visited; Skip and the list are disabled so the walk
            // can't restart.
            bSkip.Enabled = synonymList.Enabled = false;
            KryptonMessageBox.Show (MultiLang.ml.ml_string (742, "Se ha llegado al final del texto"));
        }

        private void ReplaceSynonym (object sender, EventArgs e)
        {
            // Runs on SelectedIndexChanged, so clicking a synonym applies it at once; the check
            // ignores the -1 set by resets.
            if (synonymList.SelectedIndex >= 0)
            {
                // The selected text must be read as the key before it is overwritten.
                if (_replacements.ContainsKey (previewWebBrowser.SelectedText))
                {
                    _replacements[previewWebBrowser.SelectedText] = synonymList.SelectedItem.ToString();
                }
                else
                {
                    _replacements.Add (previewWebBrowser.SelectedText, synonymList.SelectedItem.ToString());
                }
                previewWebBrowser.SelectedText = synonymList.SelectedItem.ToString();
                // Resetting to -1 re-raises this handler, and the guard above makes that call do
                // nothing.
                synonymList.SelectedIndex = -1;
                ContinueReplacement();
            }
        }

        private void bSkip_Click (object sender, EventArgs e)
        {
            ContinueReplacement();
        }

        private void bAccept_Click (object sender, EventArgs e)
        {
            // Uses the editor's selection as it is now to decide whether to replace only the
            // selection or the whole body.
            if (_workspace.CurrentEditor.SelectionLength > 0)
            {
                _workspace.CurrentEditor.SelectedHTML = previewWebBrowser.BodyHTML;
            }
            else
            {
                _workspace.CurrentEditor.BodyHTML = previewWebBrowser.BodyHTML;
            }
            Close();
        }

        private void bCancel_Click (object sender, EventArgs e)
        {
            Close();
        }

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            KryptonLabel labelSynonym;
            ComponentResourceManager resources = new ComponentResourceManager (typeof (SynonymReplace));
            previewWebBrowser = new HtmlEditor();
            bSkip = new KryptonButton();
            bAccept = new KryptonButton();
            bCancel = new KryptonButton();
            synonymList = new KryptonListBox();
            labelSynonym = new KryptonLabel();
            KryptonGroup panel = new KryptonGroup();
            ((ISupportInitialize)(panel)).BeginInit();
            panel.Panel.SuspendLayout();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // labelSynonym
            // 
            resources.ApplyResources(labelSynonym, "labelSynonym");
            labelSynonym.LabelStyle = LabelStyle.NormalControl;
            labelSynonym.Name = "labelSynonym";
            labelSynonym.Values.ExtraText = resources.GetString("labelSynonym.Values.ExtraText");
            labelSynonym.Values.ImageTransparentColor = (System.Drawing.Color)(resources.GetObject("labelSynonym.Values.ImageTransparentColor"));
            labelSynonym.Values.Text = resources.GetString("labelSynonym.Values.Text");
            // 
            // panel
            // 
            resources.ApplyResources(panel, "panel");
            panel.Name = "panel";
            // 
            // panel.Panel
            // 
            resources.ApplyResources(panel.Panel, "panel.Panel");
            panel.Panel.Controls.Add(previewWebBrowser);
            // 
            // previewWebBrowser
            // 
            resources.ApplyResources(previewWebBrowser, "previewWebBrowser");
            previewWebBrowser.BackColor = System.Drawing.Color.White;
            previewWebBrowser.IsDefaultContextMenuEnabled = true;
            previewWebBrowser.Name = "previewWebBrowser";
            previewWebBrowser.ReadOnly = true;
            previewWebBrowser.Style = null;
            previewWebBrowser.WrapText = true;
            // 
            // bSkip
            // 
            resources.ApplyResources(bSkip, "bSkip");
            bSkip.Name = "bSkip";
            bSkip.StateCommon.Content.Image.ImageH = PaletteRelativeAlign.Near;
            bSkip.Values.ExtraText = resources.GetString("bSkip.Values.ExtraText");
            bSkip.Values.Image = global::Chuletas.Properties.Resources.synonym_next;
            bSkip.Values.ImageTransparentColor = (System.Drawing.Color)(resources.GetObject("bSkip.Values.ImageTransparentColor"));
            bSkip.Values.Text = resources.GetString("bSkip.Values.Text");
            bSkip.Click += new System.EventHandler(this.bSkip_Click);
            // 
            // bAccept
            // 
            resources.ApplyResources(bAccept, "bAccept");
            bAccept.DialogResult = DialogResult.Cancel;
            bAccept.Name = "bAccept";
            bAccept.Values.ExtraText = resources.GetString("bAccept.Values.ExtraText");
            bAccept.Values.ImageTransparentColor = (System.Drawing.Color)(resources.GetObject("bAccept.Values.ImageTransparentColor"));
            bAccept.Values.Text = resources.GetString("bAccept.Values.Text");
            bAccept.Click += new System.EventHandler(this.bAccept_Click);
            // 
            // bCancel
            // 
            resources.ApplyResources(bCancel, "bCancel");
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Name = "bCancel";
            bCancel.Values.ExtraText = resources.GetString("bCancel.Values.ExtraText");
            bCancel.Values.ImageTransparentColor = (System.Drawing.Color)(resources.GetObject("bCancel.Values.ImageTransparentColor"));
            bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
            bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // synonymList
            // 
            resources.ApplyResources(synonymList, "synonymList");
            synonymList.Name = "synonymList";
            synonymList.SelectedIndexChanged += new System.EventHandler(this.ReplaceSynonym);
            // 
            // SynonymReplace
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = bCancel;
            Controls.Add(panel);
            Controls.Add(bSkip);
            Controls.Add(synonymList);
            Controls.Add(labelSynonym);
            Controls.Add(bAccept);
            Controls.Add(bCancel);
            Name = "SynonymReplace";
            TitleImage = global::Chuletas.Properties.Resources.tools_compress;
            UseGlass = true;
            panel.Panel.ResumeLayout(false);
            ((ISupportInitialize)(panel)).EndInit();
            panel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private HtmlEditor previewWebBrowser;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private KryptonButton bAccept;
        private KryptonButton bCancel;
        private KryptonListBox synonymList;
        private KryptonButton bSkip;
    }
}
