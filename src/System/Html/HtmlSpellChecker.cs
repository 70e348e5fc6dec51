using System.Text.RegularExpressions;
using System.Collections.Generic;
using HtmlAgilityPack;

namespace System.Html {
    internal class HtmlSpellChecker {
        public const string SpellErrorClassName = "spellerror";
        private Chuletas.SpellChecker _spellChecker;
        private Regex _words;

        public string CheckSpell(string html, Chuletas.SpellChecker spellChecker) {
            return HtmlHelpers.ProcessStringHtml(html,
                delegate(HtmlDocument document) {
                    CheckSpell(document, spellChecker);
                });
        }

        /// <summary>
        /// Check the spell of a document
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="spellChecker"></param>
        public void CheckSpell(HtmlDocument doc, Chuletas.SpellChecker spellChecker) {
            _spellChecker = spellChecker;
            // \w+ between word boundaries picks out letters, digits and underscores, so every
            // token is passed to the spell checker, numbers included. A token right after "&" is
            // the name of an entity the text is escaped with, and is skipped.
            _words = new Regex(@"(?<!&)\b\w+\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            HtmlNodeCollection resultados = doc.DocumentNode.SelectNodes("//text()");
            var errores = new List<Match>();
            if (resultados != null) {
                foreach (HtmlTextNode node in resultados) {
                    string text = System.Windows.Forms.HtmlEditor.EscapeHTML(HtmlEntity.DeEntitize(node.Text));
                    errores.Clear();
                    foreach (Match m in _words.Matches(text)) {
                        if (!_spellChecker.Spell(m.Value)) {
                            errores.Add(m);
                        }
                    }
                    // The text is decoded and escaped again, so it stays text once it is assigned
                    // as InnerHtml together with the error spans.
                    node.InnerHtml = Chuletas.TextReplace.Replace(text, errores, "<span class=\"" + SpellErrorClassName + "\">$0</span>");
                }
            }
        }

        /// <summary>
        /// Pass CheckSpell output back through here to remove the spans it added.
        /// </summary>
        public string RemoveSpellMarks(string html) {
            return HtmlHelpers.ProcessStringHtml(html, RemoveSpellMarks);
        }

        public void RemoveSpellMarks(HtmlDocument doc) {
            // Only spans whose class attribute is exactly the error class match; a span with extra
            // classes is left alone.
            HtmlNodeCollection resultados = doc.DocumentNode.SelectNodes(string.Format("//span[@class='{0}']", SpellErrorClassName));
            if (resultados != null) {
                foreach (HtmlNode node in resultados) {
                    // Each span is replaced by its children, so the marked word stays in the text.
                    HtmlHelpers.ReplaceByChilds(node);
                }
            }
        }
    }
}
