/*
 * Gathers the report's table builders and hands them to a ReportParser. ReportTables collects six
 * table elements for pile and soil data and creates them in one parser call. PrepareInnerTables
 * creates eight tables one call at a time, pairing each of four table numbers with an upper-case
 * and a lower-case column. Precision supplies the numeric format string used by line builders such
 * as PileCharact_3_TableLines.
 */
using GeoSoilDatabase.DB;
using GeoSoilProfile.SoilViewer;
using BIMCommonUtils.ReportProcesor;
using BIMCommonUtils.ReportProcesor.Interfaces;
using ResultsModule;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ReportModule.Report
{
    public class PrepareTables
    {

        public static void ReportTables(ReportParser parser, ObservableCollection<PileDataModel> pileParameters,
            ObservableCollection<GeoSoilDataModel> soilsDataModel, ObservableCollection<CalculationDataModel> calculatedResults)
        {
            List<ITableElements> machaElements = new List<ITableElements>();

            //Tables with pile data are added by default. If table does not contain any line it will be deleted later
            bool deleteHeader = pileParameters.Count > 0 ? false : true;
            machaElements.Add(new TableElements(2, deleteHeader, new PileCharact_1_TableLines(pileParameters)));
            machaElements.Add(new TableElements(3, deleteHeader, new PileCharact_2_TableLines(pileParameters)));
            machaElements.Add(new TableElements(4, deleteHeader, new PileCharact_3_TableLines(pileParameters)));

            // The soil tables take their delete flag from the count of soilsDataModel, while their
            // rows are built from calculatedResults.
            deleteHeader = soilsDataModel.Count > 0 ? false : true;
            machaElements.Add(new TableElements(5, deleteHeader, new SoilCharact_1_TableLines(calculatedResults)));
            machaElements.Add(new TableElements(6, deleteHeader, new SoilCharact_2_TableLines(calculatedResults)));
            machaElements.Add(new TableElements(7, deleteHeader, new SoilCharact_3_TableLines(calculatedResults)));

            // All six elements go to the parser in a single call, in table-number order 2 to 7.
            parser.CreateDynamicTable(machaElements);
        }
        public static void PrepareInnerTables(ReportParser parser,
            ObservableCollection<KResults> KxResults,
            ObservableCollection<kResults> kxResults,
            ObservableCollection<KResults> KtResults,
            ObservableCollection<kResults> ktResults)
        {
            // Each table number gets two calls: the upper-case column at previousCell (1) and the
            // lower-case one at currentCell (2), both with firstCell 2. Tables 8 and 9 use the Kx
            // collections and tables 10 and 11 the Kt ones, and every call passes false as the
            // delete flag.
            int firstCell = 2;
            int previousCell = 1;
            int currentCell = 2;

            parser.CreateDynamicTable(new KTableElements(8, false, KxResults, kxResults, ColumnK.Kxx), previousCell, firstCell);
            parser.CreateDynamicTable(new KTableElements(8, false, KxResults, kxResults, ColumnK.kxx), currentCell, firstCell);

            parser.CreateDynamicTable(new KTableElements(9, false, KxResults, kxResults, ColumnK.Kxy), previousCell, firstCell);
            parser.CreateDynamicTable(new KTableElements(9, false, KxResults, kxResults, ColumnK.kxy), currentCell, firstCell);

            parser.CreateDynamicTable(new KTableElements(10, false, KtResults, ktResults, ColumnK.Kts), previousCell, firstCell);
            parser.CreateDynamicTable(new KTableElements(10, false, KtResults, ktResults, ColumnK.kts), currentCell, firstCell);

            parser.CreateDynamicTable(new KTableElements(11, false, KtResults, ktResults, ColumnK.Ktw), previousCell, firstCell);
            parser.CreateDynamicTable(new KTableElements(11, false, KtResults, ktResults, ColumnK.ktw), currentCell, firstCell);
        }
        /// <summary>
        /// Returns "0." followed by decimalNumber zeros, a format of that many decimals.
        /// </summary>
        public static string Precision(int decimalNumber)
        {
            // A negative decimalNumber makes the string constructor throw
            // ArgumentOutOfRangeException; Precision(3) gives "0.000".
            return "0." + new string('0', decimalNumber);
        }
    }
}
