/*
 * Holds the table number, the header flag and the Spring_kxDirX_TableLines data for one report
 * table built from two spring result collections.
 */
using System.Collections.ObjectModel;

using BIMCommonUtils.ReportProcesor.Interfaces;

#pragma warning disable 1591

namespace ReportModule.Report
{

    /// <summary>
    ///     Template element class
    /// </summary>
    public class Spring_kxDirX_TableElements : ITableElements
    {
        #region Properties

        public bool DeleteHeader { get; set; }

        public int TableNumber { get; set; }

        public ITableLine DataCollection { get; set; }

        #endregion


        #region Constructors

        public Spring_kxDirX_TableElements(int tableNo, bool deleteHeader, ObservableCollection<GeoSoilProfile.SoilViewer.KResults> KxResults, ObservableCollection<GeoSoilProfile.SoilViewer.kResults> kxResults)
        {
            this.TableNumber = tableNo;
            // Counts 0 and 0 give true whatever deleteHeader is. Counts 3 and 0 keep the caller's
            // flag, and the lines then hold a heading row plus three data rows.
            this.DeleteHeader = (KxResults.Count <= 0 && kxResults.Count <= 0) ? true : deleteHeader;
            this.DataCollection = new Spring_kxDirX_TableLines(KxResults, kxResults);
        }

        #endregion
    }
}
