/*
 * Builds a two-column report table from soil spring results. KTableElements stores the table
 * number, header flag and row source, and its constructor immediately creates KTableLines.
 * KTableLines' FillLines turns either the kResults or the KResults collection into rows, depending
 * on the ColumnK value. Each row pairs the Z value, formatted as a structure dimension, with one
 * coefficient: force-per-length units for the lower-case columns, stress units for the upper-case
 * ones. Rows are computed once at construction, so later changes to the source collections are not
 * reflected unless Lines is reassigned.
 */
using BIMCommonUtils.ReportProcesor.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using GeoSoilProfile;
using ResultsModule;
using ReportModule;
using System.Linq;
using GeoSoilProfile.SoilViewer;
using BIMCommonUtils.Converters.Units;

namespace ReportModule.Report
{
    /// <summary>
    /// Implements ITableElements for the K tables; the three properties only wrap their backing
    /// fields, so the constructor holds all the logic.
    /// </summary>
    public class KTableElements : ITableElements
    {
        private bool deleteHeaderValue;
        private int tableNumberValue;
        private ITableLine dataCollectionValue;

        /// <summary>
        /// Both collections have their Count read before the rows are built, so neither may be
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KTableElements(int tableNo, bool deleteHeader, ObservableCollection<KResults> KResults, ObservableCollection<kResults> kResults, ColumnK columnK)
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            TableNumber = tableNo;

            // Forces the header to be dropped when both result lists are empty; otherwise the
            // caller's flag applies.
            DeleteHeader = KResults.Count <= 0 && kResults.Count <= 0 ? true : deleteHeader;
            // Rows are built here, during construction, so the collections must already be filled
            // when this constructor runs.
            DataCollection = new KTableLines(KResults, kResults, columnK);
        }

        public bool DeleteHeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return deleteHeaderValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                deleteHeaderValue = value;
            }
        }

        public int TableNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return tableNumberValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                tableNumberValue = value;
            }
        }

        public ITableLine DataCollection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dataCollectionValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                dataCollectionValue = value;
            }
        }
    }

    /// <summary>
    /// Row source for KTableElements: Lines holds one inner list per result, each with two
    /// LineObject cells spanning one column each.
    /// </summary>
    public class KTableLines : ITableLine
    {
        private List<List<LineObject>> linesValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KTableLines(ObservableCollection<KResults> _KResults,
            ObservableCollection<kResults> _kResults, ColumnK columnK)
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            FillLines(_KResults, _kResults, columnK);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillLines(
                ObservableCollection<KResults> _KResults,
            ObservableCollection<kResults> _kResults, ColumnK e)
        {
            // When this check is true the method returns before Lines is assigned, so Lines stays
            // null rather than becoming an empty list.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(12)) return;
            Lines = new List<List<LineObject>>();

            // Each branch reads only one of the collections, so rows appear whenever the one it
            // reads is non-empty.
            if (_kResults.Count > 0 || _KResults.Count > 0)
            {
                List<LineObject> line = new List<LineObject>();

                // A single unit settings instance is shared by every row built in this call.
                RobotUnitSettings unitSettings = new RobotUnitSettings();
                // print kResults
                if (e == ColumnK.kxx || e == ColumnK.kxy || e == ColumnK.kts || e == ColumnK.ktw)
                {
                    // The four lower-case columns read only _kResults: ColumnK.kts takes value.kxx
                    // and ColumnK.ktw takes value.kxy, so a kts table shows the same numbers as a
                    // kxx table.
                    foreach (kResults value in _kResults)
                    {
                        // If building a row throws, Lines.Add is not reached, so that result gets
                        // no row and the loop continues with the next result.
                        try
                        {

                            // Each result gets a new list, so no two rows in Lines share a cell
                            // list.
                            line = new List<LineObject>
                            {
                                new LineObject()
                                {
                                    CellElement = UnitsHelper.GetDisplay(value.Z, unitSettings.RobotStructureDimension),
                                    ColumnSpan = 1
                                }
                            };

                            // The 0.0 default would remain only if e matched neither inner test,
                            // which cannot happen inside this branch.
                            double displayValue = 0.0;
                            if (e == ColumnK.kxx || e == ColumnK.kts)
                                displayValue = value.kxx;
                            else if (e == ColumnK.kxy || e == ColumnK.ktw)
                                displayValue = value.kxy;

                            line.Add(new LineObject()
                            {
                                CellElement = UnitsHelper.GetDisplay(displayValue, unitSettings.RobotForceByLength),
                                ColumnSpan = 1
                            });

                            Lines.Add(line);
                        }
                        catch (System.Exception e1)
                        {
                        }
                    }
                }
                else
                {
                    // Any ColumnK value outside both groups of four leaves Lines as an empty list.
                    if (e == ColumnK.Kxx || e == ColumnK.Kxy || e == ColumnK.Kts || e == ColumnK.Ktw)
                    {
                        // print KResults
                        foreach (KResults value in _KResults)
                        {
                            try
                            {
                                line = new List<LineObject>
                                {
                                    new LineObject()
                                    {
                                        CellElement = UnitsHelper.GetDisplay(value.Z, unitSettings.RobotStructureDimension),
                                        ColumnSpan = 1
                                    }
                                };

                                double displayValue = 0.0;
                                // Upper-case columns mirror the lower-case mapping: Kxx and Kts
                                // read value.Kxx, Kxy and Ktw read value.Kxy, and the value is
                                // formatted in stress units instead of force per length.
                                if (e == ColumnK.Kxx || e == ColumnK.Kts)
                                    displayValue = value.Kxx;
                                else if (e == ColumnK.Kxy || e == ColumnK.Ktw)
                                    displayValue = value.Kxy;

                                line.Add(new LineObject()
                                {
                                    CellElement = UnitsHelper.GetDisplay(displayValue, unitSettings.RobotStress),
                                    ColumnSpan = 1
                                });
                                Lines.Add(line);
                            }
                            catch (System.Exception e1)
                            {
                            }
                        }
                    }
                }
            }
        }

        public List<List<LineObject>> Lines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return linesValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                linesValue = value;
            }
        }
    }
}
