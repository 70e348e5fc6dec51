/*
 * Compresses text with TextCompressor when the target is "sms". Any other target gets a fixed
 * message instead of a translation, and the work runs synchronously even when async is requested.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;


namespace Chuletas.Translator
{
    /// <summary>
    /// Implements all the things for translating text using SMS language
    /// </summary>
	[DebuggerDisplay("Implements all the things for translating text using SMS language")]
	class SmsLanguage : Translator
	{
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
		public SmsLanguage()
		{
            Name = "SMS";
            AllowDetection = false;
		}

        #endregion

        #region Translation
        public override Translation Translate(Translation translation, bool async)
        {
            // A new compressor is set up on each call, and the source ISO code is passed to it as
            // its Language.
            TextCompressor textCompressor = new TextCompressor();

            textCompressor.JoinWords = false;
            textCompressor.Level = CompressionLevel.High;
            
            try
            {
                // From must be set here, because a null From throws inside the try and the catch
                // then returns the untranslated text.
                if (translation.To.ISO == "sms")
                {
                    textCompressor.Language = translation.From.ISO;
                    translation.TranslatedText = textCompressor.CompressText(translation.Text);
                }
                else
                {
                    // Fixed message for any other target; ErrorString is left unset.
                    translation.TranslatedText = "No se puede decodificar el texto SMS";
                }
            }
            catch
            {
                // Any exception yields the original text unchanged and sets no ErrorString, so
                // Error does not report the failure.
                translation.TranslatedText = translation.Text;
            }
            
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
        /// Gets all the languages supported by the SMS codec
        /// </summary>
		public override Language[] AvailableLanguages
		{
			get {
                List<Language> languages = new List<Language>();

                languages.Add(new Language() { ISO = "sms", EnglishName = "SMS language", LocalName = "Lenguaje SMS"});

                // Codes that CultureInfo rejects are skipped by the empty catch. The list
                // therefore holds "sms" plus only the codes the platform recognizes, and it is
                // rebuilt on every get.
                foreach (string language in TextCompressor.AvailableLanguages)
                {
                    try
                    {
                        CultureInfo ci = new CultureInfo(language);
                        languages.Add(new Language() { ISO = language, EnglishName = ci.EnglishName, LocalName = ci.DisplayName});
                    }
                    catch
                    {
                    }
                }

                return languages.ToArray();
			}
		}

		public override void CancelAsync()
		{			
		}

        #endregion
	}
}
