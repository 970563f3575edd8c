/*
 * Turns result collections into two-cell table rows of Z and kxx, formatted as display strings
 * with the unit settings. The constructor fills Lines right away, so rows exist as soon as the
 * object does. The KResults collection only gates output; every row comes from a kResults item,
 * one per item, in collection order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor.Interfaces;
using GeoSoilProfile.SoilViewer;

namespace ReportModule.Report
{
    public class Spring_kxDirX_TableLines : ITableLine
    {
        private ObservableCollection<KResults> HorisontalResults;
        private ObservableCollection<kResults> VerticalResults;
        private List<List<LineObject>> lines;

        public Spring_kxDirX_TableLines(ObservableCollection<KResults> KxResults, ObservableCollection<kResults> kxResults)
        {
            HorisontalResults = KxResults;
            VerticalResults = kxResults;
            FillDataCollection();
        }

        private void FillDataCollection()
        {
            Lines = new List<List<LineObject>>();
            // If either collection is empty, Lines stays an empty list, not null. The
            // TableElements header rule needs both to be empty, so a table can keep its header
            // with no rows.
            bool noResultsInPalSolution = VerticalResults.Count <= 0 || HorisontalResults.Count <= 0;
            if (noResultsInPalSolution)
            {
                return;
            }
            foreach (var result in VerticalResults)
            {
                try
                {
                    // A new unit settings object is created for each row, and both cells are
                    // formatted with it.
                    RobotUnitSettings units = new RobotUnitSettings();
                    List<LineObject> headerLine = new List<LineObject>();
                    LineObject Z = new LineObject()
                    {
                        CellElement = UnitsHelper.GetDisplay(result.Z, units.RobotStructureDimension),
                        ColumnSpan = 1
                    };
                    LineObject kxx = new LineObject()
                    {
                        CellElement = UnitsHelper.GetDisplay(result.kxx, units.RobotForceByLength),
                        ColumnSpan = 1
                    };
                    headerLine.Add(Z);
                    headerLine.Add(kxx);
                    Lines.Add(headerLine);
                }
                catch (Exception)
                {
                }
            }
        }

        public List<List<LineObject>> Lines
        {
            get { return lines; }
            set { lines = value; }
        }
    }
}
