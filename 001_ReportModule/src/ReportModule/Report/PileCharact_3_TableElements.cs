/*
 * Packs a table number, a header flag and the rows built from pile data into the ITableElements
 * shape for the report. The rows come from PileCharact_3_TableLines, created in the constructor.
 */
using BIMCommonUtils.ReportProcesor.Interfaces;
using ResultsModule;
using System.Collections.ObjectModel;


namespace ReportModule.Report
{
    public class PileCharact_3_TableElements : ITableElements
    {
        private bool DeleteHeader_;
        private int TableNumber_;
        private ITableLine DataCollection_;
        public PileCharact_3_TableElements(int tableNo, bool deleteHeader, ObservableCollection<PileDataModel> pileParameters)
        {
            TableNumber = tableNo;

                                // With an empty collection, DeleteHeader is always true whatever
                                // was passed. For example, a count of 0 with deleteHeader false
                                // still stores true, while a count of 3 stores the argument as
                                // given.
                                bool showHeaders = (pileParameters.Count > 0) ? deleteHeader : true;
            DeleteHeader = showHeaders;
            DataCollection = new PileCharact_3_TableLines(pileParameters);
        }

        public bool DeleteHeader { get { return DeleteHeader_; } set { DeleteHeader_ = value; } }
        public int TableNumber { get { return TableNumber_; } set { TableNumber_ = value; } }
        public ITableLine DataCollection { get { return DataCollection_; } set { DataCollection_ = value; } }
    }
}
