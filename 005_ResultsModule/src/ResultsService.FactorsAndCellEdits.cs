/*
 * Derives pile-soil factors and tracks which grid cells the user has changed from their defaults.
 * GetIdIl maps il to an IdIl value by bands, and GetKxs builds the Kxs factor from IdIl, HbDw and
 * the moisture type, but only for open steel pipe piles. The cell position is stored through
 * SelectedCell or the currentRow and currentColumn properties. CheckIfOrginal reads that position
 * when called without arguments and sets the matching user-modified flag. It compares a row value
 * with DefaultValuesCollection, or a pile user value with its calculated value. Item property
 * changes trigger a full recalculation with drawing suspended, and RefreshKxResults pushes K
 * results through a GeoLayerCollection into the caller's collection.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;

using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using System.Windows.Controls;
using System.Windows.Threading;

using GeoCommonUtils;
using ResultsModule.Component;
using GeoSoilProfile;
using GeoSoilDatabase.Resource;
using SoilViewer = GeoSoilProfile.SoilViewer;


namespace ResultsModule
{
    public partial class ResultsService : IResultsValidation, IResultsService, ISerializable, INotifyPropertyChanged
    {
        #region public properties

        /// <summary>
        /// Does nothing unless the incoming K results and the pile's SupportsDistribution both hold
        /// at least one entry. The target collection is passed by ref, so Refresh_kxResults can
        /// swap the instance the caller holds.
        /// </summary>
        void RefreshKxResults(System.Collections.ObjectModel.ObservableCollection<SoilViewer.KResults> _KResults, ref System.Collections.ObjectModel.ObservableCollection<SoilViewer.kResults> e)
        {
            if (_KResults != null && _KResults.Count > 0
                && pileDataModel.SupportsDistribution != null && pileDataModel.SupportsDistribution.Count > 0)
            {
                GeoLayerCollection _data = new GeoLayerCollection(_KResults, pileDataModel.SupportsDistribution);

                _data.Refresh_kxResults(ref e);
                // Runs only after the refresh, and only while kResultsFilterEnabled is set.
                if (kResultsFilterEnabled)
                {
                    Collect_kresults_forFilterEnabled();
                }

            }


        }


        #endregion
        /// <summary>
        /// Bands are closed at the top, so for loose soil il 0.5 gives 0.07, not 0.017. Any il
        /// above the last band (1 for loose, 0.8 otherwise) leaves the result at 0.
        /// </summary>
        private double GetIdIl(double il, bool loose)
        {

            double IdIl = 0;

            if (loose)
            {
                // Every il at or below 0, negatives included, falls in this first band.
                if (il <= 0)
                {
                    IdIl = 0.105;
                }
                else if (il <= 0.5)
                {
                    IdIl = 0.07;
                }
                else if (il <= 1)
                {
                    IdIl = 0.017;
                }
            }
            else
            {
                // Non-loose soil has no lower bound, so a negative il also gets 0.087. For
                // example, il 0.5 lands in the middle band and gives 0.105.
                if (il <= 0.333)
                {
                    IdIl = 0.087;
                }
                else if (il <= 0.667)
                {
                    IdIl = 0.105;
                }
                else if (il <= 0.8)
                {
                    IdIl = 0.123;
                }
            }
            return IdIl;
        }

        /// <summary>
        /// Every pile type except T03_SteelPipeOppened gets the default 1. Because the HbDw &gt;=
        /// 17 test comes before the moisture-type formulas, those formulas only ever see an HbDw
        /// below 17.
        /// </summary>
        private double GetKxs(CalculationDataModel CalculationDataModel)
        {
            double e_50, L31_60, Kxs = 1;

            if (pileDataModel.CurrentType != PileDataModel.AllTypes.T03_SteelPipeOppened)
            {
                return Kxs;
            }

            // HbDw is read once here and feeds every non-cohesive formula below.
            double L32_8 = HbDw;

            if (CalculationDataModel.IsCohesive)
            {
                // Cohesive soil gets 0.8 when IdIl is 0.5 or less and keeps 1 otherwise. HbDw
                // plays no part in this case.
                if (CalculationDataModel.IdIl <= 0.5)
                {
                    Kxs = 0.8;
                }
                return Kxs;
            }

            // From HbDw 17 upward the factor depends only on IdIl. For example, IdIl 0.6 gives
            // 0.62 + 0.2 / 10 = 0.64.
            if (L32_8 >= 17.0)
            {
                Kxs = 0.62 + ((CalculationDataModel.IdIl - 0.4) / 10);
                return Kxs;
            }

            // Below an IdIl of 0.7 the factor is scaled from 0.61 by IdIl. For example, S2
            // with HbDw 10 gives L31_60 = 0.39, and IdIl 0.5 then gives 0.61 - 0.22 * 0.1 * 3 =
            // 0.544.
            if (CalculationDataModel.IdIl < 0.7)
            {
                e_50 = 0.61;
                // Same three formulas as the IdIl >= 0.7 branch below. The second moisture type is
                // matched against Strings.Combo_DB_MoistureType3 here but against
                // BaseAccessor.StrGetValue(166) there. Matching is exact and case-sensitive, and
                // any unmatched or null type falls to the last formula.
                if (String.Equals(CalculationDataModel.MoistureType, "S2"))
                {
                    L31_60 = 0.27 + ((L32_8 - 4d) * 0.02);
                }
                else if (String.Equals(CalculationDataModel.MoistureType, Strings.Combo_DB_MoistureType3))
                {
                    L31_60 = 0.27 + ((L32_8 - 6d) * 0.025);
                }
                else
                {
                    L31_60 = 0.27 + ((L32_8 - 5d) * 0.02);
                }
                // An IdIl under 0.4 turns (IdIl - 0.4) negative and lifts the factor above 0.61.
                // For example, L31_60 0.39 with IdIl 0.3 gives 0.61 + 0.22 * 0.1 * 3 = 0.676.
                Kxs = 0.61 - (e_50 - L31_60) * (CalculationDataModel.IdIl - 0.4) * 3;
                return Kxs;
            }

            // From IdIl 0.7 the factor follows HbDw and the moisture type. For example, S2 with
            // HbDw 10 gives 0.27 + 6 * 0.02 = 0.39.
            if (String.Equals(CalculationDataModel.MoistureType, "S2"))
            {
                Kxs = 0.27 + ((L32_8 - 4d) * 0.02);
            }
            else if (String.Equals(CalculationDataModel.MoistureType, BaseAccessor.StrGetValue(166)))
            {
                Kxs = 0.27 + ((L32_8 - 6d) * 0.025);
            }
            else
            {
                Kxs = 0.27 + ((L32_8 - 5d) * 0.02);
            }
            return Kxs;
        }

        /// <summary>
        /// Clears only the calculated rows; a null or already empty collection is left as it is.
        /// DefaultValuesCollection is not touched.
        /// </summary>
        public void ResetSoilCollectionData()
        {
            if (_CalculatedResults != null && _CalculatedResults.Count > 0)
            {
                _CalculatedResults.Clear();
            }
        }

        #region monitor changes of current cell in the datagrid

        /// <summary>
        /// currentRow and currentColumn share their storage with SelectedCell. A -1 in either makes
        /// a CheckIfOrginal call without arguments return without doing anything.
        /// </summary>
        public int currentRow
        {
            get
            {
                return selectedRow;
            }
            set { selectedRow = value; }
        }
        public int currentColumn
        {
            get
            {
                return selectedColumn;
            }
            set { selectedColumn = value; }
        }
        /// <summary>
        /// Stores the cell that a CheckIfOrginal call without arguments will check.
        /// </summary>
        public void SelectedCell(int row, int column)
        {
            this.selectedRow = row;
            this.selectedColumn = column;
        }

        /// <summary>
        /// If either argument is passed, both are taken as given. So CheckIfOrginal(2) checks row 2
        /// with column -1, which matches no case in either switch and changes nothing.
        /// </summary>
        public void CheckIfOrginal(int row = -1, int column = -1)
        {
            // These locals hide the currentRow and currentColumn properties, so the stored
            // position is read through selectedRow and selectedColumn instead.
            int currentColumn, currentRow;

            if (row != -1 || column != -1)
            {
                currentColumn = column;
                currentRow = row;
            }
            else
            {
                currentRow = selectedRow;

                if (currentRow == -1) return;

                currentColumn = selectedColumn;

                if (currentColumn == -1) return;
            }

            // currentRow indexes both collections, so it must be in range of each. The values are
            // compared with ==, so only an exactly equal value counts as unmodified.
            if (CalculatedResults.Count > 0 && DefaultValuesCollection.Count > 0)
            {
                #region CalculatedResults

                bool isGammaIL_CPEqual, isGammaPrimEqual, isM2Equal,
                    isM3Equal, isIdilEqual, isDMinEqual;
                // Grid columns map to fields as follows: 3 GammaPrim, 4 Zc, 7 Sn, 8 Ss, 9 Sw and
                // 11 A2. Any other column leaves the row flags untouched.
                switch (currentColumn)
                {
                    // Each case sets the flag to the inverse of the equality, so editing a value
                    // back to its default clears the flag again.
                    case 3:
                        isGammaPrimEqual = CalculatedResults[currentRow].GammaPrim
                                         == DefaultValuesCollection[currentRow].GammaPrim;
                        if (isGammaPrimEqual)
                        {
                            CalculatedResults[currentRow].IsGammaPrimUserModified = false;
                            break;
                        }
                        else
                        {
                            CalculatedResults[currentRow].IsGammaPrimUserModified = true;
                            break;
                        }
                    case 4:
                        isGammaIL_CPEqual = CalculatedResults[currentRow].Zc
                                          == DefaultValuesCollection[currentRow].Zc;
                        if (isGammaIL_CPEqual)
                        {
                            CalculatedResults[currentRow].IsZcUserModified = false;
                            break;
                        }
                        else
                        {
                            CalculatedResults[currentRow].IsZcUserModified = true;
                            break;
                        }
                    case 7:
                        isIdilEqual = CalculatedResults[currentRow].Sn
                                    == DefaultValuesCollection[currentRow].Sn;
                        if (isIdilEqual)
                        {
                            CalculatedResults[currentRow].IsSnUserModified = false;
                            break;
                        }
                        else
                        {
                            CalculatedResults[currentRow].IsSnUserModified = true;
                            break;
                        }
                    case 8:
                        isDMinEqual = CalculatedResults[currentRow].Ss
                                    == DefaultValuesCollection[currentRow].Ss;
                        if (isDMinEqual)
                        {
                            CalculatedResults[currentRow].IsSsUserModified = false;
                            break;
                        }
                        else
                        {
                            CalculatedResults[currentRow].IsSsUserModified = true;
                            break;
                        }
                    case 9:
                        isM2Equal = CalculatedResults[currentRow].Sw
                                  == DefaultValuesCollection[currentRow].Sw;
                        if (isM2Equal)
                        {
                            CalculatedResults[currentRow].IsSwUserModified = false;
                            break;
                        }
                        else
                        {
                            CalculatedResults[currentRow].IsSwUserModified = true;
                            break;
                        }
                    case 11:
                        isM3Equal = CalculatedResults[currentRow].A2
                                  == DefaultValuesCollection[currentRow].A2;
                        if (isM3Equal)
                        {
                            CalculatedResults[currentRow].IsA2UserModified = false;
                            break;
                        }
                        else
                        {
                            CalculatedResults[currentRow].IsA2UserModified = true;
                            break;
                        }
                }
                #endregion
            }

            #region pile dataModel
            // The pile-level checks run even when the row collections are empty. Column 23
            // compares the user M2 with GetM2_calculated(), 22 the user M1w with
            // GetM1w_calculated(), and 21 the user M1s with GetM1s_calculated().
            switch (currentColumn)
            {
                // These flags belong to the pile, not to a row, so any row with column 21, 22 or
                // 23 updates the same flag.
                case 23: if (pileDataModel.GetM2_user() != pileDataModel.GetM2_calculated())
                    { pileDataModel.IsM2UserModified = true; }
                    else
                    { pileDataModel.IsM2UserModified = false; }
                    break;
                case 22: if (pileDataModel.GetM1w_user() != pileDataModel.GetM1w_calculated())
                    { pileDataModel.IsM1wUserModified = true; }
                    else
                    { pileDataModel.IsM1wUserModified = false; }
                    break;
                case 21: if (pileDataModel.GetM1s_user() != pileDataModel.GetM1s_calculated())
                    { pileDataModel.IsM1sUserModified = true; }
                    else
                    { pileDataModel.IsM1sUserModified = false; }
                    break;
                default: break;

            }
            #endregion
        }

        /// <summary>
        /// IsDrawingDisabled is raised for the duration of the recalculation and lowered once
        /// CalculateModel returns.
        /// </summary>
        public void solisDataModel_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change, whatever the sender or property name, starts a full
            // CalculateModel over _CalculatedResults.
            geoDataService.IsDrawingDisabled = true;

            this.CalculateModel(_CalculatedResults);

            // If CalculateModel throws, this line is not reached and IsDrawingDisabled stays true.
            geoDataService.IsDrawingDisabled = false;
        }

        #endregion
    }
}
