/*
 * Converts text to and from leetspeak locally by plain substring substitution, with no network
 * request. The target ISO code picks the direction, and completion is reported at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;


namespace Chuletas.Translator
{
    /// <summary>
    /// Implements all the things for translating text using Leet/l33t 
    /// </summary>
	[DebuggerDisplay("Implements all the things for translating text using Leet/l33t ")]
	class Leet : Translator
	{
        /// <summary>
        /// Constructor
        /// </summary>
		public Leet()
		{
            Name = "Leet (l33t)";
            AllowDetection = false;
		}

		public override Translation Translate(Translation translation, bool async)
		{
			// Keys are lowercase only and string.Replace is case-sensitive, so uppercase letters
			// pass through unchanged.
			Dictionary<string, string> mapping = new Dictionary<string, string>(){				
                {"a","4"},
                {"e","3"},
                {"i","!"},
                {"l","1"},
                {"o","0"},
                {"s","$"},
                {"t","7"},
                {"w","\\/\\/"},
                {"z","2"}
			};
			string text = translation.Text;
			foreach (KeyValuePair<string, string> kvp in mapping)
			{
				// Only the target code "leet" encodes, e.g. "test" becomes "73$7". Any other
				// target, including the source entry, decodes, which also turns digits and symbols
				// already in the text into letters, e.g. "1" into "l".
				if (translation.To.ISO == "leet")
				{
					text = text.Replace(kvp.Key, kvp.Value);
				}
				else
				{
					text = text.Replace(kvp.Value, kvp.Key);
				}
			}
			translation.TranslatedText = text;

            // The work is already done at this point, so the async path only raises the event
            // before returning.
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
        /// Gets all the languages supported by the Leet codec
        /// </summary>
		public override Language[] AvailableLanguages
		{
			get {				
				return new Language[]{
					new Language(){ISO = "", EnglishName = "Source language",  LocalName = "Idioma original"},
					new Language(){ISO = "leet", EnglishName = "Leetspeak (l33t)",  LocalName = this.Name}
				};				
			}
		}

		public override void CancelAsync()
		{			
		}
	}
}
