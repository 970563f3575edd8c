/*
 * Turns a collection of pile data into report table rows, one row per pile, when the object is
 * constructed. Each row holds nine single-column cells: BetaX and BetaY as two-decimal numbers,
 * then D0, Ap, Ipx and Ipy shown in section-dimension, area and moment-of-inertia units, then N0,
 * N1x and N2x as two-decimal numbers. The result is read through Lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BIMCommonUtils.ReportProcesor.Interfaces;
using BIMCommonUtils.Converters.Units;
using ResultsModule;
using System.Collections.ObjectModel;

namespace ReportModule.Report
{
    public class PileCharact_1_TableLines : ITableLine
    {
        ObservableCollection<PileDataModel> pileParameters;
        public PileCharact_1_TableLines(ObservableCollection<PileDataModel> pileParameters)
        {
            this.pileParameters = pileParameters;

            // Runs after the field is set, because GenerateLine reads pileParameters; Lines is
            // already filled when the constructor returns.
            GenerateLine();
        }
        void GenerateLine()
        {
            // A fresh list is assigned first, so Lines is empty rather than null when there are no
            // piles.
            Lines = new List<List<LineObject>>();

            if (this.pileParameters.Count <= 0)
            {
                return;
            }

            // The format string is computed once and reused for every plain numeric cell.
            string precision = PrepareTables.Precision(2);

            foreach (PileDataModel param in this.pileParameters)
            {
                List<LineObject> lineList = new List<LineObject>();
                try
                {
                    // Unit settings are built per pile and supply the target units passed to
                    // UnitsHelper.GetDisplay below.
                    RobotUnitSettings robotUnit = new RobotUnitSettings();

                    lineList.Add(new LineObject { CellElement = param.BetaX.ToString(precision), ColumnSpan = 1 });
                    lineList.Add(new LineObject { CellElement = param.BetaY.ToString(precision), ColumnSpan = 1 });

                    lineList.Add(new LineObject
                    {
                        CellElement = UnitsHelper.GetDisplay(param.D0, robotUnit.RobotSectionDimension),
                        ColumnSpan = 1
                    });

                    lineList.Add(new LineObject { CellElement = UnitsHelper.GetDisplay(param.Ap, robotUnit.RobotArea), ColumnSpan = 1 });

                    lineList.Add(new LineObject
                    {
                        CellElement = UnitsHelper.GetDisplay(param.Ipx, robotUnit.RobotMomentInertia),
                        ColumnSpan = 1
                    });
                    lineList.Add(new LineObject
                    {
                        CellElement = UnitsHelper.GetDisplay(param.Ipy, robotUnit.RobotMomentInertia),
                        ColumnSpan = 1
                    });

                    lineList.Add(new LineObject { CellElement = param.N0.ToString(precision), ColumnSpan = 1 });
                    lineList.Add(new LineObject { CellElement = param.N1x.ToString(precision), ColumnSpan = 1 });
                    lineList.Add(new LineObject { CellElement = param.N2x.ToString(precision), ColumnSpan = 1 });

                    // The row is added only after all nine cells are built, so a pile whose
                    // formatting throws is left out whole and no partial row appears.
                    Lines.Add(lineList);
                } catch (Exception)
                {

                }
            }
        }
        public List<List<LineObject>> Lines { get; set; }
    }
}
