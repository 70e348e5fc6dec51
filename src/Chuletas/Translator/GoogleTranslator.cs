/*
 * Wraps a web translation service behind the HttpTranslator overrides. Translation requests are
 * sent as a form-style name/value collection to TranslationUrl, and detection requests embed the
 * text in the query of DetectionUrl. Both responses are UTF-8 JSON envelopes carrying
 * responseStatus, responseDetails and responseData, which are copied onto the Translation or
 * Detection object. Any language code the service reports is mapped back to an entry of
 * AvailableLanguages by a case-insensitive match on ISO.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Google.Translator;

namespace Chuletas.Translator
{
    public class GoogleTranslator : HttpTranslator
    {
        /// <summary>
        /// The {0} placeholder receives the escaped text in getDetectionUrl; detection puts
        /// everything in this query string, unlike translation, which sends its parameters
        /// separately.
        /// </summary>
        private const string DetectionUrl = "http://ajax.googleapis.com/ajax/services/language/detect?q={0}&v=1.0";

        /// <summary>
        /// Only sets the display name and the translation endpoint; everything else comes from the
        /// base constructor.
        /// </summary>
        public GoogleTranslator()
            : base()
        {
            Name = "Google Translator";
            TranslationUrl = "http://ajax.googleapis.com/ajax/services/language/translate";
        }

        /// <summary>
        /// Builds the request parameters as a NameValueCollection returned as object, so the
        /// override signature stays generic across translators.
        /// </summary>
        protected override object getTranslationData(Translation translation)
        {
            var data = new NameValueCollection();
            data.Add("q", translation.Text);
            // A null From leaves the left side empty, so From English to Spanish gives "en|es"
            // while an unset source gives "|es"; To is dereferenced without a check and must be
            // set.
            data.Add("langpair", string.Format("{0}|{1}", (translation.From == null) ? string.Empty : translation.From.ISO, translation.To.ISO));
            // Sends the lower-cased name of the ContentType value as the format parameter.
            data.Add("format", translation.ContentType.ToString().ToLower());
            data.Add("v", "1.0");
            return data;
        }

        protected override void processTranslation(Translation translation, byte[] response)
        {
            var json = System.Text.Encoding.UTF8.GetString(response);
            // The cast assumes the top-level JSON value is an object, which JsonDecode returns as
            // a Hashtable.
            var ht = (Hashtable)JSON.JsonDecode(json);
            translation.ErrorString = ht["responseDetails"] as string;
            // Decoded JSON numbers arrive boxed as double, so they are unboxed as double before
            // truncating to int; a status of 200.0 gives 200 and Error is false, and any other
            // value sets Error.
            translation.Error = (int)((double)ht["responseStatus"]) != 200;
            var data = (Hashtable)ht["responseData"];

            // When responseData is null, TranslatedText and DetectedLanguage are left as they
            // were, and only the error fields from the envelope are updated.
            if (data != null)
            {
                translation.TranslatedText = data["translatedText"] as string;
                var iso = data["detectedSourceLanguage"] as string;

                // DetectedLanguage is assigned only when the service reports a non-empty code that
                // matches an entry; an unknown code leaves it unchanged.
                if (!string.IsNullOrEmpty(iso))
                {
                    foreach (var lang in AvailableLanguages)
                    {
                        // The ignore-case comparison lets a reply such as "zh-cn" match the
                        // "zh-CN" entry.
                        if (string.Compare(lang.ISO, iso, true) == 0)
                        {
                            translation.DetectedLanguage = lang;
                            break;
                        }
                    }
                }
            }
        }

        protected override string getDetectionUrl(Detection detection)
        {
            // The escaped text fills the q parameter of DetectionUrl.
            return string.Format(DetectionUrl, Uri.EscapeDataString(detection.Text ?? string.Empty));
        }

        /// <summary>
        /// Reads the same status envelope as processTranslation, then copies reliability,
        /// confidence and language from responseData.
        /// </summary>
        protected override void processDetection(Detection detection, byte[] response)
        {
            var json = System.Text.Encoding.UTF8.GetString(response);
            var ht = (Hashtable)JSON.JsonDecode(json);
            detection.ErrorString = ht["responseDetails"] as string;
            detection.Error = (int)((double)ht["responseStatus"]) != 200;
            var data = (Hashtable)ht["responseData"];

            if (data != null)
            {
                // These direct unboxing casts expect isReliable as a JSON boolean and confidence
                // as a JSON number.
                detection.Reliable = (bool)data["isReliable"];
                detection.Confidence = (double)data["confidence"];
                var iso = data["language"] as string;

                // No emptiness check is done here; if language is absent, iso is null and
                // string.Compare returns non-zero for every entry, so DetectedLanguage stays
                // unset.
                foreach (var lang in AvailableLanguages)
                {
                    if (string.Compare(lang.ISO, iso, true) == 0)
                    {
                        detection.DetectedLanguage = lang;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the collection of available languages
        /// </summary>
        public override Language[] AvailableLanguages
        {
            get
            {
                // A new array is built on every get, so each lookup loop above allocates the full
                // list; the ISO values are the codes matched against service replies.
                return new Language[]
                    {
                        new Language { ISO = "en", EnglishName = "English" },
                        new Language { ISO = "es", EnglishName = "Spanish" },
						new Language { ISO = "ca", EnglishName = "Catalan" },
						new Language { ISO = "gl", EnglishName = "Galician" },
						new Language { ISO = "eu", EnglishName = "Euskera" },
						
						new Language { ISO = "de", EnglishName = "German" },
						
						
                        new Language { ISO = "af", EnglishName = "Afrikaans" },
                        new Language { ISO = "sq", EnglishName = "Albanian" },
                        new Language { ISO = "ar", EnglishName = "Arabic" },
                        new Language { ISO = "be", EnglishName = "Belarusian" },
                        new Language { ISO = "bg", EnglishName = "Bulgarian" },
                        new Language { ISO = "zh-CN", EnglishName = "Chinese (Simplified)" },
                        new Language { ISO = "zh-TW", EnglishName = "Chinese (Traditional)" },
                        new Language { ISO = "hr", EnglishName = "Croatian" },
                        new Language { ISO = "cs", EnglishName = "Czech" },
                        new Language { ISO = "da", EnglishName = "Danish" },
                        new Language { ISO = "nl", EnglishName = "Dutch" },
                        new Language { ISO = "et", EnglishName = "Estonian" },
                        new Language { ISO = "tl", EnglishName = "Filipino" },
                        new Language { ISO = "fi", EnglishName = "Finnish" },
                        new Language { ISO = "fr", EnglishName = "French" },
                        new Language { ISO = "el", EnglishName = "Greek" },
                        new Language { ISO = "iw", EnglishName = "Hebrew" },
                        new Language { ISO = "hi", EnglishName = "Hindi" },
                        new Language { ISO = "hu", EnglishName = "Hungarian" },
                        new Language { ISO = "is", EnglishName = "Icelandic" },
                        new Language { ISO = "id", EnglishName = "Indonesian" },
                        new Language { ISO = "ga", EnglishName = "Irish" },
                        new Language { ISO = "it", EnglishName = "Italian" },
                        new Language { ISO = "ja", EnglishName = "Japanese" },
                        new Language { ISO = "ko", EnglishName = "Korean" },
                        new Language { ISO = "lv", EnglishName = "Latvian" },
                        new Language { ISO = "lt", EnglishName = "Lithuanian" },
                        new Language { ISO = "mk", EnglishName = "Macedonian" },
                        new Language { ISO = "ms", EnglishName = "Malay" },
                        new Language { ISO = "mt", EnglishName = "Maltese" },
                        new Language { ISO = "no", EnglishName = "Norwegian" },
                        new Language { ISO = "fa", EnglishName = "Persian" },
                        new Language { ISO = "pl", EnglishName = "Polish" },
                        new Language { ISO = "pt", EnglishName = "Portuguese" },
                        new Language { ISO = "ro", EnglishName = "Romanian" },
                        new Language { ISO = "ru", EnglishName = "Russian" },
                        new Language { ISO = "sr", EnglishName = "Serbian" },
                        new Language { ISO = "sk", EnglishName = "Slovak" },
                        new Language { ISO = "sl", EnglishName = "Slovenian" },
                        new Language { ISO = "sw", EnglishName = "Swahili" },
                        new Language { ISO = "sv", EnglishName = "Swedish" },
                        new Language { ISO = "th", EnglishName = "Thai" },
                        new Language { ISO = "tr", EnglishName = "Turkish" },
                        new Language { ISO = "uk", EnglishName = "Ukrainian" },
                        new Language { ISO = "vi", EnglishName = "Vietnamese" },
                        new Language { ISO = "cy", EnglishName = "Welsh" },
                        new Language { ISO = "ht", EnglishName = "Haitian Creole" },
                        new Language { ISO = "yi", EnglishName = "Yiddish" }
                    };
            }
        }
    }
}
