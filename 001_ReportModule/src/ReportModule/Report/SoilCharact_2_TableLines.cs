/*
 * Turns each calculation result into one nine-cell report row holding layer designation, layer
 * name, Q0 and T0 shown in the Robot stress unit, Ni and Fi formatted with the format string from
 * PrepareTables.Precision(2), and Zc, Hzi and Hz shown in the Robot structure-dimension unit. The
 * constructor stores the collection and builds all rows at once, so Lines is filled as soon as the
 * object exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BIMCommonUtils.ReportProcesor.Interfaces;
using BIMCommonUtils.Converters.Units;
using ResultsModule;

namespace ReportModule.Report
{
    public class SoilCharact_2_TableLines : ITableLine
    {
        private ObservableCollection<CalculationDataModel> calculatedResults;
        public List<List<LineObject>> Lines { get; set; }

        public SoilCharact_2_TableLines(ObservableCollection<CalculationDataModel> calculatedResults)
        {
            this.calculatedResults = calculatedResults;
            ExtractLinesFromData();
        }

        private void ExtractLinesFromData()
        {
            string precision;

            precision = PrepareTables.Precision(2);
            Lines = new List<List<LineObject>>();
            // Lines is created before this check, so an empty collection leaves an empty list
            // rather than null.
            if (calculatedResults.Count <= 0) return;
            foreach(var calculatedResult in calculatedResults)
            {
                // A row is added to Lines only after all nine cells are built, so a result whose
                // formatting throws is dropped whole and never leaves a partial row.
                try
                {
                    List<LineObject> LayerLine = new List<LineObject>();
                    RobotUnitSettings robotUnitSettings = new RobotUnitSettings();
                    LayerLine.Add(new LineObject() { CellElement = calculatedResult.LayerNumberDesignation, ColumnSpan = 1 });
                    LayerLine.Add(new LineObject() { CellElement = calculatedResult.LayerName, ColumnSpan = 1 });
                    LayerLine.Add(new LineObject() { CellElement = calculatedResult.Q0.GetDisplay(robotUnitSettings.RobotStress), ColumnSpan = 1 });
                    LayerLine.Add(new LineObject() { CellElement = calculatedResult.T0.GetDisplay(robotUnitSettings.RobotStress), ColumnSpan = 1 });
                    LayerLine.Add(new LineObject() { CellElement = calculatedResult.Ni.ToString(precision), ColumnSpan = 1 });
                    LayerLine.Add(new LineObject() { CellElement = calculatedResult.Fi.ToString(precision), ColumnSpan = 1 });
                    LayerLine.Add(new LineObject() { CellElement = (calculatedResult.Zc.GetDisplay(robotUnitSettings.RobotStructureDimension)), ColumnSpan = 1 });
                    LayerLine.Add(new LineObject() { CellElement = (calculatedResult.Hzi.GetDisplay(robotUnitSettings.RobotStructureDimension)), ColumnSpan = 1 });
                    // Hz may be null; a dash fills its cell so every row keeps nine columns.
                    if (calculatedResult.Hz != null)
                    {
                        LayerLine.Add(new LineObject() { CellElement = (calculatedResult.Hz.Value.GetDisplay(robotUnitSettings.RobotStructureDimension)), ColumnSpan = 1 });
                    }
                    else
                    {
                        LayerLine.Add(new LineObject() { CellElement = "-", ColumnSpan = 1 });
                    }
                    Lines.Add(LayerLine);
                }
                catch(Exception)
                {
                    continue;
                }
            }
        }
    }
}
