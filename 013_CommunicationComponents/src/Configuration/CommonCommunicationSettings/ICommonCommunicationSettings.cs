namespace CommunicationComponents.Configuration.CommonCommunicationSettings
{
    /// <summary>
    /// Addresses of the contact form and the updates page, and the offline contact page shown
    /// when the contact server cannot be reached.
    /// </summary>
    public interface ICommonCommunicationSettings
    {
        string ContactAddress { get; }
        string OfflineContactFile { get; }
        string UpdatesAddress { get; }
    }
}
