/*
 * Declares the results contract. Soil data arrives through SetSoilsModel as an IGeoDataService,
 * and observable collections expose paired KResults and kResults lists for the plain, x and t
 * variants, next to pile parameters, default values and water settings. It inherits
 * INotifyPropertyChanged for binding and IResultsValidation, so an implementer must also supply
 * the validation checks.
 */
using System.Collections;
using System.Collections.Generic;
using GeoSoilProfile;
using GeoSoilProfile.SoilViewer;
using System.Collections.ObjectModel;
using ResultsModule.Component;
using System.Windows;
using GeoSoilDatabase.DB;
using System.ComponentModel;

namespace ResultsModule
{
    /// <summary>
    /// The handler receives the sender and a string name, the same kind of name string that
    /// RecalculateAfter takes.
    /// </summary>
    public delegate void KChangedHandler(object sender, string name);
    public interface IResultsService : INotifyPropertyChanged, IResultsValidation
    {
        void SetSoilsModel(IGeoDataService geoDataService);        
        void CalculateResults();
        void ResetSoilCollectionData();
        void CalculateKt(PileDataModel pile);       
        /// <summary>
        /// Recalculates what a pile value raised by KChanged under its own name feeds; false when
        /// no calculation reads it.
        /// </summary>
        bool RecalculateAfter(PileDataModel pile, string name);

        int currentRow { get; }
        int currentColumn { get; }
        
        void CheckIfOrginal(int row, int column);
        void SelectedCell(int row, int column);

        ObservableCollection<KResults> KResults { get; set; }
        ObservableCollection<kResults> kResults { get; set; }
        
        ObservableCollection<KResults> KxResults { get; set; }
        ObservableCollection<kResults> kxResults { get; set; }
        
        ObservableCollection<KResults> KtResults { get; set; }
        ObservableCollection<kResults> ktResults { get; set; }

        ObservableCollection<KResults> KResultsFiltered { get; set; }
        /// <summary>
        /// The new() constraint lets the method create a fresh T. IStructuralEquatable on K lets
        /// items be compared by content, as arrays and tuples can be.
        /// </summary>
        T FilterCollection<T, K>(T collection)
            where T : IList<K>, new()
            where K : IStructuralEquatable;

        ObservableCollectionExtended<CalculationDataModel> CalculatedResults { get; set; }

        ObservableCollection<PileDataModel> PileParameters { get; set; }
        List<ResultsService.DefaultValues> DefaultValuesCollection { get; set; }
        bool IsWaterPresent { get; set; }
        double WaterLevel { get; set; }

        int SelectedKResults { get; set; }
        bool kResultsFilterEnabled { get; set; }

        DependencyObject ViewFromGUI { get; set; }

        bool IsAnySoil { get; }
        IGeoDataService GetGeoDataService { get; set; }

        List<KResults> ProduceKtResults(PileDataModel pileDataModel);
        List<KResults> ProduceKxResults(PileDataModel pileDataModel);
        /// <summary>
        /// Takes a KResults list next to the pile, so a caller passes a list such as the one the
        /// matching ProduceKxResults or ProduceKtResults call returns.
        /// </summary>
        List<kResults> ProducekxResults(PileDataModel pileDataModel, List<KResults> KxResults);
        List<kResults> ProducektResults(PileDataModel pileDataModel, List<KResults> KtResults);

        void CopySelected(IResultsService resultsService);
    }
}
