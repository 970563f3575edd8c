/*
 * Gathers licence details on demand: GetLicenseInfo creates an empty record, lets every handler
 * subscribed to the static event fill it in, then returns it.
 */
using System.Runtime.CompilerServices;

namespace CommunicationComponents
{
    public delegate void LicenceInfoDelegate(LicenseInfoRecord record);

    public partial class LicenseInfo
    {
        public static event LicenceInfoDelegate LicenseInfoEvent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicenseInfoRecord GetLicenseInfo()
        {
            // With no subscribers this returns null rather than an empty record, so callers must
            // check for null.
            if (LicenseInfoEvent == null)
            {
                return null;
            }
            LicenseInfoRecord licenseInfoRecord = new LicenseInfoRecord();
            // Handlers run in subscription order on the same instance, so each sees what earlier
            // ones wrote.
            LicenseInfoEvent(licenseInfoRecord);
            return licenseInfoRecord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseInfo()
        {
        }
    }
}
