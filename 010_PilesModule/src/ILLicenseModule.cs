internal partial class ILLicenseModule
{
    public ILLicenseModule()
    {
        // The license check runs every time this class is constructed.
        CheckLicense(this);
    }
}
