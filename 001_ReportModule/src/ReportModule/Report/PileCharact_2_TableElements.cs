/*
 * Describes one report table: its number, whether its header is removed, and its rows, built from
 * the pile collection by PileCharact_2_TableLines.
 */
using BIMCommonUtils.ReportProcesor.Interfaces;
using ResultsModule;
using System.Collections.ObjectModel;

namespace ReportModule.Report
{
    public class PileCharact_2_TableElements : ITableElements
    {
        public PileCharact_2_TableElements(int tableNo, bool deleteHeader, ObservableCollection<PileDataModel> pileParameters)
        {
            TableNumber = tableNo;
            // With no piles the header is always removed, e.g. a count of 0 gives true whatever
            // deleteHeader was passed.
            DeleteHeader = pileParameters.Count > 0 ? deleteHeader : true;
            DataCollection = new PileCharact_2_TableLines(pileParameters);
        }
        

        public bool DeleteHeader { get; set; }
        public int TableNumber { get; set; }
        public ITableLine DataCollection { get; set; }
    }
}
