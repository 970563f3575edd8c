namespace Licensing
{
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using Graitec.Protection.Managed;

    /// <summary>
    /// The licence check every settings object runs (AppSettings): it checks the program's
    /// feature out through the licence library, as the program's licence wrappers do, and refuses
    /// with a LicenseException when the licence is not granted.
    /// </summary>
    public static class LicenseModule
    {
        /// <summary>
        /// The program's feature, the one the start checks (011 App.CheckLicense).
        /// </summary>
        private const string ProductCode = "PRODUCT_CODE";

        /// <summary>
        /// Checkout duration handed to the library, as 011's wrapper hands it.
        /// </summary>
        private const int CheckOutDuration = 300;

        public static void MainModule()
        {
            // The licence source is the program's four-character version, as at the start.
            string version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString().Substring(0, 4);
            GraitecInfo graitecInfo = new GraitecInfo(ProductCode, version);
            graitecInfo.SetDemoASRPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            if (!graitecInfo.CheckOut(ProductCode, CheckOutDuration, false))
                throw new LicenseException(typeof(LicenseModule), null, "The program is not licensed.");
        }
    }
}
