using System.Diagnostics;
using System.Globalization;


namespace Chuletas.Translator
{
    /// <summary>
    /// Represents a language supported by a translator
    /// </summary>
    [DebuggerDisplay("Represents a language supported by a translator")]
    public class Language
    {
        private string _local;

        /// <summary>
        /// ISO code
        /// </summary>
        public string ISO { get; set; }

        /// <summary>
        /// English name
        /// </summary>
        public string EnglishName { get; set; }

        /// <summary>
        /// Nombre del idioma en su idioma original (por ejemplo, 'Español' para 'Spanish')
        /// </summary>
        public string LocalName
        {
            get
            {
                // An explicit name wins. Otherwise the culture's DisplayName is built on every
                // read, with EnglishName when CultureInfo rejects the code. An empty ISO is
                // accepted as the invariant culture, so it does not fall back.
                if (!string.IsNullOrEmpty(_local))
                {
                    return _local;
                }
                try
                {
                    return new CultureInfo(ISO).DisplayName;
                }
                catch
                {
                    return EnglishName;
                }
            }
            set
            {
                _local = value;
            }
        }
    }
}
