/*
 * Flags enum naming the possible results of an update check.
 */
using System.Runtime.CompilerServices;
namespace CommunicationComponents
{
    [System.Flags]
    public enum UpdateStatus
    {
        /// <summary>
        /// Zero means no flag is set, so HasFlag(UNKNOWN) is always true.
        /// </summary>
        UNKNOWN = 0,
        NO_UPDATES = 1,
        UPDATES_AVAILABLE = 2
    }
}
