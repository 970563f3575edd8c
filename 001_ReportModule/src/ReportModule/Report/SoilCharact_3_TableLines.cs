/*
 * Turns each calculation record into one table row of seven single-column cells for a report
 * table, exposed through the Lines property. Rows are built once, in the constructor, in the same
 * order as the source collection. A record that throws while its cells are built is skipped, and
 * the remaining records still produce rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BIMCommonUtils.ReportProcesor.Interfaces;
using System.Linq;
using BIMCommonUtils.Converters.Units;
using ResultsModule;
using System.Windows;

namespace ReportModule.Report
{
    public class SoilCharact_3_TableLines : ITableLine
    {
        #region Properties

        // Data Collections
        private ObservableCollection<CalculationDataModel> CalculatedResults { get; }
        private List<List<LineObject>> _lines;

        #endregion

        #region Constructors

        public SoilCharact_3_TableLines(ObservableCollection<CalculationDataModel> calculatedResults)
        {
            CalculatedResults = calculatedResults;
            // Lines is filled here and only here, so it holds the collection's contents as they
            // were at construction; later changes to the collection do not rebuild it.
            UploadLines();
        }

        #endregion

        #region Methods

        private void UploadLines()
        {
            // Assigned before the empty check, so a null or empty source yields an empty list
            // rather than null.
            Lines = new List<List<LineObject>>();

            if (CalculatedResults == null || CalculatedResults.Count <= 0)
            {
                return;
            }

            // This one format string is applied to every numeric cell in the rows below.
            string unit = PrepareTables.Precision(2);

            PileDataModel pileDataModel = PileDataModel.GetPileModel();

            foreach (CalculationDataModel boreholeData in CalculatedResults)
            {
                try
                {
                    RobotUnitSettings units = new RobotUnitSettings();

                    // Cell order is designation, name, then the five numeric values.
                    List<LineObject> cellLines = new List<LineObject>();

                    cellLines.Add(new LineObject { CellElement = boreholeData.LayerNumberDesignation, ColumnSpan = 1 });

                    cellLines.Add(new LineObject { CellElement = boreholeData.LayerName, ColumnSpan = 1 });

                    cellLines.Add(new LineObject { CellElement = boreholeData.TangensAlpha.ToString(unit), ColumnSpan = 1 });
                    cellLines.Add(new LineObject { CellElement = boreholeData.A2.ToString(unit), ColumnSpan = 1 });

                    cellLines.Add(new LineObject { CellElement = boreholeData.Sn.ToString(unit), ColumnSpan = 1 });
                    cellLines.Add(new LineObject { CellElement = boreholeData.Ss.ToString(unit), ColumnSpan = 1 });
                    cellLines.Add(new LineObject { CellElement = boreholeData.Sw.ToString(unit), ColumnSpan = 1 });

                    // The row is added only after all seven cells succeed, so a failing record
                    // leaves no partial row behind.
                    Lines.Add(cellLines);
                }
                catch 
                {
                    continue;
                }               
            }
        }

        #endregion

        #region Public Properties

        public List<List<LineObject>> Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        #endregion
    }
}
