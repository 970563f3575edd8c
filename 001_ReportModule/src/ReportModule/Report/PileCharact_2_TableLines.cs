/*
 * Turns each pile data record into one report table row of nine text cells and exposes the rows
 * through the Lines property of ITableLine. The constructor stores the collection and builds every
 * row right away, so later changes to the collection do not show up in Lines. Kappa, N1y, N2y and
 * Sp use the two-decimal format from PrepareTables.Precision, and the other five values go through
 * UnitsHelper.GetDisplay with unit settings.
 */
using System;
using System.Collections.Generic;
using BIMCommonUtils.ReportProcesor.Interfaces;
using GeoSoilProfile;
using ResultsModule;
using System.Collections.ObjectModel;
using BIMCommonUtils.Converters.Units;


namespace ReportModule.Report
{
    public class PileCharact_2_TableLines : ITableLine
    {
        private ObservableCollection<PileDataModel> PileParameters;
        private List<List<LineObject>> _lines;
        public PileCharact_2_TableLines(ObservableCollection<PileDataModel> pileParameters)
        {
            PileParameters = pileParameters;
            PrepareRows();
        }
        private void PrepareRows()
        {
            // Lines is assigned before the empty check, so an empty collection gives an empty list
            // rather than null.
            Lines = new List<List<LineObject>>();
            if (PileParameters.Count <= 0) return;

            string style = PrepareTables.Precision(2);

            foreach (var parameter in PileParameters)
            {
                // If formatting a record throws, its row is skipped and the loop goes on, so Lines
                // can hold fewer rows than the collection has records.
                try
                {
                    RobotUnitSettings robUnit = new RobotUnitSettings();
                    List<LineObject> lineObjects = new List<LineObject>();

                    // The order of these Add calls sets the column order of the table, and each
                    // cell spans one column.
                    lineObjects.Add(new LineObject { CellElement = parameter.N1y.ToString(style), ColumnSpan = 1 });
                    lineObjects.Add(new LineObject { CellElement = parameter.N2y.ToString(style), ColumnSpan = 1 });
                    lineObjects.Add(new LineObject { CellElement = parameter.Kappa.ToString(style), ColumnSpan = 1 });
                    lineObjects.Add(new LineObject { CellElement = parameter.Sp.ToString(style), ColumnSpan = 1 });
                    // S0, Rs and Rw are shown in the section dimension unit, while Q and Tsk use
                    // the stress unit.
                    lineObjects.Add(new LineObject { CellElement = UnitsHelper.GetDisplay(parameter.S0, robUnit.RobotSectionDimension), ColumnSpan = 1 });
                    lineObjects.Add(new LineObject { CellElement = UnitsHelper.GetDisplay(parameter.Q, robUnit.RobotStress), ColumnSpan = 1 });
                    lineObjects.Add(new LineObject { CellElement = UnitsHelper.GetDisplay(parameter.Tsk, robUnit.RobotStress), ColumnSpan = 1 });
                    lineObjects.Add(new LineObject { CellElement = UnitsHelper.GetDisplay(parameter.Rs, robUnit.RobotSectionDimension), ColumnSpan = 1 });
                    lineObjects.Add(new LineObject { CellElement = UnitsHelper.GetDisplay(parameter.Rw, robUnit.RobotSectionDimension), ColumnSpan = 1 });

                    // The row is added only after all nine cells were built, so a failure never
                    // leaves a partial row.
                    Lines.Add(lineObjects);
                }
                catch (Exception)
                {
                }

            }
        }


        public List<List<LineObject>> Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }
    }
}
