/*
 * Builds HTTP GET requests for the Microsoft Translator V2 HTTP service and parses its XML
 * replies, plugging into the request flow of HttpTranslator. HttpTranslator.Translate calls
 * getTranslationData, sees a string, appends it to TranslationUrl and then hands the response
 * bytes to processTranslation. Detection goes through getDetectionUrl and processDetection in the
 * same way. The detected code is matched against the fixed language list in AvailableLanguages.
 */
using System;
using System.IO;
using System.Xml;

namespace Chuletas.Translator
{
    /// <summary>
    /// Implements all the things for translating text using Bing translator
    /// </summary>
	public class Bing : HttpTranslator
	{
		/// <summary>
		/// Format slots: {0} is the escaped text and {1} is the application id.
		/// </summary>
		private const string DetectionUrl = "http://api.microsofttranslator.com/V2/Http.svc/Detect?text={0}&appId={1}";
		private const string ApplicationID = "YOUR_BING_APP_ID";
		
		public Bing()
		{
			this.Name = "Bing";
			// Base address only; getTranslationData supplies the query string that HttpTranslator
			// appends to it.
			TranslationUrl = "http://api.microsofttranslator.com/V2/Http.svc/Translate";
		}
		
		#region Overrided methods
		protected override object getTranslationData(Translation translation)
		{
			// Returning a string makes HttpTranslator send a GET to TranslationUrl plus this
			// query. Example: From null, To "es" and plain text "a b" give
			// ...&from=&to=es&contentType=text/plain&text=a%20b. Any ContentType other than Text
			// is sent as text/html.
			return string.Format("?appId={0}&from={1}&to={2}&contentType={3}&text={4}",
				ApplicationID,
				translation.From == null ? string.Empty : translation.From.ISO, 
				translation.To.ISO,
				translation.ContentType == ContentType.Text ? "text/plain" : "text/html",
				Uri.EscapeDataString(translation.Text ?? string.Empty));
		}

		protected override void processTranslation(Translation translation, byte[] response)
		{
			XmlDocument xmlResult = new XmlDocument();
			// With no resolver, Load does not fetch external DTDs or entities referenced by the
			// response.
			xmlResult.XmlResolver = null;
			xmlResult.Load(new MemoryStream(response));
			
			// InnerText concatenates every text node of the reply into one string.
			translation.TranslatedText = xmlResult.InnerText;
		}

		protected override string getDetectionUrl(Detection detection)
		{
			// Null text is sent as an empty text parameter.
			return string.Format(DetectionUrl, Uri.EscapeDataString(detection.Text ?? string.Empty), ApplicationID);
		}

		protected override void processDetection(Detection detection, byte[] response)
		{
			XmlDocument xmlResult = new XmlDocument();
			xmlResult.XmlResolver = null;
			xmlResult.Load(new MemoryStream(response));
			// Matches the returned code against the known list, ignoring case. With no match,
			// DetectedLanguage keeps its previous value, which is null for a Detection created by
			// HttpTranslator.DetectLanguage.
			foreach (Language language in AvailableLanguages)
			{
				if (string.Compare(language.ISO, xmlResult.InnerText, true) == 0)
				{
					detection.DetectedLanguage = language;
					break;
				}
			}
		}
		
		public override Language[] AvailableLanguages
		{
			get { 
				// A new array is built on every get, including each call from processDetection.
				return new Language[]{
					new Language { ISO = "ar", EnglishName = "Arabic"},
					new Language { ISO = "bg", EnglishName = "Bulgarian"},
					new Language { ISO = "ca", EnglishName = "Catalan"},
					new Language { ISO = "zh-CHS", EnglishName = "Chinese (Simplified)"},
					new Language { ISO = "zh-CHT", EnglishName = "Chinese (Traditional)"},
					new Language { ISO = "cs", EnglishName = "Czech"},
					new Language { ISO = "da", EnglishName = "Danish"},
					new Language { ISO = "nl", EnglishName = "Dutch"},
					new Language { ISO = "en", EnglishName = "English"},
					new Language { ISO = "et", EnglishName = "Estonian"},
					new Language { ISO = "fi", EnglishName = "Finnish"},
					new Language { ISO = "fr", EnglishName = "French"},
					new Language { ISO = "de", EnglishName = "German"},
					new Language { ISO = "el", EnglishName = "Greek"},
					new Language { ISO = "ht", EnglishName = "Haitian Creole"},
					new Language { ISO = "he", EnglishName = "Hebrew"},
					new Language { ISO = "hi", EnglishName = "Hindi"},
					new Language { ISO = "hu", EnglishName = "Hungarian"},
					new Language { ISO = "id", EnglishName = "Indonesian"},
					new Language { ISO = "it", EnglishName = "Italian"},
					new Language { ISO = "ja", EnglishName = "Japanese"},
					new Language { ISO = "ko", EnglishName = "Korean"},
					new Language { ISO = "lv", EnglishName = "Latvian"},
					new Language { ISO = "lt", EnglishName = "Lithuanian"},
					new Language { ISO = "no", EnglishName = "Norwegian"},
					new Language { ISO = "pl", EnglishName = "Polish"},
					new Language { ISO = "pt", EnglishName = "Portuguese"},
					new Language { ISO = "ro", EnglishName = "Romanian"},
					new Language { ISO = "ru", EnglishName = "Russian"},
					new Language { ISO = "sk", EnglishName = "Slovak"},
					new Language { ISO = "sl", EnglishName = "Slovenian"},
					new Language { ISO = "es", EnglishName = "Spanish"},
					new Language { ISO = "sv", EnglishName = "Swedish"},
					new Language { ISO = "th", EnglishName = "Thai"},
					new Language { ISO = "tr", EnglishName = "Turkish"},
					new Language { ISO = "uk", EnglishName = "Ukrainian"},
					new Language { ISO = "vi", EnglishName = "Vietnamese"}					
				};
			}
		}
		#endregion
	}
}
