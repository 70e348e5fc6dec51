/*
 * Checks translation and language detection against the local helper process: the translator
 * window, detection on a document's text, the editor's right-click translate menu and the Google
 * translator's detection request. The window test picks the translator and both languages by
 * matching combo box items and presses Traducir. It counts any other window that opens as an error
 * dialog, closing it from a timer. The other tests call Translator.Default or a translator object
 * directly and wait for their results.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Chuletas.Translator;
using Chuletas.UI;
using Chuletas.Web;
using ComponentFactory.Krypton.Toolkit;
using Xunit;
using static Chuletas.Tests.Windows;

namespace Chuletas.Tests
{
    public class TranslationTests
    {
        /// <summary>
        /// FindIndex gives -1 when nothing matches, which leaves the box with no selection.
        /// </summary>
        private static void Choose(ComboBox box, Func<object, bool> match)
        {
            box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(item => match(item));
        }

        /// <summary>
        /// A null expected value means the translation must fail with one error dialog and an empty
        /// result; an empty code selects the language whose ISO code is empty.
        /// </summary>
        [Theory]
        [InlineData("Google Translator", "es", "en", "El perro come carne", "^The dog eats flesh$")]
        [InlineData("Bing", "en", "ca", "The house is big", "^La casa és gran$")]
        [InlineData("Bing", "es", "de", "Hola", null)] // apertium has no German pair: the service's error is shown
        [InlineData("SMS", "es", "sms", "Que tengas suerte", "^[qk]\\b")]
        [InlineData("Código Morse", "", "morse", "SOS ayuda", "^\\.\\.\\. --- \\.\\.\\. / \\.- ")]
        [InlineData("Código Morse", "morse", "", "... --- ... / .- -.--", "^sos ay$")]
        [InlineData("Lenguaje de la 'P'", "", "p", "Hola amigo", "^Hopolapa apamipigopo$")]
        [InlineData("Leet (l33t)", "", "leet", "leet style", "^1337 \\$7y13$")]
        public void TheWindowTranslatesWithEachTranslator(string name, string from, string to, string text, string expected)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            ServicesProgram.Start();
            // The SMS dictionaries ship beside the program; a minimal one stands in while they are absent.
            var sms = Path.Combine(Application.StartupPath, "SmsDictionaries", "es.xml");
            // An existing dictionary is left untouched.
            if (!File.Exists(sms))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(sms));
                File.WriteAllText(sms, "<sms><level name=\"low\"><entry word=\"que\" replace=\"q\"/></level></sms>");
            }

            using (var window = new Chuletas.UI.Translator())
            {
                window.Show();
                // The boxes are told apart only by their order among the window's controls
                // (translator, source, target); the first text box is the input and the second the
                // output.
                var boxes = window.Controls.OfType<KryptonComboBox>().ToArray();
                var texts = window.Controls.OfType<KryptonTextBox>().ToArray();
                Choose(boxes[0], t => t.ToString() == name);
                Choose(boxes[1], l => ((Language)l).ISO == from);
                Choose(boxes[2], l => ((Language)l).ISO == to);
                texts[0].Text = text;

                int dialogs = 0;
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // Every 200 ms the first window other than the translator is closed and
                    // counted, at most one per tick.
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form form in Application.OpenForms)
                            if (form != window)
                            {
                                form.Close();
                                dialogs++;
                                return;
                            }
                    };
                    timer.Start();
                    window.Controls.OfType<KryptonButton>().First(b => b.Text == "Traducir").PerformClick();
                    // The wait ends on either outcome: a translation or an error window.
                    WaitFor(() => texts[1].Text.Length > 0 || dialogs > 0);
                }

                if (expected == null)
                {
                    Assert.Equal(1, dialogs);
                    Assert.Equal(string.Empty, texts[1].Text);
                }
                else
                {
                    Assert.Equal(0, dialogs);
                    Assert.Matches(expected, texts[1].Text);
                }
            }
        }

        [Theory]
        [InlineData("<p>The weather is nice today and we are going to the beach.</p>", "en")]
        [InlineData("<p>Avui fa bon temps i anirem a la platja amb els amics.</p>", "ca")]
        [InlineData("<p>Сегодня хорошая погода, и мы идём на пляж.</p>", "es")] // no document language: kept
        public void DetectsTheDocumentsLanguageAndSetsIt(string html, string expected)
        {
            ServicesProgram.Start();
            // Spanish is set first, so a detection that finds no known language leaves it as
            // Spanish.
            var doc = new Document(html) { Language = WebLanguage.GetByValue("es") };
            var editor = new DocumentEditor(doc);

            // As the Information tab's button does.
            Detection detection = null;
            var translator = Chuletas.Translator.Translator.Default;
            // The handler is attached before the call so that the completed detection cannot be
            // missed.
            translator.DetectionCompleted += d => detection = d;
            string text = editor.Text;
            // At most the first 1500 characters are sent; for a shorter text, Math.Min takes its
            // whole length.
            translator.DetectLanguageAsync(text.Substring(0, Math.Min(1500, text.Length)));
            WaitFor(() => detection != null);
            Assert.False(detection.Error);
            // When no language is detected, or it maps to null, the document keeps Spanish.
            var language = detection.DetectedLanguage == null ? null : WebLanguage.GetByValue(detection.DetectedLanguage.ISO);
            if (language != null)
                doc.Language = language;

            Assert.Equal(expected, doc.Language.Value);
        }

        [Theory]
        [InlineData(0, "es", "en", "<p>La casa <b>azul</b> es grande.</p>", "<p>The <b>blue</b> house is big.</p>")]
        [InlineData(1, "en", "es", "<p>The <i>red</i> car</p>", "<p>El coche <i>rojo</i></p>")]
        [InlineData(12, "es", "de", "<p>Hola</p>", null)] // apertium has no German pair: the entry shows the error
        public void RightClickMenuTranslatesTheSelection(int entry, string from, string to, string html, string expected)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            ServicesProgram.Start();
            var editor = new DocumentEditor(new Document("<p>Hola</p>") { Language = WebLanguage.GetByValue("es") }) { Dock = DockStyle.Fill };
            using (var form = new Form())
            {
                form.Controls.Add(editor);
                form.Show();
                var menu = editor.ContextMenuStrip;
                menu.Show(editor, new System.Drawing.Point(10, 10));
                // Item 11 of the context menu is the translate entry. Its language pairs are
                // filled in after it opens, and the test waits until its Tag is set.
                var translate = (ToolStripMenuItem)menu.Items[11];
                translate.ShowDropDown();
                WaitFor(() => translate.Tag != null);
                // The row's entry index picks one pair, whose text must read the two language
                // names joined by a dash.
                var pair = (ToolStripMenuItem)translate.DropDownItems[entry];
                Assert.Equal(WebLanguage.GetByValue(from).Name + " - " + WebLanguage.GetByValue(to).Name, pair.Text);

                // Without the browser engine the selection is empty, and so is what the entry translates.
                pair.ShowDropDown();
                WaitFor(() => pair.Tag != null);
                // The first item under the pair holds the result: an error text for the German
                // pair, otherwise an empty Tag because the selection is empty.
                var result = pair.DropDownItems[0];
                if (expected == null)
                    Assert.StartsWith("Error: ", result.Text);
                else
                    Assert.Equal(string.Empty, result.Tag);
                menu.Close();
            }

            // What the entry does with a selection.
            var translation = Chuletas.Translator.Translator.Default.Translate(html, from, to, ContentType.Html);
            Assert.Equal(expected == null, translation.Error);
            Assert.Equal(expected, translation.TranslatedText);
        }

        [Fact]
        public void GoogleDetectionSendsTheWholeText()
        {
            ServicesProgram.Start();

            // Unescaped, the '#' would end the URL before the text.
            var detection = new GoogleTranslator().DetectLanguage("#1 en ventas: el libro más leído del año");

            // The null-conditional gives null when no language is detected, which fails the
            // comparison instead of throwing.
            Assert.Equal("es", detection.DetectedLanguage?.ISO);
            Assert.True(detection.Reliable);
        }
    }
}
