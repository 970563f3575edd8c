/*
 * Holds the three values a report table needs: table number, header flag and a ready-made row
 * source. It is meant for callers that build the ITableLine themselves.
 */
using BIMCommonUtils.ReportProcesor.Interfaces;
using System.Runtime.CompilerServices;
using GeoSoilProfile;
using ResultsModule;
using ReportModule;

namespace ReportModule.Report
{
    #region TableElements

    public partial class TableElements : ITableElements
    {
        private bool deleteHeaderValue;
        private int tableNumberValue;
        private ITableLine dataCollectionValue;

        /// <summary>
        /// Unlike the specialised table classes, this constructor does no empty check: DeleteHeader
        /// is exactly the flag passed in, and TableLineClass is stored as given, even if null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableElements(int tableNo, bool deleteHeader, ITableLine TableLineClass)
        {
            VariableHelper();
            // Calls the partial VariableHelper overload with this instance; if no part of the
            // class gives that partial method a body, the call does nothing.
            VariableHelper(this);
            TableNumber = tableNo;
            DeleteHeader = deleteHeader;
            DataCollection = TableLineClass;
        }

        public bool DeleteHeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return deleteHeaderValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                deleteHeaderValue = value;
            }
        }

        public int TableNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return tableNumberValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                tableNumberValue = value;
            }
        }

        public ITableLine DataCollection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dataCollectionValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                dataCollectionValue = value;
            }
        }

        partial void VariableHelper(object instance);

        /// <summary>
        /// Static, parameterless overload; the constructor runs it before any property is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void VariableHelper()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }
    }

    #endregion
}
