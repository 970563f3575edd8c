/*
 * Turns each pile in a collection into one report table row of five text cells with two decimals,
 * exposed through Lines for the report parser. The constructor keeps the collection and builds
 * every row at once, in the collection's order. Rows therefore show the piles only as they were at
 * construction, so later edits to the collection or to a pile need a new instance.
 */
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor.Interfaces;
using ResultsModule;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ReportModule.Report
{
    public class PileCharact_3_TableLines : ITableLine
    {
        ObservableCollection<PileDataModel> pileData;
        List<List<LineObject>> lines;
        public PileCharact_3_TableLines(ObservableCollection<PileDataModel> pileParameters)
        {
            pileData = pileParameters;
            CreateTableLines();
        }
        public List<List<LineObject>> Lines
        {
            get { return lines; }
            set  { lines = value; }
        }
        private void CreateTableLines()
        {
            string decNum; List<LineObject> singleLine; string cellElement;

            // Lines is replaced before the empty check, so an empty collection gives an empty list
            // rather than null.
            Lines = new List<List<LineObject>>();

            if (pileData.Count <= 0)
                return;

            // Format string built by concatenation; for example, Precision(2) returns "0.00".
            decNum = PrepareTables.Precision(2);
            foreach (var pile in pileData)
            {
                try
                {
                    RobotUnitSettings robSet = new RobotUnitSettings();
                    double value;
                    singleLine = new List<LineObject>();
                    // rRs and rRw may be null and then give an empty cell, which keeps the five
                    // columns aligned. Other values are written with the current culture's decimal
                    // separator, e.g. 3.1 becomes "3.10".
                    if (pile.rRs != null)
                    {
                        value = (double)pile.rRs;
                        cellElement = value.ToString(decNum);
                    }
                    else
                        cellElement = "";
                    singleLine.Add(new LineObject { CellElement = cellElement, ColumnSpan = 1 });

                    if (pile.rRw != null)
                    {
                        value = (double)pile.rRw;
                        cellElement = value.ToString(decNum);
                    }
                    else
                        cellElement = "";
                    singleLine.Add(new LineObject { CellElement = cellElement, ColumnSpan = 1 });

                    value = pile.M1s;
                    singleLine.Add(new LineObject { CellElement = value.ToString(decNum), ColumnSpan = 1 });

                    value = pile.M1w;
                    singleLine.Add(new LineObject { CellElement = value.ToString(decNum), ColumnSpan = 1 });

                    value = pile.M2;
                    singleLine.Add(new LineObject { CellElement = value.ToString(decNum), ColumnSpan = 1 });

                    // The row is added only after all five cells succeed. If any step throws, the
                    // catch below drops that pile's row and the loop goes on with the next pile.
                    Lines.Add(singleLine);
                }

                catch (System.Exception)
                {

                }
            }
        }
    }
}
