namespace DevDiaryControls.Properties
{
    /// <summary>
    /// The program's user settings (persisted per user by ApplicationSettingsBase), and the
    /// services' base addresses (application-scoped: read from the program's .config only).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// One shared instance for the program, wrapped by Synchronized so that calls from several
        /// threads are serialized.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        // Mono's provider writes a setting that was not set as an empty value, which then reads
        // back as "" (a string's default is lost): every value is saved as set.
        protected override void OnSettingsSaving(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            // Reading each value loads it, and writing it back marks it changed, so the provider
            // writes every setting, defaults included.
            foreach (global::System.Configuration.SettingsPropertyValue value in PropertyValues)
                value.PropertyValue = value.PropertyValue;
            // Marking comes first: the base raises SettingsSaving, and the save goes ahead only if
            // no handler cancels it.
            base.OnSettingsSaving(sender, e);
        }

        /// <summary>
        /// User-scoped: read and written per user. The default applies until a value has been
        /// saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DocFolder
        {
            // The indexer returns object, and each getter casts it to the declared type, so the
            // attribute's default text must parse to that type.
            get => (string)this["DocFolder"];
            set => this["DocFolder"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string User
        {
            get => (string)this["User"];
            set => this["User"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserName
        {
            get => (string)this["UserName"];
            set => this["UserName"] = value;
        }

        /// <summary>
        /// Boolean defaults are given as text and parsed, so "False" becomes false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableOpenAI
        {
            get => (bool)this["EnableOpenAI"];
            set => this["EnableOpenAI"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableGeminiAI
        {
            get => (bool)this["EnableGeminiAI"];
            set => this["EnableGeminiAI"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoAddToLLM
        {
            get => (bool)this["AutoAddToLLM"];
            set => this["AutoAddToLLM"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableGDFileSync
        {
            // Each Enable… flag and each of the other boolean settings defaults to false, so a new
            // user starts with all of them off.
            get => (bool)this["EnableGDFileSync"];
            set => this["EnableGDFileSync"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableGDCalendarEvent
        {
            get => (bool)this["EnableGDCalendarEvent"];
            set => this["EnableGDCalendarEvent"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableGDRecentFiles
        {
            get => (bool)this["EnableGDRecentFiles"];
            set => this["EnableGDRecentFiles"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CalendarAuthDifferent
        {
            get => (bool)this["CalendarAuthDifferent"];
            set => this["CalendarAuthDifferent"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RecentFilesAuthDifferent
        {
            get => (bool)this["RecentFilesAuthDifferent"];
            set => this["RecentFilesAuthDifferent"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int CalendarReminderBefore
        {
            // The settings view limits this to 1 through 120 minutes, and the default of 2 lies
            // inside that range.
            get => (int)this["CalendarReminderBefore"];
            set => this["CalendarReminderBefore"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TaskReminder
        {
            get => (bool)this["TaskReminder"];
            set => this["TaskReminder"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowBlinker
        {
            get => (bool)this["ShowBlinker"];
            set => this["ShowBlinker"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int BlinkerLocX
        {
            // X and Y are separate settings, so a position is saved whole only when both are
            // assigned before Save.
            get => (int)this["BlinkerLocX"];
            set => this["BlinkerLocX"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int BlinkerLocY
        {
            get => (int)this["BlinkerLocY"];
            set => this["BlinkerLocY"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DbVersion
        {
            get => (int)this["DbVersion"];
            set => this["DbVersion"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long LastDocumentDownloadedTime
        {
            // The Last…Time values and LastGdriveFile are longs and start at 0 for a user with no
            // saved value.
            get => (long)this["LastDocumentDownloadedTime"];
            set => this["LastDocumentDownloadedTime"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long LastProjectUpdatedTime
        {
            get => (long)this["LastProjectUpdatedTime"];
            set => this["LastProjectUpdatedTime"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long LastTaskUpdatedTime
        {
            get => (long)this["LastTaskUpdatedTime"];
            set => this["LastTaskUpdatedTime"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long LastSecretUpdatedTime
        {
            get => (long)this["LastSecretUpdatedTime"];
            set => this["LastSecretUpdatedTime"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public long LastGdriveFile
        {
            get => (long)this["LastGdriveFile"];
            set => this["LastGdriveFile"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OpenAIKey
        {
            // Saved per user along with the other settings. The key fields on the settings view
            // mask their text.
            get => (string)this["OpenAIKey"];
            set => this["OpenAIKey"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("gpt-4o-mini")]
        public string OpenAIKeyModel
        {
            // Holds the model name as plain text. The default applies until another value is
            // saved.
            get => (string)this["OpenAIKeyModel"];
            set => this["OpenAIKeyModel"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GeminiAIKey
        {
            get => (string)this["GeminiAIKey"];
            set => this["GeminiAIKey"] = value;
        }

        /// <summary>
        /// Application-scoped: getter only, and Save never writes it, so changing it means editing
        /// the program's .config.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.openai.com/")]
        public string OpenAIBaseUrl
        {
            get => (string)this["OpenAIBaseUrl"];
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://generativelanguage.googleapis.com/")]
        public string GeminiBaseUrl
        {
            get => (string)this["GeminiBaseUrl"];
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GoogleApiBaseUrl
        {
            get => (string)this["GoogleApiBaseUrl"];
        }
    }
}
