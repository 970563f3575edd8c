/*
 * Describes one report table through three settable values: its number, whether its header is
 * removed, and the ITableLine that supplies its rows, which the constructor builds from the
 * calculation results it is given.
 */
using BIMCommonUtils.ReportProcesor.Interfaces;
using ResultsModule;
using System.Collections.ObjectModel;

namespace ReportModule.Report
{
    public class SoilCharact_2_TableElements : ITableElements
    {
        private bool _deleteHeader = false;
        private int _tableNumber;
        private ITableLine _dataCollection;
        #region Properties

        public bool DeleteHeader
        {
            get => this._deleteHeader;
            set => this._deleteHeader = value;
        }

        public int TableNumber
        {
            get => this._tableNumber;
            set => this._tableNumber = value;
        }

        public ITableLine DataCollection
        {
            get => this._dataCollection;
            set => this._dataCollection = value;
        }

        #endregion Properties

        public SoilCharact_2_TableElements(int tableNo, bool deleteHeader, ObservableCollection<CalculationDataModel> calculatedResults)
        {
            TableNumber = tableNo;
            // With no results the header is always removed, whatever deleteHeader says; for
            // example, a Count of 0 with deleteHeader false still sets DeleteHeader to true.
            DeleteHeader = calculatedResults.Count > 0 ? deleteHeader : true;
            DataCollection = new SoilCharact_2_TableLines(calculatedResults);
        }
    }
}
