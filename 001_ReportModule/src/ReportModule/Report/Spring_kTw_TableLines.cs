/*
 * Builds report table rows from kResults at construction, and Spring_ktw_TableElements exposes
 * them as its DataCollection. Each result becomes a row of two single-column cells, depth Z and
 * kxy, each formatted through UnitsHelper with RobotUnitSettings units.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor.Interfaces;

namespace ReportModule.Report
{
    /// <summary>
    ///     Template element class
    /// </summary>
    public class Spring_ktw_TableLines : ITableLine
    {
        private ObservableCollection<GeoSoilProfile.SoilViewer.KResults> KtResults;

        private ObservableCollection<GeoSoilProfile.SoilViewer.kResults> ktResults;

        #region Properties
        public List<List<LineObject>> Lines { get; set; }


        #endregion


        #region Constructors
        public Spring_ktw_TableLines(ObservableCollection<GeoSoilProfile.SoilViewer.KResults> KtResults, ObservableCollection<GeoSoilProfile.SoilViewer.kResults> ktResults)
        {
            this.KtResults = KtResults;
            this.ktResults = ktResults;
            this.CreateLinesData();
        }


        /// <summary>
        /// Lines is reset first, so it is never null after construction, and an empty ktResults
        /// yields an empty list. A null ktResults throws here, before the try.
        /// </summary>
        private void CreateLinesData()
        {
            this.Lines = new List<List<LineObject>>();

            // Rows appear whenever ktResults, which supplies them, is non-empty.
            if (ktResults.Count <= 0)
                return;

            foreach (GeoSoilProfile.SoilViewer.kResults result in this.ktResults)
            {
                try
                {
                    // A fresh settings object is made for each row. Any exception while building a
                    // row, from these settings or from the formatting, skips only that row, and
                    // rows added earlier are kept.
                    RobotUnitSettings settings = new RobotUnitSettings();
                    List<LineObject> row = new List<LineObject>();

                    // depth
                    LineObject ls = new LineObject { CellElement = UnitsHelper.GetDisplay(result.Z, settings.RobotStructureDimension) };
                    ls.ColumnSpan = 1;
                    row.Add(ls);

                    // spring value
                    LineObject lr = new LineObject { CellElement = UnitsHelper.GetDisplay(result.kxy, settings.RobotForceByLength) };
                    lr.ColumnSpan = 1;
                    row.Add(lr);

                    this.Lines.Add(row);
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion
    }
}
