/*
 * Builds the rows of a soil-characteristics report table from a collection of calculation results.
 * The constructor stores the collection and at once fills Lines with one row of nine single-column
 * cells per result, in a fixed order: layer designation, layer name, H, IdIl, consolidation,
 * GammaD, GammaPrim, E0 and G0. Numbers become display strings either through a format from
 * PrepareTables.Precision(2) or through UnitsHelper with a unit taken from RobotUnitSettings. A
 * result whose row throws while being built is skipped, so Lines can hold fewer rows than the
 * input.
 */
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor.Interfaces;
using ResultsModule;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ReportModule.Report
{
    public class SoilCharact_1_TableLines : ITableLine
    {
        private ObservableCollection<CalculationDataModel> _calculatedSectionResult;
        #region Properties

        public ObservableCollection<CalculationDataModel> CalculatedSectionResult
        {
            get => this._calculatedSectionResult;
            private set => this._calculatedSectionResult = value;
        }

        public List<List<LineObject>> Lines { get; set; }
        #endregion Properties

        public SoilCharact_1_TableLines(ObservableCollection<CalculationDataModel> calculatedResults)
        {
            CalculatedSectionResult = calculatedResults;
            // PrepareTable runs only here, so Lines is complete once the constructor returns, and
            // later changes to the collection do not update it.
            PrepareTable();
        }

        private void PrepareTable()
        {
            Lines = new List<List<LineObject>>();
            // An empty collection leaves Lines as an empty list, not null, so callers can still
            // iterate it.
            if (CalculatedSectionResult.Count <= 0)
            {
                return;
            }

            string format = PrepareTables.Precision(2);
            List<LineObject> subItem;
            double? gammaPrim;
            double gammaPrimValue;

            foreach (CalculationDataModel calc in CalculatedSectionResult)
            {
                try
                {
                    // A fresh RobotUnitSettings per result supplies the dimension, specific-weight
                    // and stress units passed to UnitsHelper below.
                    RobotUnitSettings conv = new RobotUnitSettings();
                    subItem = new List<LineObject>();

                    // LayerNumberDesignation
                    subItem.Add(new LineObject
                    {
                        CellElement = calc.LayerNumberDesignation,
                        ColumnSpan = 1
                    });
                    // LayerName
                    subItem.Add(new LineObject
                    {
                        CellElement = calc.LayerName,
                        ColumnSpan = 1
                    });
                    // Height H
                    subItem.Add(new LineObject
                    {
                        CellElement = UnitsHelper.GetDisplay(calc.H, conv.RobotStructureDimension),
                        ColumnSpan = 1
                    });
                    // IdIl
                    subItem.Add(new LineObject
                    {
                        CellElement = calc.IdIl.ToString(format),
                        ColumnSpan = 1
                    });
                    // Consolidation
                    subItem.Add(new LineObject
                    {
                        CellElement = calc.Consolidation ?? string.Empty,
                        ColumnSpan = 1
                    });
                    // GammaD
                    subItem.Add(new LineObject
                    {
                        CellElement = UnitsHelper.GetDisplay(calc.GammaD, conv.RobotSpecificWeight),
                        ColumnSpan = 1
                    });
                    // GammaPrim
                    gammaPrim = calc.GammaPrim;
                    // A missing GammaPrim is shown as zero in the specific-weight unit rather than
                    // as a blank cell, unlike a null Consolidation, which becomes an empty string.
                    gammaPrimValue = gammaPrim.HasValue ? gammaPrim.Value : 0d;
                    subItem.Add(new LineObject
                    {
                        CellElement = UnitsHelper.GetDisplay(gammaPrimValue, conv.RobotSpecificWeight),
                        ColumnSpan = 1
                    });
                    // E0
                    subItem.Add(new LineObject
                    {
                        CellElement = UnitsHelper.GetDisplay(calc.E0, conv.RobotStress),
                        ColumnSpan = 1
                    });
                    // G0
                    subItem.Add(new LineObject
                    {
                        CellElement = UnitsHelper.GetDisplay(calc.G0, conv.RobotStress),
                        ColumnSpan = 1
                    });

                    // The row is added only after all nine cells are built, so an exception
                    // partway through drops the whole row and never leaves a short one.
                    Lines.Add(subItem);
                }
                catch (System.Exception)
                {
                    // Do nothing
                    continue;
                }
            }
        }
    }
}
