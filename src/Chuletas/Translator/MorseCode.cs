/*
 * Translates between plain text and Morse code as one more Translator. A fixed table maps letters,
 * digits, ñ and some punctuation to dots and dashes. Translate encodes when the target's ISO is
 * "morse" and decodes otherwise, searching the table for each code. The result is written onto the
 * Translation passed in, which is then returned; when async is true, OnTranslationCompleted is
 * called on the same thread before returning. Language detection is switched off in the
 * constructor, and DetectLanguage throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Chuletas.Translator
{
    /// <summary>
    /// Implements all the things for translating text to and from Morse code
    /// </summary>
    [DebuggerDisplay("Implements all the things for translating text to and from Morse code")]
    class MorseCode : Translator
    {
        /// <summary>
        /// Keys are lower case; Translate lowers the text before lookup, so capitals encode the
        /// same way and decoding always gives lower-case text.
        /// </summary>
        private static readonly Dictionary<char, string> Codes = new Dictionary<char, string>
        {
            {'a', ".-"}, {'b', "-..."}, {'c', "-.-."}, {'d', "-.."}, {'e', "."}, {'f', "..-."},
            {'g', "--."}, {'h', "...."}, {'i', ".."}, {'j', ".---"}, {'k', "-.-"}, {'l', ".-.."},
            {'m', "--"}, {'n', "-."}, {'ñ', "--.--"}, {'o', "---"}, {'p', ".--."}, {'q', "--.-"},
            {'r', ".-."}, {'s', "..."}, {'t', "-"}, {'u', "..-"}, {'v', "...-"}, {'w', ".--"},
            {'x', "-..-"}, {'y', "-.--"}, {'z', "--.."}, {'0', "-----"}, {'1', ".----"}, {'2', "..---"},
            {'3', "...--"}, {'4', "....-"}, {'5', "....."}, {'6', "-...."}, {'7', "--..."}, {'8', "---.."},
            {'9', "----."}, {'.', ".-.-.-"}, {',', "--..--"}, {'?', "..--.."}, {'!', "-.-.--"}, {':', "---..."},
            {'\'', ".----."}, {'"', ".-..-."}, {'(', "-.--."}, {')', "-.--.-"}, {'=', "-...-"}, {'+', ".-.-."},
            {'-', "-....-"}, {'/', "-..-."}, {'@', ".--.-."}
        };

        /// <summary>
        /// Constructor
        /// </summary>
        public MorseCode()
        {
            // The localized name with id 1005 is also used below as the local name of the "morse"
            // entry.
            Name = MultiLang.ml.ml_string(1005, "Código Morse");
            AllowDetection = false;
        }

        public override Translation Translate(Translation translation, bool async)
        {
            // Letters are split by a space and words by " / "; characters without a code are
            // dropped. Any target other than "morse" decodes, and unknown codes are dropped.
            var result = new StringBuilder();
            // Example: "SOS hi" becomes "sos" and "hi", encoded as "... --- ..." and ".... ..",
            // and joined as "... --- ... / .... ..".
            if (translation.To.ISO == "morse")
            {
                foreach (string word in translation.Text.ToLower().Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                {
                    var letters = new List<string>();
                    foreach (char letter in word)
                        if (Codes.ContainsKey(letter))
                            letters.Add(Codes[letter]);
                    // A word with no encodable characters adds neither a separator nor any codes,
                    // so it leaves no doubled " / " behind.
                    if (result.Length > 0 && letters.Count > 0)
                        result.Append(" / ");
                    result.Append(string.Join(" ", letters.ToArray()));
                }
            }
            else
            {
                // Example: "... --- ... / .... .." splits at '/' into two words, each split at
                // whitespace into codes, giving "sos hi". Every word after the first gets a space,
                // even one that decodes to nothing.
                foreach (string word in translation.Text.Split('/'))
                {
                    if (result.Length > 0)
                        result.Append(' ');
                    foreach (string code in word.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                        foreach (KeyValuePair<char, string> kvp in Codes)
                            if (kvp.Value == code)
                                result.Append(kvp.Key);
                }
            }
            // The incoming Translation is changed in place, so the caller's object already holds
            // the result.
            translation.TranslatedText = result.ToString();

            if (async)
            {
                OnTranslationCompleted(translation);
            }

            return translation;
        }

        public override Detection DetectLanguage(string text, bool async)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets all the languages supported by the Morse codec
        /// </summary>
        public override Language[] AvailableLanguages
        {
            get
            {
                // Translate checks only To.ISO against "morse", so choosing the source-language
                // entry as the target decodes. Each get builds a new array.
                return new Language[]{
                    new Language(){ISO = "", EnglishName = "Source language",  LocalName = "Idioma original"},
                    new Language(){ISO = "morse", EnglishName = "Morse code",  LocalName = this.Name}
                };
            }
        }

        /// <summary>
        /// Translate does all its work before returning, so nothing remains to cancel.
        /// </summary>
        public override void CancelAsync()
        {
        }
    }
}
