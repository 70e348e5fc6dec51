using System.Diagnostics;

namespace Chuletas.Translator
{
    /// <summary>
    /// Represents a language detection object
    /// </summary>
    [DebuggerDisplay("Represents a language detection object")]
    public class Detection : TranslatorCommon
    {
        /// <summary>
        /// Detected language
        /// </summary>
        public Language DetectedLanguage { get; set; }

        /// <summary>
        /// Confidence with that the language has been detected (0-1)
        /// </summary>
        public double Confidence { get; set; }

        /// <summary>
        /// Reliable detection
        /// </summary>
        public bool Reliable { get; set; }
    }
}
