using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Chuletas.UI;
using Chuletas.Web;
using Xunit;

namespace Chuletas.Tests
{
    public class DocumentEditorTests
    {
        private static Document TwoSections(string language = "es")
        {
            var doc = new Document("<p>Primera parte</p>") { Language = WebLanguage.GetByValue(language) };
            doc.Sections.AddSection("<p>Segunda parte</p>");
            doc.IsSaved = true;
            return doc;
        }

        /// <summary>
        /// Closes the message boxes that open while the action runs and returns their count.
        /// </summary>
        private static int CloseDialogs(Action action)
        {
            int closed = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        form.Close();
                        closed++;
                        return;
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }

        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        [Fact]
        public void ShowsTheChosenSectionAndWritesChangesBack()
        {
            var doc = TwoSections();
            var editor = new DocumentEditor(doc);

            Assert.True(doc.IsSaved);
            Assert.Equal("<p>Primera parte</p>", editor.BodyHTML);
            editor.EditingSection = 1;
            Assert.Equal("<p>Segunda parte</p>", editor.BodyHTML);

            editor.BodyHTML = "<p>Segunda, cambiada</p>";

            Assert.Equal("<p>Segunda, cambiada</p>", doc.Sections[1]);
            Assert.Equal("<p>Primera parte</p>", doc.Sections[0]);
            Assert.False(doc.IsSaved);
        }

        [Fact]
        public void SpellMarksComeAndGo()
        {
            var doc = TwoSections();
            var editor = new DocumentEditor(doc) { BodyHTML = "<p>La casa azul tiene ventanaz</p>" };

            editor.SpellChecker = true;

            Assert.True(editor.SpellChecker);
            Assert.Contains("<span class=\"spellerror\">ventanaz</span>", doc.Sections[0]);
            Assert.DoesNotContain("<span class=\"spellerror\">casa</span>", doc.Sections[0]);

            editor.SpellChecker = false;

            Assert.Equal("<p>La casa azul tiene ventanaz</p>", doc.Sections[0]);
        }

        [Fact]
        public void WithoutDictionaryTheErrorShowsAndNothingIsMarked()
        {
            var editor = new DocumentEditor(TwoSections("de")) { BodyHTML = "<p>Das Haus ist blau</p>" };

            Assert.Equal(1, CloseDialogs(() => editor.SpellChecker = true));

            Assert.False(editor.SpellChecker);
            Assert.Equal("<p>Das Haus ist blau</p>", editor.BodyHTML);
        }

        [Theory]
        [InlineData("AllUpper", "<p>HOLA <b>MUNDO</b></p>")]
        [InlineData("AllLower", "<p>hola <b>mundo</b></p>")]
        [InlineData("AlternateUpperLower", "<p>hOLA <b>MUNdo</b></p>")]
        public void ChangesTheCaseOfTheWholeSection(string transformation, string expected)
        {
            var doc = TwoSections();
            var editor = new DocumentEditor(doc) { BodyHTML = "<p>Hola <b>munDO</b></p>" };

            // As the main window does when nothing is selected.
            Assert.Equal(string.Empty, editor.SelectedHTML);
            editor.BodyHTML = TextCase.DoHtmlTransformation(editor.BodyHTML, (CaseTransformation)Enum.Parse(typeof(CaseTransformation), transformation));

            Assert.Equal(expected, doc.Sections[0]);
        }

        [Fact]
        public void CodeViewShowsTheSourceAndStoresItBack()
        {
            var doc = TwoSections();
            var editor = new DocumentEditor(doc) { BodyHTML = "<p>Ley de <b>Ohm</b></p>" };

            editor.HtmlCodeEditor = true;

            Assert.StartsWith("<pre>", editor.BodyHTML);
            Assert.DoesNotContain("<b>", editor.BodyHTML);
            Assert.Contains("<b>Ohm</b>", editor.Text);
            Assert.False(editor.CanFormatText);
            Assert.Contains("<b>Ohm</b>", doc.Sections[0]);

            editor.HtmlCodeEditor = false;

            Assert.Contains("<b>Ohm</b>", editor.BodyHTML);
            Assert.Matches(@"^\s*<p>\s*Ley de <b>Ohm</b>\s*</p>\s*$", doc.Sections[0]);
        }
    }
}
