using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WeCantSpell.Hunspell;

namespace Chuletas
{
    /// <summary>
    /// Hunspell spelling for one language, from Dictionaries/&lt;language&gt;.aff and .dic beside
    /// the program. Words the user adds are kept in a file of their own and read back on the next
    /// load. One checker per language is shared by all threads.
    /// </summary>
    internal class SpellChecker
    {
        private static readonly Dictionary<string, SpellChecker> Loaded = new Dictionary<string, SpellChecker>();

        private readonly WordList _words;
        private readonly string _userPath;

        private SpellChecker(string language, WordList words, string userPath)
        {
            Language = language;
            _words = words;
            _userPath = userPath;
        }

        public string Language { get; private set; }

        public static string DictionaryPath
        {
            get { return Path.Combine(Application.StartupPath, "Dictionaries"); }
        }

        /// <summary>
        /// Null when there is no dictionary for the language.
        /// </summary>
        public static SpellChecker Load(string language)
        {
            if (string.IsNullOrEmpty(language))
                return null;

            language = language.ToLowerInvariant();
            lock (Loaded)
            {
                if (!Loaded.ContainsKey(language))
                {
                    string path = Path.Combine(DictionaryPath, language);
                    if (!File.Exists(path + ".dic") || !File.Exists(path + ".aff"))
                        return null;

                    string userPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName), language + ".user.dic");
                    var checker = new SpellChecker(language, WordList.CreateFromFiles(path + ".dic", path + ".aff"), userPath);
                    if (File.Exists(userPath))
                        foreach (string word in File.ReadAllLines(userPath))
                            checker._words.Add(word);
                    Loaded.Add(language, checker);
                }
                return Loaded[language];
            }
        }

        /// <summary>
        /// The checker for the document's language; null when it has none or there is no
        /// dictionary for it.
        /// </summary>
        public static SpellChecker LoadDefault(Document document)
        {
            return document.Language == null ? null : Load(document.Language.Value);
        }

        public bool Spell(string word)
        {
            lock (_words)
                return _words.Check(word);
        }

        public List<string> Suggest(string word)
        {
            lock (_words)
                return new List<string>(_words.Suggest(word));
        }

        public void Add(string word)
        {
            lock (_words)
            {
                _words.Add(word);
                Directory.CreateDirectory(Path.GetDirectoryName(_userPath));
                File.AppendAllText(_userPath, word + Environment.NewLine);
            }
        }
    }
}
