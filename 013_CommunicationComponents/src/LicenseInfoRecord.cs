/*
 * Holds the licence data that event handlers fill in: host, order and server identifiers, an
 * optional table of host IDs, free text and a Handled flag. Every property reads or writes its
 * backing field directly, with no checks, so nulls pass through unchanged.
 */
using System.Runtime.CompilerServices;

namespace CommunicationComponents
{
    public partial class LicenseInfoRecord
    {
        private string hostId;
        private string[] hostIdTable;
        private string orderId;
        private string serverHostId;
        private string textInfo;
        /// <summary>
        /// Starts false and changes only through the Handled property; nothing in this class sets
        /// it.
        /// </summary>
        private bool handled;

        // Protector instance hook: it does nothing.
        partial void InitializeRecord(object record);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseInfoRecord()
        {
            // The hook is called before any field assignment, so an implementation would see every
            // field at its default.
            InitializeRecord(this);
        }

        /// <summary>
        /// Fills only three identifiers; HostIdTable, TextInfo and Handled keep null, null and
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseInfoRecord(string hostid, string orderid, string serverid)
        {
            InitializeRecord(this);
            hostId = hostid;
            orderId = orderid;
            serverHostId = serverid;
        }

        /// <summary>
        /// Neither constructor sets this, so it stays null until a caller assigns it.
        /// </summary>
        public string TextInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return textInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                textInfo = value;
            }
        }

        public string HostId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hostId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hostId = value;
            }
        }

        /// <summary>
        /// The array reference is stored and returned as is, so changing its elements changes the
        /// record's contents.
        /// </summary>
        public string[] HostIdTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hostIdTable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hostIdTable = value;
            }
        }

        public string ServerHostId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return serverHostId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                serverHostId = value;
            }
        }

        public string OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return orderId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                orderId = value;
            }
        }

        public bool Handled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return handled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                handled = value;
            }
        }
    }
}
