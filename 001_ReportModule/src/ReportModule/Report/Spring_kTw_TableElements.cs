/*
 * Bundles a table number, a header flag and the lines built from two spring result collections
 * into one ITableElements for the report.
 */
using System.Collections.ObjectModel;

using BIMCommonUtils.ReportProcesor.Interfaces;

#pragma warning disable 1591

namespace ReportModule.Report
{

    /// <summary>
    ///     Template element class
    /// </summary>
    public class Spring_ktw_TableElements : ITableElements
    {
        #region Properties

        public bool DeleteHeader { get; set; }

        public int TableNumber { get; set; }

        public ITableLine DataCollection { get; set; }

        #endregion


        #region Constructors

        public Spring_ktw_TableElements(int tableNo, bool deleteHeader, ObservableCollection<GeoSoilProfile.SoilViewer.KResults> KtResults, ObservableCollection<GeoSoilProfile.SoilViewer.kResults> ktResults)
        {
            this.TableNumber = tableNo;
            // When both collections are empty the header flag is forced true: counts 0 and 0 with
            // deleteHeader false give true. If only KtResults has items, the caller's flag stands,
            // though the lines are built from ktResults alone.
            this.DeleteHeader = (KtResults.Count <= 0 && ktResults.Count <= 0) ? true : deleteHeader;
            this.DataCollection = new Spring_ktw_TableLines(KtResults, ktResults);
        }

        #endregion
    }
}
