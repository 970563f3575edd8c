/*
 * Builds report table rows from kResults as soon as the object is constructed, and
 * Spring_kts_TableElements exposes them as its DataCollection. Each row holds two single-column
 * cells, the depth Z and kxx, both formatted through UnitsHelper with the unit settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor.Interfaces;

namespace ReportModule.Report
{
    public class Spring_kts_TableLines : ITableLine
    {
        private ObservableCollection<GeoSoilProfile.SoilViewer.KResults> KtResults;

        private ObservableCollection<GeoSoilProfile.SoilViewer.kResults> ktResults;

        #region Properties
        public List<List<LineObject>> Lines { get; set; }


        #endregion


        #region Constructors
        public Spring_kts_TableLines(ObservableCollection<GeoSoilProfile.SoilViewer.KResults> KtResults, ObservableCollection<GeoSoilProfile.SoilViewer.kResults> ktResults)
        {
            this.KtResults = KtResults;
            this.ktResults = ktResults;
            this.CreateLinesData();
        }


        /// <summary>
        /// Lines is assigned before the empty check, so an empty ktResults leaves an empty list
        /// rather than null. A null ktResults throws from the Count check, which sits outside the
        /// try.
        /// </summary>
        private void CreateLinesData()
        {
            this.Lines = new List<List<LineObject>>();

            // Only ktResults is read, so only it must be non-empty.
            if (ktResults.Count <= 0)
                return;

            foreach (GeoSoilProfile.SoilViewer.kResults result in this.ktResults)
            {
                // A row whose formatting throws is dropped silently and the loop goes on. The row
                // joins Lines only after both cells are built, so no half row appears.
                try
                {
                    RobotUnitSettings settings = new RobotUnitSettings();
                    List<LineObject> row = new List<LineObject>();

                    // depth
                    LineObject ls = new LineObject { CellElement = UnitsHelper.GetDisplay(result.Z, settings.RobotStructureDimension) };
                    ls.ColumnSpan = 1;
                    row.Add(ls);

                    // spring value
                    LineObject lr = new LineObject { CellElement = UnitsHelper.GetDisplay(result.kxx, settings.RobotForceByLength) };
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
