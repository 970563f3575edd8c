/*
 * Builds a report table from KResults data. Reaction_Ktw_TableElements carries the table number, a
 * header-removal flag and a Reaction_Ktw_TableLines object. That object's rows pair each item's Z,
 * in the structure-dimension unit, with its Kxy, in the stress unit. Rows are computed once in the
 * Reaction_Ktw_TableLines constructor, so the elements object is complete as soon as it is
 * constructed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor.Interfaces;
using GeoSoilProfile.SoilViewer;

namespace ReportModule.Report
{
    public class Reaction_Ktw_TableElements : ITableElements
    {
        private bool _deleteHeader;
        private int _tableNumber;
        private ITableLine _tableLine;

       
        public Reaction_Ktw_TableElements(int tableNo, bool deleteHeader, ObservableCollection<KResults> KxResults, ObservableCollection<kResults> kxResults)
        {
            this.TableNumber = tableNo;
			// && binds tighter than ||, so the header is dropped when both collections are empty
			// or deleteHeader is true. For example, an empty KxResults with three kxResults items
			// and deleteHeader false keeps the header, while the lines below produce no rows.
			this.DeleteHeader = KxResults.Count <= 0 && kxResults.Count <= 0 || deleteHeader;
			this.DataCollection = new Reaction_Ktw_TableLines(KxResults, kxResults);
        }

        public bool DeleteHeader { get => _deleteHeader; set => _deleteHeader = value; }
        public int TableNumber { get => _tableNumber; set => _tableNumber = value; }
        public ITableLine DataCollection { get => _tableLine; set => _tableLine = value; }
    }

    public class Reaction_Ktw_TableLines : ITableLine
    {
        private ObservableCollection<KResults> _kxResults;
        private ObservableCollection<kResults> _kxtResults;
        private List<List<LineObject>> _lines;

        public Reaction_Ktw_TableLines(ObservableCollection<KResults> KxResults, ObservableCollection<kResults> kxResults)
        {
            _kxResults = KxResults;
            _kxtResults = kxResults;

            Initialize();
        }

        private void Initialize()
        {
            List<LineObject> currentTrLine;

            Lines = new List<List<LineObject>>();

            //  BODY
            bool wasError = _kxtResults.Count <= 0 || _kxResults.Count <= 0;

            // Both collections must be non-empty; otherwise Lines is an empty list, not null. Only
            // KxResults supplies row data.
            if (wasError)
                return;

            foreach (var item in _kxResults)
            {
                try
                {
                    // A new settings instance is created for each row. Any exception from it or
                    // from the conversions skips just that row.
                    RobotUnitSettings currentRobotUnit = new RobotUnitSettings();
                    
                    currentTrLine = new List<LineObject>()
                    {
                        new LineObject
                        {
                            CellElement = UnitsHelper.GetDisplay(item.Z, currentRobotUnit.RobotStructureDimension),
                            ColumnSpan = 1
                        }
                    };
                    currentTrLine.Add(new LineObject
                    {
                        CellElement = UnitsHelper.GetDisplay(item.Kxy, currentRobotUnit.RobotStress),
                        ColumnSpan = 1
                    });

                    Lines.Add(currentTrLine);
                }
                catch (Exception)
                {
                }
            }
        }

        public List<List<LineObject>> Lines { get => _lines; set => _lines = value; }
    }
}
