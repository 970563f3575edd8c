/*
 * Packages one numbered report table of kxy spring values. It stores the table number, decides
 * whether the header is dropped, and builds the rows at once through Spring_kxDirY_TableLines from
 * the same two collections.
 */
using System.Collections.ObjectModel;
using BIMCommonUtils.ReportProcesor.Interfaces;
using GeoSoilProfile.SoilViewer;

namespace ReportModule.Report
{
    public class Spring_kxDirY_TableElements : ITableElements
    {
        public Spring_kxDirY_TableElements(int tableNo, bool deleteHeader, ObservableCollection<KResults> KxResults, ObservableCollection<kResults> kxResults)
        {
            TableNumber = tableNo;
            // Because && binds tighter than ||, the header is dropped when the caller asks or when
            // both collections are empty.
            DeleteHeader = KxResults.Count <= 0 && kxResults.Count <= 0 || deleteHeader;
            DataCollection = new Spring_kxDirY_TableLines(KxResults, kxResults);
        }
        public bool DeleteHeader
        {
            get; set;
        }

        public int TableNumber
        {
            get; set;
        }

        public ITableLine DataCollection
        {
            get; set;
        }
    }
}
