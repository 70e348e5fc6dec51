using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Chuletas
{
    /// <summary>
    /// Thesaurus of one language, read from Dictionaries/th_&lt;language&gt;.idx and .dat beside
    /// the program (the MyThes format: the index gives each word's place in the data file, where
    /// the word's meanings follow as lines of synonyms). One thesaurus per language is shared.
    /// </summary>
    internal class Synonyms
    {
        private static readonly Dictionary<string, Synonyms> Loaded = new Dictionary<string, Synonyms>();

        private readonly string _dataPath;
        private readonly Encoding _encoding;
        private readonly Dictionary<string, long> _index = new Dictionary<string, long>();

        private Synonyms(string path)
        {
            _dataPath = path + ".dat";
            using (var reader = new StreamReader(path + ".idx", Encoding.ASCII))
                _encoding = Encoding.GetEncoding(reader.ReadLine().Trim().Replace("ISO8859", "iso-8859"));
            string[] index = File.ReadAllLines(path + ".idx", _encoding);
            // The first two lines are the encoding and the number of words.
            for (int i = 2; i < index.Length; i++)
            {
                int bar = index[i].LastIndexOf('|');
                if (bar > 0)
                    _index[index[i].Substring(0, bar).ToLowerInvariant()] = long.Parse(index[i].Substring(bar + 1));
            }
        }

        /// <summary>
        /// The languages with a thesaurus.
        /// </summary>
        public static string[] AvailableLanguages
        {
            get
            {
                var languages = new List<string>();
                if (Directory.Exists(SpellChecker.DictionaryPath))
                    foreach (string file in Directory.GetFiles(SpellChecker.DictionaryPath, "th_*.idx"))
                        languages.Add(Path.GetFileNameWithoutExtension(file).Substring(3));
                return languages.ToArray();
            }
        }

        /// <summary>
        /// Null when there is no thesaurus for the language.
        /// </summary>
        public static Synonyms Load(string language)
        {
            if (string.IsNullOrEmpty(language))
                return null;

            language = language.ToLowerInvariant();
            lock (Loaded)
            {
                if (!Loaded.ContainsKey(language))
                {
                    string path = Path.Combine(SpellChecker.DictionaryPath, "th_" + language);
                    if (!File.Exists(path + ".idx") || !File.Exists(path + ".dat"))
                        return null;
                    Loaded.Add(language, new Synonyms(path));
                }
                return Loaded[language];
            }
        }

        public static Synonyms LoadDefault(Document document)
        {
            return document.Language == null ? null : Load(document.Language.Value);
        }

        /// <summary>
        /// Every synonym of every meaning of the word, once each, without the notes in brackets.
        /// </summary>
        public List<string> FindSynonyms(string word)
        {
            var synonyms = new List<string>();
            long offset;
            if (word == null || !_index.TryGetValue(word.Trim().ToLowerInvariant(), out offset))
                return synonyms;

            using (var reader = new StreamReader(new FileStream(_dataPath, FileMode.Open, FileAccess.Read), _encoding))
            {
                reader.BaseStream.Seek(offset, SeekOrigin.Begin);
                // The entry starts with "word|number of meanings"; the first field of each
                // meaning is its part of speech.
                int meanings = int.Parse(reader.ReadLine().Split('|')[1]);
                for (int i = 0; i < meanings; i++)
                {
                    string[] fields = reader.ReadLine().Split('|');
                    for (int j = 1; j < fields.Length; j++)
                    {
                        string synonym = Regex.Replace(fields[j], @"\(.*?\)", string.Empty).Trim();
                        if (synonym.Length > 0 && !synonyms.Contains(synonym))
                            synonyms.Add(synonym);
                    }
                }
            }
            return synonyms;
        }
    }
}
