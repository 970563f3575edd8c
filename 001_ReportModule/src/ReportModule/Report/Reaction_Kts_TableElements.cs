/*
 * Describes one report table built from a KResults and a kResults collection: its number, a
 * header-deletion flag and the line builder for its rows.
 */
using BIMCommonUtils.ReportProcesor.Interfaces;
using GeoSoilProfile.SoilViewer;
using System.Collections.ObjectModel;

namespace ReportModule.Report
{
    public class Reaction_Kts_TableElements : ITableElements
    {
        bool deleteHeader;
        int tableNumber;
        ITableLine dataCollection;
        public Reaction_Kts_TableElements(int tableNo, bool deleteHeader, ObservableCollection<KResults> KxResults,
            ObservableCollection<kResults> kxResults)
        {
            this.tableNumber = tableNo;
            // The header is deleted whenever both collections are empty, overriding the caller's
            // flag; otherwise the caller's value is kept.
            if (KxResults.Count <= 0 && kxResults.Count <= 0)
                this.deleteHeader = true;
            else
                this.deleteHeader = deleteHeader;
            // The line builder is created once here from the same two collections that decided the
            // flag.
            this.dataCollection = new Reaction_Kts_TableLines(KxResults, kxResults);
        }
        public bool DeleteHeader
        {
            get { return deleteHeader; }
            set { deleteHeader = value; }
        }
        public int TableNumber
        {
            get { return tableNumber; }
            set { tableNumber = value; }
        }
        public ITableLine DataCollection
        {
            get { return dataCollection; }
            set { dataCollection = value; }
        }
    }
}
