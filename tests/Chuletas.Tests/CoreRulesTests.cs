/*
 * Checks core rules through the program's public members. FormatCht.LoadContent must reject
 * unreadable input and turn RTF sections into HTML, and the bundled welcome document must load.
 * The styled HTML generator's page breaks, numbering and CSS are checked, as is
 * BackgroundOperation replacing a waiting run. Spelling and synonym dictionaries are looked up by
 * language code. Each test builds its own objects, so the tests share no state.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Chuletas;
using Xunit;

namespace Chuletas.Tests
{
    public class CoreRulesTests
    {
        [Fact]
        public void UnreadableChtIsRejected()
        {
            // Assert.Throws demands exactly IOException, so a derived type or a raw XML parser
            // exception would fail the test; this covers both an element left open and text that
            // is no XML at all.
            Assert.Throws<IOException>(() => FormatCht.LoadContent("<Config><Property Key=\"Titulo\">sin cerrar"));
            Assert.Throws<IOException>(() => FormatCht.LoadContent("texto suelto"));
        }

        [Fact]
        public void ChtWithoutContentTypeHoldsRtfSections()
        {
            // With no content-type property, each TextN value is read as RTF and converted to
            // HTML; the pattern accepts either strong or b for the bold run.
            var doc = FormatCht.LoadContent("<Config><Property Key=\"Titulo\">Antiguo</Property>" +
                "<Property Key=\"Texto1\">{\\rtf1\\ansi Hola {\\b mundo}\\par}</Property>" +
                "<Property Key=\"Texto2\">{\\rtf1\\ansi Adios\\par}</Property></Config>");

            Assert.Equal(2, doc.Sections.Count);
            Assert.Matches("Hola <(strong|b)>mundo</(strong|b)>", doc.Sections[0]);
            Assert.Contains("Adios", doc.Sections[1]);
            Assert.DoesNotContain("rtf1", doc.Sections[1]);
        }

        [Fact]
        public void WelcomeDocumentLoads()
        {
            var doc = FormatCht.LoadContent(Properties.Resources.WelcomeDocument);

            Assert.False(string.IsNullOrEmpty(doc.Title));
            Assert.Equal("Xuletas", doc.Style.Name);
            Assert.Equal(2, doc.Sections.Count);
        }

        [Fact]
        public void StyledLayoutBreaksPagesAndNumbersSections()
        {
            // Three sections at two per page make two pages, so exactly one page break is
            // expected; the third section's watermark carries its number, 3.
            var doc = new Document("<p>1</p>") { SectionsByPage = 2 };
            doc.Sections.AddSection("<p>2</p>");
            doc.Sections.AddSection("<p>3</p>");
            var generator = new DocumentGenerator(doc, GenerationMode.StyledHtml);

            string body = generator.GenerateBodyHtml();
            string css = generator.GenerateStyle();

            Assert.Single(System.Text.RegularExpressions.Regex.Matches(body, "page-break-before"));
            Assert.Contains("<div class=\"watermark\">3</div>", body);
            // The even and odd section classes must share a single CSS rule, written once.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(css, @"\.section-even, \.section-odd \{"));
            Assert.Contains("width:5.5cm", css);
        }

        [Fact]
        public void NewRunCancelsTheOneWaiting()
        {
            // The 300 ms delay lets the second Run arrive while the first still waits, so only
            // argument 2 reaches DoWork. Both runs still raise OperationCompleted, hence the
            // countdown of 2: one cancelled, one successful with 2 * 10 = 20.
            var operation = new BackgroundOperation<int, int> { Delay = 300 };
            var done = new CountdownEvent(2);
            var worked = new List<int>();
            var results = new List<OperationCompletedEventArgs<int>>();
            operation.DoWork += (sender, e) => { lock (worked) worked.Add(e.Argument); e.Result = e.Argument * 10; };
            operation.OperationCompleted += (sender, e) => { lock (results) results.Add(e); done.Signal(); };

            operation.Run(1, true);
            operation.Run(2, true);

            // The 5 s bound makes the test fail instead of hanging when a completion never comes.
            Assert.True(done.Wait(5000));
            Assert.Equal(new[] { 2 }, worked);
            Assert.Contains(results, e => e.Cancelled);
            Assert.Contains(results, e => e.Success && e.Result == 20);
            Assert.False(operation.IsBusy);
        }

        [Fact]
        public void DictionariesAnswerByLanguage()
        {
            // The code is matched without regard to case ("ES" gives "es"); an unknown code or
            // null gives null instead of throwing.
            var spanish = SpellChecker.Load("ES");

            Assert.Equal("es", spanish.Language);
            Assert.True(spanish.Spell("ventana"));
            Assert.False(spanish.Spell("ventanaz"));
            Assert.Contains("ventana", spanish.Suggest("ventanaz"));
            Assert.Null(SpellChecker.Load("de"));
            Assert.Null(SpellChecker.Load(null));

            // "Casa" finds entries written in lower case, and an unknown word gives an empty
            // result, not null.
            Assert.Contains("hogar", Synonyms.Load("es").FindSynonyms("Casa"));
            Assert.Empty(Synonyms.Load("es").FindSynonyms("ventanaz"));
            Assert.Contains("en", Synonyms.AvailableLanguages);
            Assert.Null(Synonyms.Load("de"));
        }
    }
}
