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
    /// several versions that name the same state and the same steps differently: each name below
    /// reads and writes the state that ResultsService.cs keeps and its readers use, or calls the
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

        #region The state under the names of the other pieces

        // The soil rows, their computed values, the soil layers and the pile.
        private ObservableCollectionExtended<CalculationDataModel> LPHLPONFEACNNKOCEDHPCKBOFNAJLKGLAPHP { get { return _CalculatedResults; } set { _CalculatedResults = value; } }
        private ObservableCollectionExtended<CalculationDataModel> results { get { return _CalculatedResults; } set { _CalculatedResults = value; } }
        private List<DefaultValues> GIMADNMHNOMIGLLIHKNAEENHEGFPEOMIGCIM { get { return DefaultValuesCollection; } }
        private List<DefaultValues> kResultsDefaultValueA { get { return DefaultValuesCollection; } set { DefaultValuesCollection = value; } }
        private ObservableCollection<GeoSoilDataModel> CGBFJJNEKHILDAPEHHEFFBGIANNMNEMEBENF { get { return _SoilData; } set { _SoilData = value; } }
        private ObservableCollection<PileDataModel> KCLBHDALGEFOEINCNCHCFMCACLKCOPIFPBNN { get { return _PileParameters; } set { _PileParameters = value; } }

        // The Kx and Kt profiles, their springs at the supports, the points being built, the
        // selection between Kx and Kt and the names of its chart axes.
        private ObservableCollection<KResults> FBDDJAHPCEFGHMOCEJOGOKAAIKHJHJEBFFFG { get { return kResults_v; } }
        private ObservableCollection<KResults> kResultsCopy { get { return kResults_v; } set { kResults_v = value; } }
        private ObservableCollection<KResults> kResultsAll { get { return kResults_m; } set { kResults_m = value; } }
        private ObservableCollection<kResults> GLEGGJOMMDIABBDEPKLLNJHCCLOCFGJIIKKD { get { return kxResults_v; } }
        private ObservableCollection<kResults> kResultsL { get { return kxResults_v; } set { kxResults_v = value; } }
        private ObservableCollection<kResults> ECENDBGCJNDBJIHPOJPKPBLAKPHJFIMPNNDC { get { return kxResults_m; } }
        private ObservableCollection<kResults> kResultsN { get { return kxResults_m; } set { kxResults_m = value; } }
        private ObservableCollection<KResults> kxPoints = new ObservableCollection<KResults>();
        private ObservableCollection<KResults> kResultsTemp { get { return kxPoints; } set { kxPoints = value; } }
        private ObservableCollection<KResults> kResultsTempAll { get { return kResults_filtered; } set { kResults_filtered = value; } }
        private int JPAEDDGFHKHHCKNPFCMLIHHGOGADILPNNGHM { get { return _SelectedKResults; } }
        private ObservableCollection<string> PBLKIICCIGEACJHMHJCDMOMHIMGOMIMFJGLC { get { return _ResultNames; } }
        private ObservableCollection<string> kResultsDefaultValue { get { return _ResultNames; } set { _ResultNames = value; } }

        // The reference level (the top of the first bearing layer), the water, the start layer, the
        // selected cell, the chart refresh switch, the last γ' computed and the unit weight of water.
        private double LMHAMBJCEHKLNGDDFDLIJNNAFKHCJFPAPNHI { get { return _ReferenceDepth; } set { _ReferenceDepth = value; } }
        private bool isWaterPresent;
        private double waterLevel;
        private int startLayerNumber;
        private int selectedRow, selectedColumn;
        private bool kxChartRefresh;
        private double? lastGammaPrim;
        private double FIMEEMLADAPHJFBNPIPOOOGEIMJHKJLOMJGJ { get { return RHO_W; } }

        // The tooltips of the profile (left) and spring (right) columns, for Kx and for Kt (_m).
        private string kxxLeftToolTip { get { return ResultsModuleStrings.ResultsModule_Kxx_Left_ToolTip; } }
        private string kxxLeftToolTip_m { get { return ResultsModuleStrings.ResultsModule_Ks_Left_ToolTip; } }
        private string kxyLeftToolTip { get { return ResultsModuleStrings.ResultsModule_Kxy_Left_ToolTip; } }
        private string kxyLeftToolTip_m { get { return ResultsModuleStrings.ResultsModule_Kw_Left_ToolTip; } }
        private string kxxRightToolTip_R { get { return ResultsModuleStrings.ResultsModule_kxx_Right_ToolTip; } }
        private string kxxRightToolTip_R_m { get { return ResultsModuleStrings.ResultsModule_ks_Right_ToolTip; } }
        private string kxyRightToolTip_R { get { return ResultsModuleStrings.ResultsModule_kxy_Right_ToolTip; } }
        private string kxyRightToolTip_R_m { get { return ResultsModuleStrings.ResultsModule_kw_Right_ToolTip; } }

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
