using CommonControls.Configuration;

namespace CommunicationComponents.Configuration.CommonLicenseSettings
{
    /// <summary>
    /// Settings of the licence-mode dialog: the protection mode and licence-server address it
    /// saves, the licence portal pages it opens and where delivered licence files are written.
    /// </summary>
    public interface ICommonLicenseSettings : ICommonAppSettings
    {
        ProtectionMode ProtMode { get; set; }
        string ServerAddress { get; set; }
        string RegisterTrialAddress { get; }
        string ActivateTrialAddress { get; }
        string ActivateNodelockedAddress { get; }
        string TrialLicenseOrderNumber { get; }
        string LicenseFolder { get; }
        string TrialLicenseFolder { get; }
        string LicenseFilename { get; }
        string TrialLicenseFilename { get; }
    }
}
