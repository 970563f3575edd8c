/*
 * Builds the rows of a two-column report table from the KResults collection. Each row pairs an
 * item's Z value, shown in the structure-dimension unit, with its Kxy value, shown as a stress.
 * The rows are built once in the constructor, so Lines holds the collections as they were then and
 * is not rebuilt when they change later.
 */
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor.Interfaces;
using GeoSoilProfile.SoilViewer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ReportModule.Report
{
    public class Reaction_KxDirY_TableLines : ITableLine
    {
        #region Fields
        ObservableCollection<KResults> KxResults;
        ObservableCollection<kResults> kxResults;
        List<List<LineObject>> lines;
        #endregion

        public Reaction_KxDirY_TableLines(ObservableCollection<KResults> KxResults, ObservableCollection<kResults> kxResults)
        {
            this.KxResults = KxResults;
            this.kxResults = kxResults;
            this.DataCollection();
        }

        public List<List<LineObject>> Lines { get => this.lines; set => this.lines = value; }

        private void DataCollection()
        {
            this.Lines = new List<List<LineObject>>();
            // Both collections must hold items, or Lines is left as an empty list.
            if (kxResults.Count <= 0 || KxResults.Count <= 0) return;

            List<LineObject> temp;
            foreach (var item in KxResults)
            {
                try
                {
                    // A new settings object is created for each row to supply the display units.
                    RobotUnitSettings units = new RobotUnitSettings();
                    temp = new List<LineObject>();

                    temp.Add(new LineObject { CellElement = item.Z.GetDisplay(units.RobotStructureDimension), ColumnSpan = 1 });
                    temp.Add(new LineObject { CellElement = item.Kxy.GetDisplay(units.RobotStress), ColumnSpan = 1 });

                    this.Lines.Add(temp);

                }
                catch (Exception ex) { }
            }
        }
    }
}
