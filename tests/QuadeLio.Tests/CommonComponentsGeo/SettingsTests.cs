using System.ComponentModel;
using CommonComponentsGeo.Configuration;
using Xunit;

namespace QuadeLio.Tests.CommonComponentsGeo
{
    public class SettingsTests
    {
        [Fact]
        public void InstanceRunsTheLicenseCheckWhichRefusesWithoutALicense()
        {
            LicenseException refusal = Assert.Throws<LicenseException>(() => Settings.Instance());
            Assert.Equal(typeof(global::Licensing.LicenseModule), refusal.LicensedType);

            // Refused, no settings object was kept: the next call checks again.
            Assert.Throws<LicenseException>(() => Settings.Instance());
        }
    }
}
