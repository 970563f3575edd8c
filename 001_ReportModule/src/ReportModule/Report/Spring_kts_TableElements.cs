/*
 * Wraps the two spring result collections as a numbered report table whose rows come from
 * Spring_kts_TableLines.
 */
using BIMCommonUtils.ReportProcesor.Interfaces;
using System.Collections.ObjectModel;
using GeoSoilProfile.SoilViewer;

namespace ReportModule.Report
{
    public class Spring_kts_TableElements : ITableElements
    {
        public bool DeleteHeader { get; set; }
        public int TableNumber { get; set; }
        public ITableLine DataCollection { get; set; }

        public Spring_kts_TableElements(int tableNo, bool deleteHeader, ObservableCollection<KResults> KtResults, ObservableCollection<kResults> ktResults)
        {
            TableNumber = tableNo;
            // When both collections are empty, the header is always dropped and the deleteHeader
            // argument is ignored.
            DeleteHeader = KtResults.Count == 0 && ktResults.Count == 0 ? true : deleteHeader;
            DataCollection = new Spring_kts_TableLines(KtResults, ktResults);
        }
    }
}
