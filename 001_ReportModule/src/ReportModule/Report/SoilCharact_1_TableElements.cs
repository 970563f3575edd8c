/*
 * Describes one report table built from CalculationDataModel results. It records the table number,
 * decides whether the header is removed, and passes the results to SoilCharact_1_TableLines to
 * build the rows.
 */
using BIMCommonUtils.ReportProcesor.Interfaces;
using System;
using System.Collections.ObjectModel;

namespace ReportModule.Report
{
    public class SoilCharact_1_TableElements : ITableElements
    {
        #region Fields
        private Boolean deleteHeader;
        private Int32 tableNo;
        private ITableLine dataCollection;
        #endregion
        #region Implementation of interface
        public SoilCharact_1_TableElements(Int32 tableNo, Boolean deleteHeader, ObservableCollection<ResultsModule.CalculationDataModel> calculatedResults)
        {
            this.TableNumber = tableNo;
            // An empty results collection always sets the header to be removed, so an empty table
            // is reported without a header; otherwise the caller's deleteHeader value is used.
            this.DeleteHeader = calculatedResults.Count > 0 ? deleteHeader : true;
            this.DataCollection = new SoilCharact_1_TableLines(calculatedResults);
        }

        public Boolean DeleteHeader { get => this.deleteHeader; set => this.deleteHeader = value; }
        public Int32 TableNumber { get => this.tableNo; set => this.tableNo = value; }
        public ITableLine DataCollection { get => this.dataCollection; set => this.dataCollection = value; }
        #endregion
    }
}
