/*
 * Bundles a table number, a header-removal flag and the Reaction_KxDirX_TableLines built from both
 * result collections into an ITableElements for the report.
 */
using System;
using System.Collections.ObjectModel;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor.Interfaces;
using GeoSoilProfile.SoilViewer;

namespace ReportModule.Report
{
    public class Reaction_KxDirX_TableElements : ITableElements
    {
        private bool _deleteHeader;
        private int _tableNumber;
        private ITableLine _tableLine;

       
        public Reaction_KxDirX_TableElements(int tableNo, bool deleteHeader, ObservableCollection<KResults> KxResults, ObservableCollection<kResults> kxResults)
        {
            this.TableNumber = tableNo;
			// The header is removed when deleteHeader is true or when both collections are empty;
			// one empty collection on its own keeps it.
			this.DeleteHeader = KxResults.Count <= 0 && kxResults.Count <= 0 || deleteHeader;
			this.DataCollection = new Reaction_KxDirX_TableLines(KxResults, kxResults);
        }

        public bool DeleteHeader { get => _deleteHeader; set => _deleteHeader = value; }
        public int TableNumber { get => _tableNumber; set => _tableNumber = value; }
        public ITableLine DataCollection { get => _tableLine; set => _tableLine = value; }
    }
}
