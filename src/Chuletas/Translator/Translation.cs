using System.Diagnostics;

namespace Chuletas.Translator
{
    /// <summary>
    /// Represents a translation object
    /// </summary>
    [DebuggerDisplay("Represents a translation object")]
    public class Translation : TranslatorCommon
    {
        /// <summary>
        /// Source language
        /// </summary>
        public Language From { get; set; }

        /// <summary>
        /// Target language
        /// </summary>
        public Language To { get; set; }

        /// <summary>
        /// Content type (plain text or HTML)
        /// </summary>
        public ContentType ContentType { get; set; }

        /// <summary>
        /// Translated text
        /// </summary>
        public string TranslatedText { get; set; }

        /// <summary>
        /// Language detected automatically
        /// </summary>
        public Language DetectedLanguage { get; set; }
    }
}
