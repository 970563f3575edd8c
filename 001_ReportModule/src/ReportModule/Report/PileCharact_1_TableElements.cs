/*
 * Wraps a pile characteristics table for the report. The constructor records the table number,
 * decides whether the header is dropped and passes the pile list to PileCharact_1_TableLines,
 * which produces the rows. The properties only store those three values.
 */
using BIMCommonUtils.ReportProcesor.Interfaces;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using GeoSoilProfile;
using ResultsModule;
using ReportModule;

namespace ReportModule.Report
{
    public class PileCharact_1_TableElements : ITableElements
    {
        private bool deleteHeaderValue;
        private int tableNumberValue;
        private ITableLine dataCollectionValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PileCharact_1_TableElements(int tableNo, bool deleteHeader, ObservableCollection<PileDataModel> pileParameters)
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            TableNumber = tableNo;
            // An empty pile list always drops the header, whatever the caller passed; with at
            // least one pile the caller's flag is kept.
            DeleteHeader = pileParameters.Count > 0 ? deleteHeader : true;

            // Rows are created once here from the list as it stands; pileParameters must not be
            // null, since its Count is read above.
            DataCollection = new PileCharact_1_TableLines(pileParameters);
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
    }
}
