using System.Runtime.InteropServices;
using Xunit;

namespace QuadeLio.Tests.GeoSoilDatabase
{
    /// <summary>
    /// A test that opens the soil database. No served package carries the native SQLite library
    /// for linux-arm64, so there such a test is skipped.
    /// </summary>
    public sealed class DatabaseFactAttribute : FactAttribute
    {
        public DatabaseFactAttribute()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) && RuntimeInformation.ProcessArchitecture == Architecture.Arm64)
            {
                Skip = "No native SQLite library is served for linux-arm64.";
            }
        }
    }

    /// <summary>Tests that use the soil database file run one after another.</summary>
    [CollectionDefinition("Soil database")]
    public sealed class SoilDatabaseCollection
    {
    }
}
