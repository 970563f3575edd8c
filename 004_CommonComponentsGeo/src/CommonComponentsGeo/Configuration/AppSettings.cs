/*
 * Abstract settings base that calls LicenseModule.MainModule when constructed and reads its
 * configuration from configuration.xml in the GEO working folder.
 */
namespace CommonComponentsGeo.Configuration
{
    using CommonControls.Configuration;
    using CommonComponentsGeo.Data;
    using Licensing;

    public abstract class AppSettings : CommonAppSettings
    {
        /// <summary>
        /// Base constructors run before derived constructor bodies, so every subclass makes this
        /// call first.
        /// </summary>
        protected AppSettings()
        {
            LicenseModule.MainModule();
        }

        public override string GetConfPath()
        {
            return GetDefaultConfPath();
        }

        public static string GetDefaultConfPath()
        {
            return DataHelper.GetPathInRelationToWorkingFolder("configuration.xml");
        }
    }
}
