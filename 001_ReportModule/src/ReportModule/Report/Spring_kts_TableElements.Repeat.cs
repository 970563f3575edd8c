/*
 * Packages a table number, a header flag and a Spring_kts_TableLines built from two spring result
 * collections as one ITableElements.
 */
using System.Collections.ObjectModel;

using BIMCommonUtils.ReportProcesor.Interfaces;

#pragma warning disable 1591

namespace ReportModule.Report
{

    /// <summary>
    ///     Template element class
    /// </summary>
    public class Spring_kts_TableElements : ITableElements
    {
        #region Properties

        public bool DeleteHeader { get; set; }

        public int TableNumber { get; set; }

        public ITableLine DataCollection { get; set; }

        #endregion


        #region Constructors

        public Spring_kts_TableElements(int tableNo, bool deleteHeader, ObservableCollection<GeoSoilProfile.SoilViewer.KResults> KtResults, ObservableCollection<GeoSoilProfile.SoilViewer.kResults> ktResults)
        {
            this.TableNumber = tableNo;
            // The header flag is forced true when both collections are empty; otherwise it is the
            // caller's value. Because && short-circuits, ktResults is only counted when KtResults
            // is empty.
            this.DeleteHeader = (KtResults.Count <= 0 && ktResults.Count <= 0) ? true : deleteHeader;
            this.DataCollection = new Spring_kts_TableLines(KtResults, ktResults);
        }

        #endregion
    }
}
