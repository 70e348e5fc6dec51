/*
 * Shows a background-generated summary of the current editor's HTML, with a trackbar setting the
 * level and a keyword box, and lets the user accept it into the document. Any change to the
 * trackbar or keywords, or a click on the generate button, calls UpdateSummary. UpdateSummary
 * reads the inputs on the UI thread and rewires the shared worker to run SweSum off that thread.
 * SummarizationCompleted then fills the preview, keyword label and statistics, or shows an error
 * page. Accept copies the preview and keywords back into the workspace.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Chuletas.Properties;

namespace Chuletas.UI
{
	internal class Summarizer : BaseForm
	{
		private readonly DocumentWorkspace _workspace;
		/// <summary>
		/// One worker is reused for every request, with Delay set to 500; each UpdateSummary call
		/// replaces its handlers before running again.
		/// </summary>
		private readonly BackgroundOperation<HtmlSummarizationResult> _worker = new BackgroundOperation<HtmlSummarizationResult>
		                                                                        	{
		                                                                        		Delay = 500
		                                                                        	};

		/// <summary>
		/// Set only by the generate button, and cleared after the next completed summary, so
		/// detected keywords replace the user's text just once per click.
		/// </summary>
		private bool _overwriteUserKeywords;
		private IContainer components;
		private KryptonWrapLabel percentageValue;
		private KryptonTrackBar percentage;
		private DynamicWebBrowser previewWebBrowser;
		private KryptonTextBox keywords;
		private KryptonWrapLabel detectedKeywordsLabel;
		private PictureBox pictureBox;
		private KryptonLabel summaryStatistics;
		private KryptonButton bAccept;

		public Summarizer(DocumentWorkspace workspace)
		{
			InitializeComponent();
			_workspace = workspace;
			previewWebBrowser.Style = _workspace.CurrentEditor.Style;
			// Shows the percentage label and starts the first preview; it must run after _workspace
			// is assigned because UpdateSummary reads it.
			percentage_ValueChanged(this, EventArgs.Empty);
			// Assigning the tags raises keywords_TextChanged when the text changes, which requests
			// another summary using those keywords.
			keywords.Text = _workspace.CurrentDocument.Tags;
		}

		private void percentage_ValueChanged(object sender, EventArgs e)
		{
			percentageValue.Text = percentage.Value + "%";
			UpdateSummary();
		}

		private void keywords_TextChanged(object sender, EventArgs e)
		{
			UpdateSummary();
		}

		private void bGenerateKeywords_Click(object sender, EventArgs e)
		{
			_overwriteUserKeywords = true;
			UpdateSummary();
		}

		private void UpdateSummary()
		{
			// Percent is the complement of the trackbar value, e.g. a trackbar at 30 gives Percent
			// 70; with Maximum 99 it is never below 1.
			var summarizer = new SweSum
			                 	{
			                 		Percent = 100 - percentage.Value,
			                 		Language = (_workspace.CurrentDocument.Language != null) ? _workspace.CurrentDocument.Language.Value : null
			                 	};
			// The HTML and keywords are copied into locals here, so the background delegate uses
			// values captured on the UI thread and not the controls.
			string bodyHTML = _workspace.CurrentEditor.BodyHTML;
			string userKeywords = keywords.Text;

			// Without clearing, each call would add another set of handlers and a completion would
			// run SummarizationCompleted several times.
			_worker.ClearSubscriptions();
			_worker.BeforeDoWork += delegate
			                        	{
			                        		pictureBox.Visible = true;
			                        		previewWebBrowser.BodyHTML = string.Empty;
			                        		summaryStatistics.Text = string.Empty;
			                        		detectedKeywordsLabel.Text = string.Empty;
			                        		// Accept stays disabled until a summary completes
			                        		// without error, so it never copies a blank or stale
			                        		// preview.
			                        		bAccept.Enabled = false;
			                        	};
			_worker.DoWork += (sender, e) => e.Result = summarizer.Summarize(bodyHTML, userKeywords);
			_worker.OperationCompleted += SummarizationCompleted;
			_worker.Run(null, true);
		}

		private void SummarizationCompleted(object sender, OperationCompletedEventArgs<HtmlSummarizationResult> e)
		{
			// A cancelled run or a closed form leaves the controls untouched.
			if (e.Cancelled || IsDisposed) return;
			pictureBox.Visible = false;
			try
			{
				// Rethrowing sends a worker failure through the same catch block that renders the
				// error page.
				if (e.Error != null) throw e.Error;
				HtmlSummarizationResult result = e.Result;
				bAccept.Enabled = true;
				previewWebBrowser.BodyHTML = result.Text;
				if (result.Keywords != null && result.Keywords.Length > 0)
				{
					detectedKeywordsLabel.Text = string.Format(MultiLang.ml.ml_string(476, "Palabras clave detectadas: {0}"), string.Join(", ", result.Keywords));
					if (_overwriteUserKeywords)
					{
						keywords.Text = string.Join(", ", result.Keywords);
					}
				}
				else
				{
					detectedKeywordsLabel.Text = MultiLang.ml.ml_string(475, "No se han podido detectar las palabras clave del documento");
				}
				// This reset happens only on success; after an error the flag stays set, so the
				// next good run still overwrites the keywords.
				_overwriteUserKeywords = false;
				if (string.IsNullOrEmpty(previewWebBrowser.Text) ||
				    string.IsNullOrEmpty(_workspace.CurrentEditor.Text))
				{
					summaryStatistics.Text = string.Empty;
				}
				else
				{
					// Shows the preview length and its share of the editor text, e.g. a
					// 300-character preview of a 1200-character text gives "300 (25%)".
					summaryStatistics.Text = string.Format("{0} ({1}%)", previewWebBrowser.Text.Length,
					                                       Math.Round(((double) previewWebBrowser.Text.Length/_workspace.CurrentEditor.TextLength)*100));
				}
			}
			catch (Exception ex)
			{
				previewWebBrowser.BodyHTML = string.Format("<h1>{0}</h1><p>{1}</p>", MultiLang.ml.ml_string(881, "Ha ocurrido un error al realizar el autoresumen"),
				                                           ex.Message);
			}
		}

		#region Events

		private void bAccept_Click(object sender, EventArgs e)
		{
			_workspace.CurrentDocument.Tags = keywords.Text;
			_workspace.CurrentEditor.BodyHTML = previewWebBrowser.BodyHTML;
			Close();
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Summarizer_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Cancelling makes the pending completion report Cancelled, so it returns early.
			if (_worker != null)
			{
				_worker.Cancel();
			}
		}

		#endregion

		#region Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// percentage.Value is set to 50 before ValueChanged is hooked up, which is why the
		/// constructor calls the handler itself.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var labelCompressionLevel = new KryptonLabel();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(Summarizer));
			var webBrowserPanel = new KryptonGroup();
			previewWebBrowser = new DynamicWebBrowser();
			var labelKeywords = new KryptonLabel();
			keywords = new KryptonTextBox();
			var bGenerateKeywords = new ButtonSpecAny();
			var bCancel = new KryptonButton();
			var resultLabel = new KryptonLabel();
			bAccept = new KryptonButton();
			percentageValue = new KryptonWrapLabel();
			percentage = new KryptonTrackBar();
			detectedKeywordsLabel = new KryptonWrapLabel();
			pictureBox = new PictureBox();
			var tooltip1 = new ToolTip(components);
			summaryStatistics = new KryptonLabel();
			((ISupportInitialize) (webBrowserPanel)).BeginInit();
			webBrowserPanel.Panel.SuspendLayout();
			webBrowserPanel.SuspendLayout();
			((ISupportInitialize) (pictureBox)).BeginInit();
			SuspendLayout();
			// 
			// labelCompressionLevel
			// 
			labelCompressionLevel.LabelStyle = LabelStyle.NormalControl;
			resources.ApplyResources(labelCompressionLevel, "labelCompressionLevel");
			labelCompressionLevel.Name = "labelCompressionLevel";
			labelCompressionLevel.Values.Text = resources.GetString("labelCompressionLevel.Values.Text");
			// 
			// webBrowserPanel
			// 
			resources.ApplyResources(webBrowserPanel, "webBrowserPanel");
			webBrowserPanel.Name = "webBrowserPanel";
			// 
			// webBrowserPanel.Panel
			// 
			webBrowserPanel.Panel.Controls.Add(previewWebBrowser);
			// 
			// previewWebBrowser
			// 
			previewWebBrowser.AllowNavigation = false;
			previewWebBrowser.AllowWebBrowserDrop = false;
			previewWebBrowser.BodyHTML = null;
			resources.ApplyResources(previewWebBrowser, "previewWebBrowser");
			previewWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			previewWebBrowser.Name = "previewWebBrowser";
			previewWebBrowser.ScriptErrorsSuppressed = true;
			// 
			// labelKeywords
			// 
			labelKeywords.LabelStyle = LabelStyle.NormalControl;
			resources.ApplyResources(labelKeywords, "labelKeywords");
			labelKeywords.Name = "labelKeywords";
			tooltip1.SetToolTip(labelKeywords, resources.GetString("labelKeywords.ToolTip"));
			labelKeywords.Values.Text = resources.GetString("labelKeywords.Values.Text");
			// 
			// bCancel
			// 
			resources.ApplyResources(bCancel, "bCancel");
			bCancel.DialogResult = DialogResult.Cancel;
			bCancel.Name = "bCancel";
			bCancel.Values.Text = resources.GetString("bCancel.Values.Text");
			bCancel.Click += bCancel_Click;
			// 
			// resultLabel
			// 
			resultLabel.LabelStyle = LabelStyle.NormalControl;
			resources.ApplyResources(resultLabel, "resultLabel");
			resultLabel.Name = "resultLabel";
			resultLabel.Values.Text = resources.GetString("resultLabel.Values.Text");
			// 
			// bGenerateKeywords
			// 
			bGenerateKeywords.Image = Resources.tools_summarizer_generate;
			resources.ApplyResources(bGenerateKeywords, "bGenerateKeywords");
			bGenerateKeywords.UniqueName = "5139F32FBB6742DE469ED67A8E3DBB05";
			bGenerateKeywords.Click += bGenerateKeywords_Click;
			// 
			// keywords
			// 
			resources.ApplyResources(keywords, "keywords");
			keywords.ButtonSpecs.AddRange(new[] { bGenerateKeywords });
			keywords.Name = "keywords";
			tooltip1.SetToolTip(keywords, resources.GetString("keywords.ToolTip"));
			keywords.TextChanged += keywords_TextChanged;
			// 
			// bAccept
			// 
			resources.ApplyResources(bAccept, "bAccept");
			bAccept.Name = "bAccept";
			bAccept.Values.Text = resources.GetString("bAccept.Values.Text");
			bAccept.Click += bAccept_Click;
			// 
			// percentageValue
			// 
			resources.ApplyResources(percentageValue, "percentageValue");
			percentageValue.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (30)))), ((int) (((byte) (57)))), ((int) (((byte) (91)))));
			percentageValue.LabelStyle = LabelStyle.KryptonControl;
			percentageValue.Name = "percentageValue";
			// 
			// percentage
			// 
			percentage.BackStyle = PaletteBackStyle.InputControlStandalone;
			percentage.DrawBackground = true;
			resources.ApplyResources(percentage, "percentage");
			percentage.Maximum = 99;
			percentage.Name = "percentage";
			percentage.TickStyle = TickStyle.None;
			percentage.TrackBarSize = PaletteTrackBarSize.Medium;
			percentage.Value = 50;
			percentage.VolumeControl = true;
			percentage.ValueChanged += percentage_ValueChanged;
			// 
			// detectedKeywordsLabel
			// 
			detectedKeywordsLabel.AllowDrop = true;
			resources.ApplyResources(detectedKeywordsLabel, "detectedKeywordsLabel");
			detectedKeywordsLabel.AutoEllipsis = true;
			detectedKeywordsLabel.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (30)))), ((int) (((byte) (57)))), ((int) (((byte) (91)))));
			detectedKeywordsLabel.Name = "detectedKeywordsLabel";
			// 
			// pictureBox
			// 
			resources.ApplyResources(pictureBox, "pictureBox");
			pictureBox.BackColor = System.Drawing.Color.Transparent;
			pictureBox.Image = Resources.progress_circle;
			pictureBox.Name = "pictureBox";
			pictureBox.TabStop = false;
			// 
			// summaryStatistics
			// 
			resources.ApplyResources(summaryStatistics, "summaryStatistics");
			summaryStatistics.LabelStyle = LabelStyle.AlternateControl;
			summaryStatistics.Name = "summaryStatistics";
			summaryStatistics.Values.Text = resources.GetString("summaryStatistics.Values.Text");
			// 
			// Summarizer
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(summaryStatistics);
			Controls.Add(pictureBox);
			Controls.Add(detectedKeywordsLabel);
			Controls.Add(keywords);
			Controls.Add(resultLabel);
			Controls.Add(webBrowserPanel);
			Controls.Add(bAccept);
			Controls.Add(bCancel);
			Controls.Add(labelKeywords);
			Controls.Add(labelCompressionLevel);
			Controls.Add(percentageValue);
			Controls.Add(percentage);
			Name = "Summarizer";
			TitleImage = Resources.tools_summarizer;
			UseGlass = true;
			FormClosed += Summarizer_FormClosed;
			webBrowserPanel.Panel.ResumeLayout(false);
			((ISupportInitialize) (webBrowserPanel)).EndInit();
			webBrowserPanel.ResumeLayout(false);
			((ISupportInitialize) (pictureBox)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
