namespace ResultsModule
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using GeoSoilDatabase.DB;
    using GeoSoilProfile;
    using GeoSoilProfile.SoilViewer;
    using ResultsModule.Component;
    using ResultsModule.Resource;

    /// <summary>
    /// The service as the program builds it, and the joins of its pieces. The pieces come from
    /// several versions that name the same steps differently: each step name below calls the
    /// method that does the step.
    /// </summary>
    public partial class ResultsService
    {
        /// <summary>Built by the container with the shared soil-data service.</summary>
        public ResultsService(IGeoDataService geoDataService)
        {
            this.InitializeDefaultValues();
            this.SetSoilsModel(geoDataService);
        }

        /// <summary>No cell of the tables is selected yet.</summary>
        private void InitializeDefaultValues()
        {
            this.SelectedCell(-1, -1);
        }

        #region The state that only the other pieces use

        // The Kx points being built, the water, the start layer, the selected cell, the chart
        // refresh switch and the last γ' computed.
        private ObservableCollection<KResults> kxPoints = new ObservableCollection<KResults>();
        private bool isWaterPresent;
        private double waterLevel;
        private int startLayerNumber;
        private int selectedRow, selectedColumn;
        private bool kxChartRefresh;
        private double? lastGammaPrim;

        #endregion

        #region The steps under the names of the other pieces

        // Per soil row: Fi, γ' (saturated rows), Hzi, tg α, A2 and Sn, and its Kx points.
        private double GetFi(CalculationDataModel layer) => CalculateK(layer);
        private double? GetGammaPrim(CalculationDataModel layer) => SaturatedSilts(layer);
        private double? CalculateGammaPrim(CalculationDataModel layer) => SaturatedSilts(layer);
        private double GetHzi(CalculationDataModel layer, ObservableCollection<CalculationDataModel> layers) => LayersAboveOneMetterInThickness(layer, layers);
        private double CalculateTangensAlpha(double idIl, bool isCohesive) => GetIdIl(idIl, isCohesive);
        private double GetCohesiveSoilFactor(double idIl, bool isCohesive) => GetIdIl(idIl, isCohesive);
        private double CalculateA2(CalculationDataModel layer) => GetKxs(layer);
        private double CalculateSn(CalculationDataModel layer, PileDataModel pile) => MultiplierKForPileFrictionForce(layer, pile);
        private void CalculateInitialValuesOfArrays(PileDataModel pile, CalculationDataModel layer, ObservableCollection<KResults> points) => CalculateKx(pile, layer, points);
        private void AddLayerKxResults(PileDataModel pile, CalculationDataModel layer, ObservableCollection<KResults> points) => CalculateKx(pile, layer, points);
        private ObservableCollection<KResults> UpdateDisplayIncrement(ObservableCollection<KResults> points, double level) => CalculateHypothesis(points, level);
        private static double GetDifferenceBetweenNumbers(double a, double b) => Min(a, b);

        // The reference level (as a level, negative downward), the interpolation level below the
        // weak layers and its offset hz, the depth of a level; the rows follow the soil layers.
        private double GetInterpolationLevel(ObservableCollectionExtended<CalculationDataModel> layers) => -SumOfNonLoamsAndSoilThicknessBelowCap(layers);
        private double GetInterpolationLevel(bool isInterpolDefiniedByUser, int startUmNumber) => CalculateInValidateRowData(isInterpolDefiniedByUser, startUmNumber);
        private double LungthOfOnePileFoundation() => ClayLiquidity();
        private double LungthOfOnePileFoundation(int index) => ClayLiquidity(index);
        private double GetInterpolationOffset() => ClayLiquidity();
        private static double CalculatePileDepth(double level) => Abs(level);
        private static void AddItemAt(object layers, int index) => RemoveCalculationAt(layers, index);
        private static void UpdateGeoData(IGeoDataService geoDataService, bool isDrawingDisabled) => SetDrawingDisabled(geoDataService, isDrawingDisabled);

        /// <summary>
        /// The Kt step of the calculation and of the pile screen ("CalculateKt"): the profile of
        /// ProduceKtResults and its springs at the supports, zero below an enlarged base.
        /// </summary>
        public void CalculateKt(PileDataModel pileDataModel)
        {
            KtResults = new ObservableCollection<KResults>(ProduceKtResults(pileDataModel));
            ktResults = new ObservableCollection<kResults>(ProducektResults(pileDataModel, KtResults.ToList()));
            UpdateResultsTables();
        }

        // The pile values that the results screen's grid sets, under the names their setters raise
        // by KChanged: the Kt step reads the m factors (grid columns 21, 22 and 23), the toe
        // springs the others. The values that the calculation writes itself (Kp, Kb, Krx, Kry,
        // Rs, Rw and their ratios) are in neither list, so they start no calculation again.
        private static readonly string[] KtInputs = { "M1s", "M1w", "M2_is_user_modified" };
        private static readonly string[] ResultsInputs = { "Sp", "S0", "Ap", "Ipx", "Ipy" };

        /// <summary>
        /// The results screen's answer to a changed pile value: Kt for an m factor, whose user
        /// flag is first checked as the grid checks its column (the grid checks it before the
        /// value is written), the whole results for a value of the toe springs; false for a name
        /// that no calculation reads.
        /// </summary>
        public bool RecalculateAfter(PileDataModel pileDataModel, string name)
        {
            int column = Array.IndexOf(KtInputs, name);
            if (column >= 0)
            {
                CheckIfOrginal(0, 21 + column);
                CalculateKt(pileDataModel);
                return true;
            }
            if (ResultsInputs.Contains(name))
            {
                CalculateResults();
                return true;
            }
            return false;
        }

        /// <summary>Tells the screen that the profiles and the springs were computed anew.</summary>
        private void UpdateResultsTables()
        {
            OnPropertyChanged("KResults");
            OnPropertyChanged("KResultsFiltered");
            OnPropertyChanged("kResults");
        }

        /// <summary>The filtered profile is built on each read: the screen reads it anew.</summary>
        private void Collect_kresults_forFilterEnabled()
        {
            OnPropertyChanged("KResultsFiltered");
        }

        /// <summary>The wait cursor over the program while the results are computed, or none.</summary>
        private static void SetWaitCursor(bool wait)
        {
            SetOverrideCursor(wait ? System.Windows.Input.Cursors.Wait : null);
        }

        #endregion
    }
}
