using System.Collections.Generic;

namespace MultiLang
{
    /// <summary>
    /// The interface languages. The chosen one is kept in Settings.ProgramLanguage and applies from
    /// the next start; Spanish is the only one that ships, so it is the one loaded.
    /// </summary>
    internal class LanguageManager : NameValueCollection<string, LanguageManager>
    {
        private const string DefaultLanguage = "es";
        private static string _current = DefaultLanguage;

        /// <summary>
        /// The interface is in a language other than Spanish.
        /// </summary>
        public static bool InternationalMode
        {
            get { return _current != DefaultLanguage; }
        }

        protected override LanguageManager[] GetItems()
        {
            return new[] { new LanguageManager { Name = "Español", Value = DefaultLanguage } };
        }

        public static void SetDefaultLanguage(string code)
        {
            Chuletas.Properties.Settings.Default.ProgramLanguage = code;
        }

        public static void LoadDefault()
        {
            var language = GetByValue(Chuletas.Properties.Settings.Default.ProgramLanguage);
            _current = language != null ? language.Value : DefaultLanguage;
        }
    }
}
