/*
 * Calls LicenseModule.MainModule each time an instance is constructed.
 */
using Licensing;

internal class ILLicenseModule
{
    public ILLicenseModule()
    {
        LicenseModule.MainModule();
    }
}
