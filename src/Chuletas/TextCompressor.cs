/*
 * Shortens plain text or the text nodes of an HTML document by applying regex replacements loaded
 * from a per-language XML dictionary. Level and Language must both be set first; changing either
 * one drops the loaded table, and the next compression call reloads it through CheckSettings.
 * CompressText optionally lowercases the input, applies every loaded pattern in turn, and can then
 * join words into capitalised runs. AvailableLanguages lists the dictionaries found on disk.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Html;
using HtmlAgilityPack;

namespace Chuletas
{
    internal class TextCompressor : IDisposable
    {
        /// <summary>
        /// Maps a regex pattern to its replacement text; null until first needed, and reset
        /// whenever Level or Language changes.
        /// </summary>
        private Dictionary<string, string> _replacements;

        private string _language;
        private CompressionLevel? _level;

        public TextCompressor()
        {
            JoinWords = false;
            LowerText = true;
        }

        private static string DictionariesPath
        {
            get { return Path.Combine(Application.StartupPath, "SmsDictionaries"); }
        }

        public CompressionLevel Level
        {
            get { return (CompressionLevel) _level; }
            set
            {
                // Only a real change clears the table, so setting the same level again keeps the
                // loaded dictionary.
                if (_level != value)
                {
                    _level = value;
                    _replacements = null;
                }
            }
        }

        public string Language
        {
            get { return _language; }
            set
            {
                if (_language != value)
                {
                    _language = value;
                    _replacements = null;
                }
            }
        }

        public bool JoinWords { get; set; }

        public bool LowerText { get; set; }

        #region IDisposable Members

        public void Dispose()
        {
            // Empties the loaded table; a later call would refill it through CheckSettings only if
            // a setting changes.
            if (_replacements != null)
                _replacements.Clear();
        }

        #endregion

        private void LoadReplacements()
        {
            var doc = new XmlDocument();
            // Reads DictionariesPath/<Language>.xml, Galician from the Spanish one (see
            // AvailableLanguages); a missing or malformed file throws here.
            doc.Load(Path.Combine(DictionariesPath, (_language == "gl" ? "es" : _language) + ".xml"));

            _replacements = new Dictionary<string, string>();

            // Levels are cumulative: High loads the low, medium and high sections, Normal loads
            // low and medium, and Low loads only low.
            if (_level==CompressionLevel.Low || _level == CompressionLevel.Normal || _level == CompressionLevel.High)
                LoadLevel(doc, "low");
            if (_level == CompressionLevel.Normal || _level == CompressionLevel.High)
                LoadLevel(doc, "medium");
            if (_level == CompressionLevel.High)
                LoadLevel(doc, "high");
        }

        /// <summary>
        /// Adds one level section's entries to the table; any later level's entries are added on
        /// top of it.
        /// </summary>
        private void LoadLevel(XmlDocument doc, string levelName)
        {
            string pattern;
            XmlNodeList replaceNodes = doc.SelectNodes("//level[@name='" + levelName + "']/entry");
            if (replaceNodes != null)
                foreach (XmlNode node in replaceNodes)
                    try
                    {
                        // A "word" entry is wrapped in \b boundaries so it matches only whole
                        // words, while a "search" entry is used as a raw regex.
                        if (node.Attributes["word"] != null)
                            pattern = "\\b" + node.Attributes["word"].Value + "\\b";
                        else
                            pattern = node.Attributes["search"].Value;
                        // Add throws on a pattern that is already present or on a missing
                        // attribute; the catch below skips that one entry and keeps loading the
                        // rest.
                        _replacements.Add(pattern, node.Attributes["replace"].Value);
                    }
                    catch(Exception)
                    {
                        // ignore me.
                    }
        }

        public string CompressHtml(string html)
        {
            // Parses the string and runs the document overload below over it through the
            // ProcessStringHtml callback.
            return html.ProcessStringHtml(CompressHtml);
        }

        public void CompressHtml(HtmlAgilityPack.HtmlDocument document)
        {
            CheckSettings();

            // Traverse text nodes in document
            HtmlNodeCollection textNodes = document.DocumentNode.SelectNodes("//text()");
            if (textNodes != null)
                foreach (HtmlTextNode node in textNodes)
                    node.InnerHtml = HtmlEditor.EscapeHTML(CompressText(HtmlEntity.DeEntitize(node.Text)));
        }

        private void CheckSettings()
        {
            // Both settings are required; the dictionary file name is built from the language.
            if (_level == null || string.IsNullOrEmpty(_language))
                throw new InvalidOperationException("You must choose level and language before compression");

            if (_replacements == null)
                LoadReplacements();
        }

        public string CompressText(string text)
        {
            CheckSettings();
            // An empty string returns early, so it never reaches the regex passes.
            if (text.Length == 0)
                return text;
            if (LowerText)
                text = text.ToLower();
            // Each pattern runs on the output of the previous one and ignores case, so an earlier
            // replacement can create a match for a later one.
            foreach (var r in _replacements)
                text = Regex.Replace(text, r.Key, r.Value, RegexOptions.IgnoreCase);

            if (JoinWords)
            {
                // Uppercases the first word character of each line. The next pass swaps each
                // space, comma or semicolon plus the following character for that character in
                // upper case, so "hola que tal" becomes "HolaQueTal".
                text = Regex.Replace(text, "^(\\w)",
                                     m => m.Groups[1].Value.ToUpper(),
                                     RegexOptions.Multiline);
                text = Regex.Replace(text, "[ ,;](\\w)",
                                     m => m.Groups[1].Value.ToUpper());
            }
            return text;
        }

        public static string[] AvailableLanguages
        {
            get
            {
                var results = new List<string>();
                string path = DictionariesPath;

                if (Directory.Exists(path))
                    foreach (string file in Directory.GetFiles(path, "*.xml"))
                    {
                        // Names are lowercased; a Spanish dictionary also lists "gl", which
                        // LoadReplacements reads from the same file.
                        string lang = Path.GetFileNameWithoutExtension(file).ToLower();
                        results.Add(lang);
                        if (lang == "es")
                            results.Add("gl");
                    }
                // Returns an empty array when the dictionaries folder does not exist.
                return results.ToArray();
            }
        }

        public static string CompressText(string text, CompressionLevel level, string language)
        {
            // Uses a fresh instance with the constructor defaults (lowercasing on, joining off),
            // so the dictionary file is read again on every call.
            var compressor = new TextCompressor {Level = level, Language = language};
            return compressor.CompressText(text);
        }
    }
}
