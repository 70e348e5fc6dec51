/*
 * Drives the text tool windows and the classes behind them: compression, summary, keywords,
 * synonyms and the document information check. Each test builds a workspace with Workspace and
 * shows the form. It then polls with WaitFor until background work reaches the controls found by
 * Find, because results arrive through the window thread's context. Accepting a form writes into
 * the document, which the test then reads. Tests whose tools make web requests call
 * ServicesProgram.Start first, so those requests reach the local helper process.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Chuletas.UI;
using Chuletas.Web;
using Xunit;
using static Chuletas.Tests.Windows;

namespace Chuletas.Tests
{
    public class TextToolsTests
    {
        /// <summary>
        /// The first section is the document's body, and each further one is appended in order; a
        /// null language leaves the document without one. Call this before a form is made on this
        /// thread, because it installs the context those forms use.
        /// </summary>
        private static DocumentWorkspace Workspace(string language, params string[] sections)
        {
            // Background results come back through the window thread's context, as in the program.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var doc = new Document(sections[0]) { Language = language == null ? null : WebLanguage.GetByValue(language) };
            for (int i = 1; i < sections.Length; i++)
                doc.Sections.AddSection(sections[i]);
            var workspace = new DocumentWorkspace();
            workspace.AddDocument(doc);
            return workspace;
        }

        [Fact]
        public void CompressionPreviewsEachLevelAndRewritesEverySection()
        {
            // Two sections are used so that the checks after accepting show every section
            // rewritten, with HTML entities left as they are.
            var workspace = Workspace("es", "<p>Lo hago porque es para ti, que también sabes más</p>", "<p>Mucho de nada &lt;b&gt;</p>");
            var doc = workspace.CurrentDocument;
            string original = doc.FullText;
            using (var form = new TextCompression(workspace))
            {
                form.Show();
                var preview = Find<DynamicWebBrowser>(form, "previewWebBrowser");
                var level = Find<TrackBar>(form, "compressionLevel");

                // The preview fills in asynchronously at the form's starting level, which the
                // expected text shows swapping words for short forms.
                WaitFor(() => !string.IsNullOrEmpty(preview.BodyHTML));
                Assert.Equal("<p>lo hago xq es pa ti, q tb sabes +</p>", preview.BodyHTML);
                Assert.Matches(@"^\d+ letras \(\d+% del original\)$", Find<Label>(form, "compressedSize").Text);

                // Level 0 keeps every word; the expected preview differs from the source only by
                // its lowercased first letter.
                level.Value = 0;
                WaitFor(() => preview.BodyHTML == "<p>lo hago porque es para ti, que también sabes más</p>");

                // Level 4 also ticks the join-words box, and the words run together with capitals,
                // as the expected preview shows.
                level.Value = 4;
                Assert.True(Find<CheckBox>(form, "cJoinWords").Checked);
                WaitFor(() => preview.BodyHTML == "<p>LoHagoXqEsPaTi,QTbSabes +</p>");

                Find<Button>(form, "bAccept").PerformClick();
                WaitFor(() => form.IsDisposed);
            }
            Assert.Equal("<p>LoHagoXqEsPaTi,QTbSabes +</p>", doc.Sections[0]);
            Assert.Equal("<p>MxoDNada &lt;b&gt;</p>", doc.Sections[1]);
            // The open editor shows the new first section, and the whole text from before
            // compression is kept under the HtmlBeforeCompression metadata key.
            Assert.Equal(doc.Sections[0], workspace.CurrentEditor.BodyHTML);
            Assert.Equal(original, doc.GetMetaData("HtmlBeforeCompression"));

            // Accepted at once after moving the slider, the level shown applies, not the last preview's.
            workspace = Workspace("es", "<p>Lo hago porque es para ti</p>");
            using (var form = new TextCompression(workspace))
            {
                form.Show();
                // The slider is moved and Accept is pressed with no wait for a new preview, so the
                // written text must come from level 0 itself.
                WaitFor(() => Find<DynamicWebBrowser>(form, "previewWebBrowser").BodyHTML == "<p>lo hago xq es pa ti</p>");
                Find<TrackBar>(form, "compressionLevel").Value = 0;
                Find<Button>(form, "bAccept").PerformClick();
                WaitFor(() => form.IsDisposed);
            }
            Assert.Equal("<p>lo hago porque es para ti</p>", workspace.CurrentDocument.Sections[0]);
        }

        [Theory]
        [InlineData("gl", "Low", "que porque, ¿por qué?", "q xq, ¿x qué?")]
        [InlineData("en", "Normal", "See you tomorrow and be great", "c u 2moro & b gr8")]
        public void DictionaryLevelsAddUpPerLanguage(string language, string level, string text, string expected)
        {
            Assert.Contains(language, TextCompressor.AvailableLanguages);
            // The language must be among those listed; the level name from the data row is parsed
            // into CompressionLevel.
            Assert.Equal(expected, TextCompressor.CompressText(text, (CompressionLevel)Enum.Parse(typeof(CompressionLevel), level), language));
        }

        [Theory]
        [InlineData("es")]
        [InlineData(null)]
        public void SummaryKeepsTheBestSentencesAndTheKeywordsGoToTheTags(string language)
        {
            // Summary and keyword detection send web requests, and these go to the helper process.
            ServicesProgram.Start();
            var workspace = Workspace(language, "<h1>La célula</h1><p>La célula es la unidad de la vida. Ayer llovió en la ciudad. " +
                "Cada célula tiene un núcleo. El núcleo guarda el material de la célula.</p>");
            using (var form = new Summarizer(workspace))
            {
                form.Show();
                var preview = Find<DynamicWebBrowser>(form, "previewWebBrowser");
                var keywords = Find<TextBox>(form, "keywords");

                // Half of the five sentences are removed: the first line and the two richest stay.
                WaitFor(() => !string.IsNullOrEmpty(preview.BodyHTML));
                // The preview joins the kept elements with newlines; the null-language row must
                // keep the same sentences.
                Assert.Equal("<h1>La célula</h1>\n<p>Cada célula tiene un núcleo. El núcleo guarda el material de la célula.</p>\n",
                    preview.BodyHTML);
                // The expected list starts with the words that occur most often in the text.
                Assert.Equal("Palabras clave detectadas: célula, núcleo, unidad, vida, ayer", Find<Label>(form, "detectedKeywordsLabel").Text);
                Assert.Matches(@"^\d+ \(\d+%\)$", Find<Label>(form, "summaryStatistics").Text);

                // Typing keywords changes the summary: the sentence that holds one of them comes
                // back into the preview.
                keywords.Text = "lluvia, llovió";
                WaitFor(() => preview.BodyHTML.Contains("llovió"));

                Find<Button>(form, "bAccept").PerformClick();
            }
            // On accept the typed keywords become the document's tags, and the section loses the
            // sentence that was dropped to make room for the keyword one.
            Assert.Equal("lluvia, llovió", workspace.CurrentDocument.Tags);
            Assert.Contains("Ayer llovió en la ciudad.", workspace.CurrentEditor.BodyHTML);
            Assert.DoesNotContain("El núcleo guarda", workspace.CurrentDocument.Sections[0]);
        }

        [Theory]
        [InlineData("es", "<p>La célula vegetal. La célula <b>animal</b>.</p><p>El núcleo de la célula animal.</p>", "célula,animal,vegetal,núcleo")]
        [InlineData("en", "<p>Cells divide. Each cell has one nucleus; cells grow.</p>", "cells,divide,each,cell,nucleus")]
        [InlineData("es", "<p>1234 + 5678 = 6912</p>", "")]
        public void KeywordsAreTheDocumentsMostFrequentWords(string language, string html, string expected)
        {
            ServicesProgram.Start();
            var workspace = Workspace(language, html);

            // As the Information tab's button does.
            string[] keywords = new HtmlKeywords { Language = workspace.CurrentDocument.Language.Value }.GetKeywords(workspace.CurrentEditor.BodyHTML);

            // A text with no words, as in the digits row, gives an empty array, which joins to an
            // empty string.
            Assert.Equal(expected, string.Join(",", keywords));
        }

        [Theory]
        [InlineData("es", "<p>La casa es <b>bonita</b></p>")]
        [InlineData("en", "<p>The house is nice</p>")]
        public void SynonymDialogShowsTheSectionAndWritesItBack(string language, string html)
        {
            var workspace = Workspace(language, html, "<p>Otra</p>");
            using (var form = new SynonymReplace(workspace))
            {
                form.Show();
                var preview = Find<HtmlEditor>(form, "previewWebBrowser");

                WaitFor(() => preview.BodyHTML == html);
                // Stepping through the words searches the preview page, which needs the browser engine.
                Assert.Empty(Find<ListBox>(form, "synonymList").Items);

                // The preview's inner browser is edited directly, as a replacement would do, and
                // Accept must copy that edited HTML into the first section and leave the second
                // one alone.
                preview.WebBrowser.BodyHTML = html.Replace("</p>", " y más</p>");
                Find<Button>(form, "bAccept").PerformClick();
            }
            Assert.Equal(html.Replace("</p>", " y más</p>"), workspace.CurrentDocument.Sections[0]);
            Assert.Equal("<p>Otra</p>", workspace.CurrentDocument.Sections[1]);
        }

        [Fact]
        public void SynonymDialogWithoutAThesaurusOffersNoSkip()
        {
            // A document with no language loads no thesaurus, so there are no words to step through.
            var workspace = Workspace(null, "<p>La casa es bonita</p>");
            using (var form = new SynonymReplace(workspace))
            {
                form.Show();
                // With no words to step through, the skip button ends up disabled; clicking it
                // anyway must leave the text as it was.
                var skip = Find<Button>(form, "bSkip");
                WaitFor(() => !skip.Enabled);
                skip.PerformClick();
                form.Close();
            }
            Assert.Equal("<p>La casa es bonita</p>", workspace.CurrentDocument.Sections[0]);
        }

        /// <summary>
        /// Each row makes exactly one field faulty, since subject and course are filled below. The
        /// last column says whether that fault still lets the user go on: the text with no letters
        /// does, while the empty title and the missing language do not.
        /// </summary>
        [Theory]
        [InlineData("", "<p>La célula y su núcleo</p>", "es", "Title", "Título", "El elemento está vacío", false)]
        [InlineData("Biología celular", "<p>1234 + 5678</p>", "es", "Text", "Texto", "No contiene letras", true)]
        [InlineData("Biología celular", "<p>La célula y su núcleo</p>", null, "Language", "Idioma", "El elemento está vacío", false)]
        public void DocumentInformationChecksEachFieldAndAsksWhetherToContinue(string title, string text, string language,
            string faulty, string caption, string message, bool canContinue)
        {
            var doc = Workspace(language, text).CurrentDocument;
            doc.Title = title;
            doc.Subject = WebSubject.GetByValue(1);
            doc.Course = WebCourse.GetByValue(3);

            using (var info = new DocumentInfo(doc) { StrictMode = true })
            {
                info.Show();
                WaitFor(() => info.Report != null);
                foreach (var section in info.Report.Sections)
                    Assert.Equal(section.Section.ToString() == faulty, section.ErrorType != ErrorType.None);
                // The error provider is a private field, so it is read by reflection to get the
                // message set on each input.
                var errors = (ErrorProvider)typeof(DocumentInfo).GetField("errorProvider", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(info);
                // Each row of the sections panel holds its caption label first and its input
                // second; the message is checked on the input of the row whose caption matches.
                foreach (Control field in Find<Panel>(info, "sectionsPanel").Controls)
                    if (field.Controls[0].Text == caption)
                        Assert.Equal(message, errors.GetError(field.Controls[1]));
            }

            // As the upload and print paths ask before going on.
            var report = new QualityAnalyzer().AnalyzeDocument(doc, true);
            // In dialog mode the buttons read Continuar and Corregir, and the first is enabled
            // only when the report allows going on.
            using (var dialog = new DocumentInfo(doc) { Report = report, DialogMode = true })
            {
                dialog.Show();
                var proceed = Find<Button>(dialog, "bAccept");
                var fix = Find<Button>(dialog, "bCancel");
                Assert.Equal(new[] { "Continuar", "Corregir" }, new[] { proceed.Text, fix.Text });
                Assert.Equal(canContinue, proceed.Enabled);
                Assert.True(fix.Enabled);

                (canContinue ? proceed : fix).PerformClick();
                // The pressed choice sets the dialog result, which tells the caller which way to
                // go.
                Assert.Equal(canContinue ? DialogResult.OK : DialogResult.Cancel, dialog.DialogResult);
            }
        }
    }
}
