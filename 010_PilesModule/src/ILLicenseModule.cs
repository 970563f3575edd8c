using System.ComponentModel;
using System.IO;
using System.Reflection;
using Graitec.Protection.Managed;

internal partial class ILLicenseModule
{
    public ILLicenseModule()
    {
        // The license check runs every time this class is constructed.
        CheckLicense(this);
    }

    /// <summary>
    /// Checks the program's feature out through the licence library, as the start and the settings
    /// do, and refuses with a LicenseException when the licence is not granted.
    /// </summary>
    internal static void CheckLicense(object instance)
    {
        string version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString().Substring(0, 4);
        GraitecInfo graitecInfo = new GraitecInfo("PRODUCT_CODE", version);
        graitecInfo.SetDemoASRPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

        if (!graitecInfo.CheckOut("PRODUCT_CODE", 300, false))
            throw new LicenseException(instance.GetType(), instance, "The program is not licensed.");
    }
}
