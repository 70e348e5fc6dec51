using System.Diagnostics;

namespace Chuletas.Translator
{
    /// <summary>
    /// Common elements for the translator and detector classes
    /// </summary>
    [DebuggerDisplay("Common elements for the translator and detector classes")]
    public abstract class TranslatorCommon
    {
        private bool _error;

        public string Text{get;set;}

        /// <summary>
        /// Possible error message
        /// </summary>
        public string ErrorString{	get; set;	}

        /// <summary>
        /// Error detection property
        /// </summary>
        public virtual bool Error
        {
            // True when set explicitly or when any error message is present; setting it to false
            // does not clear ErrorString.
            get{ return _error || !string.IsNullOrEmpty(ErrorString); }
            set {_error = value; }
        }
    }
}
