/*
 * Builds the two-column body rows of a report table from a collection of KResults. Each row holds
 * an item's Z, formatted with the structure-dimension unit, and its Kxx, formatted with the stress
 * unit. The constructor stores both result collections and calls Initialize right away, so Lines
 * is filled once at construction and then read through the ITableLine interface.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor.Interfaces;
using GeoSoilProfile.SoilViewer;

namespace ReportModule.Report
{
    public class Reaction_Kts_TableLines : ITableLine
    {
        private ObservableCollection<KResults> _kxResults;
        private ObservableCollection<kResults> _kxtResults;
        private List<List<LineObject>> _lines;
        
        public Reaction_Kts_TableLines(ObservableCollection<KResults> KxResults, ObservableCollection<kResults> kxResults)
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

            // Both collections must be non-empty; otherwise Lines stays an empty list rather than
            // null. The second collection is only checked here and is never read.
            if (wasError)
                return;

            foreach (var item in _kxResults)
            {
                // A row whose conversion throws is dropped, and the loop moves on to the next
                // item.
                try
                {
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
                        CellElement = UnitsHelper.GetDisplay(item.Kxx, currentRobotUnit.RobotStress),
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
