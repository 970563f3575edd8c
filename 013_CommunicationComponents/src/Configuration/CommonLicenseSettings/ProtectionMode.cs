namespace CommunicationComponents.Configuration.CommonLicenseSettings
{
    /// <summary>
    /// Licence mode chosen in the licence-mode dialog (stored by name in the configuration file).
    /// </summary>
    public enum ProtectionMode
    {
        TrialMode,
        StandAloneMode,
        NetworkMode,
        DongleMode
    }
}
