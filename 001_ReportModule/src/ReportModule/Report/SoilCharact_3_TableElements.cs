/*
 * Packages soil characteristic results as a numbered report table whose rows are built by
 * SoilCharact_3_TableLines.
 */
using System.Collections.ObjectModel;
using BIMCommonUtils.ReportProcesor.Interfaces;
using ResultsModule;

namespace ReportModule.Report
{
    public class SoilCharact_3_TableElements : ITableElements
    {
        public bool DeleteHeader { get; set; }
        public int TableNumber { get; set; }
        public ITableLine DataCollection { get; set; }

        public SoilCharact_3_TableElements(int tableNo, bool deleteHeader, ObservableCollection<CalculationDataModel> calculatedResults)
        {
            TableNumber = tableNo;
            // With no results the header is always deleted, whatever deleteHeader asks.
            DeleteHeader = calculatedResults.Count > 0 ? deleteHeader : true;
            DataCollection = new SoilCharact_3_TableLines(calculatedResults);
        }
    }
}
