namespace QuadeLio.Desktop.ServiceRef
{
    /// <summary>The contract of the licence information service that LicenseInfoPortTypeClient calls.</summary>
    [System.ServiceModel.ServiceContract]
    public interface LicenseInfoPortType
    {
        [System.ServiceModel.OperationContract]
        bool getLicenseVersion(out string LicVer, string login, string password, string order);

        [System.ServiceModel.OperationContract]
        bool getFeaturesVersion(out string FeatureVer, string login, string password, string order);
    }
}
