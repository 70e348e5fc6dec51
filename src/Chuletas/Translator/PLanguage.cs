/*
 * Encodes and decodes the 'P language' word game with regular expressions, locally and
 * synchronously. The target ISO "p" selects encoding, and any other target selects decoding.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Chuletas.Translator
{
    /// <summary>
    /// Implements all the things for translating text using p language 
    /// </summary>
	[DebuggerDisplay("Implements all the things for translating text using p language ")]
	class PLanguage : Translator
	{
        /// <summary>
        /// Constructor
        /// </summary>
		public PLanguage()
		{
            Name = MultiLang.ml.ml_string(988, "Lenguaje de la 'P'");
            AllowDetection = false;
		}

        public override Translation Translate(Translation translation, bool async)
        {
            if (translation.To.ISO == "p")
            {
                // Each vowel v becomes v, p, v with the vowel's case kept, e.g. "hola" becomes
                // "hopolapa".
                translation.TranslatedText = Regex.Replace(translation.Text, "([aeiou])", "$1p$1", RegexOptions.IgnoreCase);
            }
            else
            {
                // Collapses a vowel, a p and the same vowel back to one vowel. The backreference
                // also ignores case, so "hopolapa" returns to "hola".
                translation.TranslatedText = Regex.Replace(translation.Text, "([aeiou])p\\1", "$1", RegexOptions.IgnoreCase);
            }

            // The event is raised before returning; nothing runs in the background.
            if (async)
            {
                OnTranslationCompleted(translation);
            }

            return translation;
        }

        public override Detection DetectLanguage(string text, bool async)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Gets all the languages supported by the P language codec
        /// </summary>
        public override Language[] AvailableLanguages
        {
            get
            {
                // Uses Name as the local name of the "p" entry.
                return new Language[]{
					new Language(){ISO = "", EnglishName = "Source language",  LocalName = MultiLang.ml.ml_string(989, "Idioma original")},
					new Language(){ISO = "p", EnglishName = "P language",  LocalName = this.Name}
				};
            }
        }

        public override void CancelAsync()
        {
        }
	}
}
