/*
 * Drives DocumentEditor, a Windows Forms control, over small two-section documents. It checks
 * which section is shown and written back, spell marks added to and removed from the stored HTML,
 * case changes, the HTML source view, cleanup of clipboard content on paste, and the right-click
 * menu with its submenus filled in the background. Message boxes that would block a test are
 * dismissed by a timer, and pasting goes through the real clipboard.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Chuletas.UI;
using Chuletas.Web;
using Xunit;
using static Chuletas.Tests.Windows;

namespace Chuletas.Tests
{
    public class DocumentEditorTests
    {
        /// <summary>
        /// IsSaved starts true so a test can see whether an edit clears it; the code goes through
        /// WebLanguage.GetByValue, and "de" gives a language without a dictionary.
        /// </summary>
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
            // The timer ticks on the window thread every 200 ms, including inside a modal message
            // box's own message loop. Each tick closes the first open form and counts it.
            // Returning at once also stops the foreach from going on over a collection the close
            // has just changed.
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
                // The timer is disposed as soon as the action returns, so forms opened later are
                // not touched.
                action();
            }
            return closed;
        }

        private static string MakePng()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (var bitmap = new Bitmap(3, 2))
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        [Fact]
        public void ShowsTheChosenSectionAndWritesChangesBack()
        {
            var doc = TwoSections();
            var editor = new DocumentEditor(doc);

            // Creating the editor must not clear IsSaved; only the later write to BodyHTML does.
            Assert.True(doc.IsSaved);
            Assert.Equal("<p>Primera parte</p>", editor.BodyHTML);
            // EditingSection is an index into doc.Sections; 1 selects the second part.
            editor.EditingSection = 1;
            Assert.Equal("<p>Segunda parte</p>", editor.BodyHTML);

            editor.BodyHTML = "<p>Segunda, cambiada</p>";

            // The write reaches only the section being edited; section 0 keeps its text.
            Assert.Equal("<p>Segunda, cambiada</p>", doc.Sections[1]);
            Assert.Equal("<p>Primera parte</p>", doc.Sections[0]);
            Assert.False(doc.IsSaved);

            // Text after an escaped "<" counts too.
            editor.BodyHTML = "<p>x &lt; 5</p>";
            // Marking it saved again isolates the change from 5 to 6, which sits after an escaped
            // "<".
            doc.IsSaved = true;
            editor.BodyHTML = "<p>x &lt; 6</p>";
            Assert.False(doc.IsSaved);
        }

        [Fact]
        public void SpellMarksComeAndGo()
        {
            var doc = TwoSections();
            var editor = new DocumentEditor(doc) { BodyHTML = "<p>La casa azul tiene ventanaz</p>" };

            // Turning the checker on rewrites the stored section with spellerror spans around
            // unknown words only; turning it off must give back the HTML set before.
            editor.SpellChecker = true;

            Assert.True(editor.SpellChecker);
            Assert.Contains("<span class=\"spellerror\">ventanaz</span>", doc.Sections[0]);
            Assert.DoesNotContain("<span class=\"spellerror\">casa</span>", doc.Sections[0]);

            editor.SpellChecker = false;

            Assert.Equal("<p>La casa azul tiene ventanaz</p>", doc.Sections[0]);

            // Escaped markup stays text, marked or not, and an escaped letter is read as a letter.
            editor.BodyHTML = "<p>La casa &lt;azul&gt; tiene ventanaz &amp; qu&iacute;mica</p>";
            editor.SpellChecker = true;
            // Entities for markup stay entities, but &iacute; comes back as the letter í, so after
            // the marks go the section differs from what was set in that one spot.
            Assert.Contains("La casa &lt;azul&gt; tiene <span class=\"spellerror\">ventanaz</span> &amp; química</p>", doc.Sections[0]);
            editor.SpellChecker = false;
            Assert.Equal("<p>La casa &lt;azul&gt; tiene ventanaz &amp; química</p>", doc.Sections[0]);
        }

        [Fact]
        public void WithoutDictionaryTheErrorShowsAndNothingIsMarked()
        {
            // No German dictionary exists, so enabling the checker must show exactly one message
            // box, leave the switch off and leave the text untouched.
            var editor = new DocumentEditor(TwoSections("de")) { BodyHTML = "<p>Das Haus ist blau</p>" };

            Assert.Equal(1, CloseDialogs(() => editor.SpellChecker = true));

            Assert.False(editor.SpellChecker);
            Assert.Equal("<p>Das Haus ist blau</p>", editor.BodyHTML);
        }

        /// <summary>
        /// AlternateUpperLower swaps each letter's case (Hola → hOLA, munDO → MUNdo, x → X). In all
        /// three cases the &lt;b&gt; tag and the entity names keep their form; only the escaped
        /// letter x changes.
        /// </summary>
        [Theory]
        [InlineData("AllUpper", "<p>HOLA <b>MUNDO</b> &lt;X&gt;</p>")]
        [InlineData("AllLower", "<p>hola <b>mundo</b> &lt;x&gt;</p>")]
        [InlineData("AlternateUpperLower", "<p>hOLA <b>MUNdo</b> &lt;X&gt;</p>")]
        public void ChangesTheCaseOfTheWholeSection(string transformation, string expected)
        {
            var doc = TwoSections();
            var editor = new DocumentEditor(doc) { BodyHTML = "<p>Hola <b>munDO</b> &lt;x&gt;</p>" };

            // As the main window does when nothing is selected.
            Assert.Equal(string.Empty, editor.SelectedHTML);
            // Enum.Parse turns the InlineData name into the CaseTransformation value.
            editor.BodyHTML = TextCase.DoHtmlTransformation(editor.BodyHTML, (CaseTransformation)Enum.Parse(typeof(CaseTransformation), transformation));

            Assert.Equal(expected, doc.Sections[0]);
        }

        [Fact]
        public void CodeViewShowsTheSourceAndStoresItBack()
        {
            var doc = TwoSections();
            var editor = new DocumentEditor(doc) { BodyHTML = "<p>Ley de <b>Ohm</b></p>" };

            // In code view the source is shown as escaped text inside <pre>: BodyHTML holds no
            // real <b> while Text does, formatting is off, and the stored section keeps the real
            // markup.
            editor.HtmlCodeEditor = true;

            Assert.StartsWith("<pre>", editor.BodyHTML);
            Assert.DoesNotContain("<b>", editor.BodyHTML);
            Assert.Contains("<b>Ohm</b>", editor.Text);
            Assert.False(editor.CanFormatText);
            Assert.Contains("<b>Ohm</b>", doc.Sections[0]);

            editor.HtmlCodeEditor = false;

            Assert.Contains("<b>Ohm</b>", editor.BodyHTML);
            // Leaving code view parses the text back; whitespace around tags may change, which the
            // \s* parts allow.
            Assert.Matches(@"^\s*<p>\s*Ley de <b>Ohm</b>\s*</p>\s*$", doc.Sections[0]);

            // Comments show as they are written.
            editor.BodyHTML = "<!-- Tema 2 --><p>Ley de <b>Ohm</b></p>";
            // The HTML comment must survive both ways: shown in the source and kept in the stored
            // section.
            editor.HtmlCodeEditor = true;
            Assert.Contains("<!-- Tema 2 -->", editor.Text);
            editor.HtmlCodeEditor = false;
            Assert.Matches(@"^\s*<!-- Tema 2 -->\s*<p>\s*Ley de <b>Ohm</b>\s*</p>\s*$", doc.Sections[0]);
        }

        /// <summary>
        /// Each call starts from a new document, so pastes don't pile up. The first paragraph must
        /// stay at the front, and only what follows it is returned for the caller to check.
        /// </summary>
        private static string Paste(DataObject data, PasteMode mode)
        {
            var doc = TwoSections();
            var editor = new DocumentEditor(doc);
            Clipboard.SetDataObject(data, true);

            editor.Paste(mode);

            Assert.StartsWith("<p>Primera parte</p>", doc.Sections[0]);
            return doc.Sections[0].Substring("<p>Primera parte</p>".Length);
        }

        [Fact]
        public void PastedContentIsCleaned()
        {
            // A real PNG as a data URI: the pasted img must end up pointing at an existing file,
            // read through its file URI.
            string png = Convert.ToBase64String(File.ReadAllBytes(MakePng()));
            var html = new DataObject();
            html.SetData("HTML Format", "<html><body><p style=\"font-size:20px\" class=\"MsoNormal\">Hola <b>mundo</b></p>" +
                "<script>alert(1)</script><img src=\"data:image/png;base64," + png + "\"></body></html>");
            html.SetText("Hola mundo");

            // Normal keeps inline styles such as font-size but writes bold as <strong> and drops
            // scripts and Office class names.
            string normal = Paste(html, PasteMode.Normal);
            Assert.Contains("font-size:20px", normal);
            Assert.Contains("<strong>mundo</strong>", normal);
            Assert.DoesNotContain("script", normal);
            Assert.DoesNotContain("MsoNormal", normal);
            var image = System.Text.RegularExpressions.Regex.Match(normal, "<img src=\"([^\"]+)\"");
            Assert.True(File.Exists(new Uri(image.Groups[1].Value).LocalPath));

            Assert.DoesNotContain("font-size", Paste(html, PasteMode.IgnoreFontSizes));

            var text = new DataObject();
            text.SetData("HTML Format", "<html><body><b>no</b></body></html>");
            // With AsText the HTML flavour present here is ignored; the plain text is escaped and
            // its line break becomes <br />.
            text.SetText("a < b\ny & c");
            Assert.Equal("a &lt; b<br />y &amp; c", Paste(text, PasteMode.AsText));

            var list = new DataObject();
            // Office-style list paragraphs carry their numbers in hidden spans inside conditional
            // comments; the three must become one <ol> with the numbers dropped.
            string item = "<p class=\"MsoListParagraph\" style=\"text-indent:-18.0pt;mso-list:l0 level1 lfo1\"><![if !supportLists]><span style=\"mso-list:Ignore\">{0}.</span><![endif]>{1}</p>";
            list.SetData("HTML Format", "<html><body>" + string.Format(item, 1, "Uno") + string.Format(item, 2, "Dos") + string.Format(item, 3, "Tres") + "</body></html>");
            Assert.Equal("<ol><li>Uno</li><li>Dos</li><li>Tres</li></ol>", Paste(list, PasteMode.Normal));

            var rtf = new DataObject();
            // With only an RTF flavour on the clipboard, the RTF is converted and its bold comes
            // out as <strong>.
            rtf.SetData("Rich Text Format", @"{\rtf1\ansi Ley de {\b Ohm}\par}");
            Assert.Matches("Ley de <strong>Ohm</strong>", Paste(rtf, PasteMode.Normal));
        }

        [Fact]
        public void RightClickMenuOffersEditingAndFillsItsSubmenus()
        {
            // Background results come back through the window thread's context, as in the program.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var editor = new DocumentEditor(TwoSections()) { Dock = DockStyle.Fill };
            using (var form = new Form())
            {
                form.Controls.Add(editor);
                form.Show();
                var menu = editor.ContextMenuStrip;

                // Opens the menu at (10, 10) on the editor; separators show in the list as empty
                // texts.
                menu.Show(editor, new Point(10, 10));

                Assert.True(menu.Visible);
                var texts = new System.Collections.Generic.List<string>();
                foreach (ToolStripItem item in menu.Items)
                    texts.Add(item.Text);
                Assert.Equal(new[] { "Deshacer", "Rehacer", "", "Cortar", "Copiar", "Pegar", "Seleccionar todo", "Borrar", "",
                    "Ortografía", "Sinónimos", "Traducir" }, texts);

                // Index 11 is Traducir in the list just checked. The test takes a non-null Tag as
                // the sign that its submenu has been filled in the background.
                var translate = (ToolStripMenuItem)menu.Items[11];
                translate.ShowDropDown();
                WaitFor(() => translate.Tag != null);
                // For a Spanish document the pair from Spanish comes first, then the reverse.
                Assert.Equal("Español - Inglés", translate.DropDownItems[0].Text);
                Assert.Equal("Inglés - Español", translate.DropDownItems[1].Text);

                var synonyms = (ToolStripMenuItem)menu.Items[10];
                synonyms.ShowDropDown();
                WaitFor(() => synonyms.Tag != null);
                // The first entry is the message that no synonyms were found.
                Assert.Equal("No se han encontrado sinónimos", synonyms.DropDownItems[0].Text);

                // The spelling submenu adds its command to the menu itself, on the window's thread.
                var spell = (ToolStripMenuItem)menu.Items[9];
                // Records whether any item was added from a thread other than the menu's; |= keeps
                // a true from any earlier add.
                bool offThread = false;
                menu.ItemAdded += (s, e) => offThread |= menu.InvokeRequired;
                spell.ShowDropDown();
                WaitFor(() => spell.Tag != null);
                // The command lands as the last item of the menu itself, not inside the spelling
                // submenu.
                Assert.Equal("Añadir al diccionario", menu.Items[menu.Items.Count - 1].Text);
                Assert.False(offThread);

                // Closing the menu empties it, so its items are built anew each time it opens.
                menu.Close();
                Assert.Empty(menu.Items);
            }
        }
    }
}
