namespace CommunicationComponents.CommonLicensing.CommonLicensing2
{
    public static class CommonLicensing2
    {
        /// <summary>
        /// Search pattern of the licence (.slk) files in a licence folder.
        /// </summary>
        public const string LicenseExtension = "*.slk";
    }
}
