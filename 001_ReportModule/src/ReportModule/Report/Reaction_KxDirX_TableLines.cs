/*
 * Builds the rows of a two-column report table from the KResults collection. Each row pairs an
 * item's Z value, shown in the RobotUnitSettings structure-dimension unit, with its Kxx value,
 * shown as a stress. The constructor stores both collections and fills Lines at once, so Lines is
 * ready as soon as the object exists.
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
    public class Reaction_KxDirX_TableLines : ITableLine
    {
        ObservableCollection<KResults> KxResults;
        ObservableCollection<kResults> kxResults;
        List<List<LineObject>> lines;

        public Reaction_KxDirX_TableLines(ObservableCollection<KResults> KxResults, ObservableCollection<kResults> kxResults)
        {
            this.KxResults = KxResults;
            this.kxResults = kxResults;
            this.DataCollection();
        }

        public List<List<LineObject>> Lines { get => this.lines; set => this.lines = value; }

        private void DataCollection()
        {
            this.Lines = new List<List<LineObject>>();
            // Lines stays an empty list, not null, when either collection is empty. The kResults
            // collection is only checked here and supplies no cells.
            if (kxResults.Count <= 0 || KxResults.Count <= 0) return;

            List<LineObject> temp;
            foreach (var item in KxResults)
            {
                try
                {
                    RobotUnitSettings units = new RobotUnitSettings();
                    temp = new List<LineObject>();

                    temp.Add(new LineObject { CellElement = item.Z.GetDisplay(units.RobotStructureDimension), ColumnSpan = 1 });
                    temp.Add(new LineObject { CellElement = item.Kxx.GetDisplay(units.RobotStress), ColumnSpan = 1 });

                    this.Lines.Add(temp);

                }
                catch (Exception ex) { }
            }
        }
    }
}
