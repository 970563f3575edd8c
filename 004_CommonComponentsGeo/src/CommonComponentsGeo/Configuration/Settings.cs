namespace CommonComponentsGeo.Configuration
{
    using System.ComponentModel;
    using System.Reflection;
    using CommonControls.Configuration;
    using CommunicationComponents.Configuration.CommonCommunicationSettings;
    using CommunicationComponents.Configuration.CommonLicenseSettings;

    /// <summary>
    /// The program's settings, stored in configuration.xml in the working folder; one object per
    /// process. Creating it runs the licence check (AppSettings), so Instance() throws and creates
    /// nothing while the licence is refused. The server addresses are settings; they point at this
    /// machine until the configuration file names the servers.
    /// </summary>
    public class Settings : AppSettings, ICommonAppSettings, ICommonLicenseSettings, ICommonCommunicationSettings
    {
        private static Settings instance;

        private string versionInfo = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();

        private Settings()
        {
        }

        public static Settings Instance()
        {
            if (instance == null)
                instance = new Settings();
            return instance;
        }

        /// <summary>
        /// The program's version (the base class has none).
        /// </summary>
        [SkipThis]
        public new string VersionInfo
        {
            get { return versionInfo; }
            set { versionInfo = value; }
        }

        [DefaultValue(ProtectionMode.TrialMode)]
        public ProtectionMode ProtMode { get; set; }

        [DefaultValue("localhost")]
        public string ServerAddress { get; set; }

        [DefaultValue("http://localhost/license/registertrial")]
        public string RegisterTrialAddress { get; set; }

        [DefaultValue("http://localhost/license/activatetrial")]
        public string ActivateTrialAddress { get; set; }

        [DefaultValue("http://localhost/license/activatenodelocked")]
        public string ActivateNodelockedAddress { get; set; }

        [DefaultValue("")]
        public string TrialLicenseOrderNumber { get; set; }

        [DefaultValue("License")]
        public string LicenseFolder { get; set; }

        [DefaultValue("Trial")]
        public string TrialLicenseFolder { get; set; }

        [DefaultValue("license.slk")]
        public string LicenseFilename { get; set; }

        [DefaultValue("trial.slk")]
        public string TrialLicenseFilename { get; set; }

        /// <summary>
        /// {0} = the parsed version, {1} = the UI culture.
        /// </summary>
        [DefaultValue("http://localhost/contact?version={0}&language={1}")]
        public string ContactAddress { get; set; }

        [DefaultValue("contact.html")]
        public string OfflineContactFile { get; set; }

        /// <summary>
        /// {0} = the parsed version, {1} = the UI culture.
        /// </summary>
        [DefaultValue("http://localhost/updates?version={0}&language={1}")]
        public string UpdatesAddress { get; set; }
    }
}
