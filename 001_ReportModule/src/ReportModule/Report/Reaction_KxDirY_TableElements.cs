/*
 * Describes one report table: its number, whether its header is removed, and its rows, which
 * Reaction_KxDirY_TableLines builds from the two result collections when this object is
 * constructed.
 */
using BIMCommonUtils.ReportProcesor.Interfaces;
using System;
using System.Collections.ObjectModel;

namespace ReportModule.Report
{
    public class Reaction_KxDirY_TableElements : ITableElements
    {
        #region Fields
        private Boolean deleteHeader;
        private Int32 tableNo;
        private ITableLine dataCollection;
        #endregion

        #region Implementation of interface
        public Reaction_KxDirY_TableElements(Int32 tableNo, Boolean deleteHeader, ObservableCollection<GeoSoilProfile.SoilViewer.KResults> KxResults, ObservableCollection<GeoSoilProfile.SoilViewer.kResults> kxResults)
        {
            this.TableNumber = tableNo;
            // The header is forced off only when both collections are empty; for example, counts 0
            // and 0 give true whatever was passed. If either collection has items, the caller's
            // flag is kept.
            this.DeleteHeader = KxResults.Count > 0 || kxResults.Count > 0 ? deleteHeader : true;
            this.DataCollection = new Reaction_KxDirY_TableLines(KxResults, kxResults);

        }

        public Boolean DeleteHeader { get => this.deleteHeader; set => this.deleteHeader = value; }
        public Int32 TableNumber { get => this.tableNo; set => this.tableNo = value; }
        public ITableLine DataCollection { get => this.dataCollection; set => this.dataCollection = value; }
        #endregion
    }
}
