/*
 * Fills Lines at construction from two spring result collections, KxResults first and kxResults
 * second. Each non-empty collection adds a heading row of one cell spanning two columns, then one
 * row per result. Each such row has depth Z and kxx in single-column cells, formatted through
 * UnitsHelper with one shared RobotUnitSettings instance.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor.Interfaces;

#pragma warning disable 1591

namespace ReportModule.Report
{
    /// <summary>
    ///     Template element class
    /// </summary>
    public class Spring_kxDirX_TableLines : ITableLine
    {
        private ObservableCollection<GeoSoilProfile.SoilViewer.KResults> KxResults;

        private ObservableCollection<GeoSoilProfile.SoilViewer.kResults> kxResults;

        #region Properties
        public List<List<LineObject>> Lines { get; set; }

        #endregion


        #region Constructors
        public Spring_kxDirX_TableLines(ObservableCollection<GeoSoilProfile.SoilViewer.KResults> KxResults, ObservableCollection<GeoSoilProfile.SoilViewer.kResults> kxResults)
        {
            this.KxResults = KxResults;
            this.kxResults = kxResults;
            this.CreateLinesData();
        }


        private void CreateLinesData()
        {
            // When both collections are empty the method returns before Lines is created, so Lines
            // stays null instead of an empty list. Readers of Lines must allow for null in that
            // case.
            if (this.KxResults.Count <= 0 && kxResults.Count <= 0)
                return;

            this.Lines = new List<List<LineObject>>();
            // One settings object serves both blocks. Unlike the other line builders there is no
            // try here, so any formatting exception propagates out of the constructor.
            RobotUnitSettings settings = new RobotUnitSettings();

            if(KxResults.Count > 0)
            {
                List<LineObject> r1 = new List<LineObject>();
                // The heading cell holds PrepareTables.Precision(2) as text and spans both
                // columns. With 3 KxResults and 2 kxResults, Lines ends with 1+3+1+2 = 7 rows.
                r1.Add(new LineObject { CellElement = PrepareTables.Precision(2).ToString(), ColumnSpan = 2 });
                this.Lines.Add(r1);

                foreach (GeoSoilProfile.SoilViewer.KResults result in this.KxResults)
                {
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
            }

            if (kxResults.Count > 0)
            {
                List<LineObject> r2 = new List<LineObject>();
                // A second heading row separates the kxResults block from the KxResults rows above
                // it.
                r2.Add(new LineObject { CellElement = PrepareTables.Precision(2).ToString(), ColumnSpan = 2 });
                this.Lines.Add(r2);

                // As in the first block, these cells are formatted through the user's display units.
                foreach (GeoSoilProfile.SoilViewer.kResults result in this.kxResults)
                {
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
            }
        }

        #endregion
    }
}
