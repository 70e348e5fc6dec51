/*
 * Holds the program's user-scoped settings on top of ApplicationSettingsBase. Each property reads
 * and writes through the base class's string indexer under a key equal to its own name, and casts
 * the stored object back to the property's type. Starting values come from the DefaultSettingValue
 * attributes, which the settings system converts from text into the property type. Every caller
 * reaches the settings through the one shared Default instance.
 */
namespace Chuletas.Properties
{
    /// <summary>
    /// The user's settings, kept between runs by the configuration system. Written by hand in the
    /// form the settings designer gives.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, when the type is first used, and wrapped by Synchronized so that reads and
        /// writes through the indexer are thread-safe. Callers should use Default rather than
        /// creating their own Settings object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The default text is parsed into a DateTime, so a fresh profile reports 1 January 2000 at
        /// midnight.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01 00:00:00")]
        public System.DateTime LastExecution
        {
            // The key must match the property name exactly. A mismatch makes the indexer fail to
            // find the setting, and a stored value of another type makes the cast throw.
            get { return ((System.DateTime)(this["LastExecution"])); }
            set { this["LastExecution"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ConfigReset
        {
            get { return ((bool)(this["ConfigReset"])); }
            set { this["ConfigReset"] = value; }
        }

        /// <summary>
        /// There is no default attribute here, so this collection is null until something assigns
        /// it. Callers must check for null before adding items.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public System.Collections.Specialized.StringCollection CustomSizes
        {
            get { return ((System.Collections.Specialized.StringCollection)(this["CustomSizes"])); }
            set { this["CustomSizes"] = value; }
        }

        /// <summary>
        /// A fresh profile reads 0, since the text "0" is converted to int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DefaultCourse
        {
            get { return ((int)(this["DefaultCourse"])); }
            set { this["DefaultCourse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultLanguage
        {
            get { return ((string)(this["DefaultLanguage"])); }
            set { this["DefaultLanguage"] = value; }
        }

        /// <summary>
        /// Starts true; the text "True" is converted to a bool.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UploadDocuments
        {
            get { return ((bool)(this["UploadDocuments"])); }
            set { this["UploadDocuments"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseDocumentAnalyzer
        {
            get { return ((bool)(this["UseDocumentAnalyzer"])); }
            set { this["UseDocumentAnalyzer"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WebUser
        {
            get { return ((string)(this["WebUser"])); }
            set { this["WebUser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WebPassword
        {
            get { return ((string)(this["WebPassword"])); }
            set { this["WebPassword"] = value; }
        }

        /// <summary>
        /// Starts false, so a fresh profile reads it as not yet done.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintWarningShowed
        {
            get { return ((bool)(this["PrintWarningShowed"])); }
            set { this["PrintWarningShowed"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProgramLanguage
        {
            get { return ((string)(this["ProgramLanguage"])); }
            set { this["ProgramLanguage"] = value; }
        }

        /// <summary>
        /// Starts at 0, like DefaultCourse.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LastLayout
        {
            get { return ((int)(this["LastLayout"])); }
            set { this["LastLayout"] = value; }
        }

        /// <summary>
        /// Like CustomSizes, this has no default, so it reads as null on a fresh profile until it
        /// is first set.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public System.Collections.Specialized.StringCollection RecentDocuments
        {
            get { return ((System.Collections.Specialized.StringCollection)(this["RecentDocuments"])); }
            set { this["RecentDocuments"] = value; }
        }

        /// <summary>
        /// The default text is converted to the PaletteModeManager enum by member name. If a name
        /// is not a member of that enum, the value cannot be loaded.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Office2007Blue")]
        public global::ComponentFactory.Krypton.Toolkit.PaletteModeManager UserTheme
        {
            get { return ((global::ComponentFactory.Krypton.Toolkit.PaletteModeManager)(this["UserTheme"])); }
            set { this["UserTheme"] = value; }
        }
    }
}
