using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using ResultsModule;
using Xunit;

namespace QuadeLio.Tests.SoilsModule
{
    /// <summary>
    /// The Soils tab (SoilsViewModel) listens to the shared data service, which relays every layer's
    /// change to its ChangeSoils: a soil change recalculates the results, a water change resets them.
    /// The view model cannot load under Mono: its base GeoSoilViewModelBase holds the database and
    /// filter windows (PresentationFramework) in fields, and GeoSoilViewModel builds its
    /// CollectionViewSource lists in its constructor. So the test joins one data service and one
    /// results service as the program does and makes ChangeSoils' and LoadRows' calls here. The
    /// results read the shared pile model, so the test shares the Robot collection.
    /// </summary>
    [Collection("Robot session")]
    public class SoilsRecalculationTests
    {
        /// <summary>SoilsViewModel.ChangeSoils, with the base handler's work handed in.</summary>
        private sealed class SoilsTab
        {
            private readonly ResultsService results;
            public bool IsCalculationEnabled = true;
            public int Calculations;
            public Action<string> BaseChangeSoils = name => { };

            public SoilsTab(GeoDataService soils, ResultsService results)
            {
                this.results = results;
                soils.PropertyChanged += ChangeSoils;
            }

            private void ChangeSoils(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "WaterLevel" || e.PropertyName == "IsWaterPresent")
                {
                    results.ResetSoilCollectionData();
                    return;
                }
                bool isCalculating = IsCalculationEnabled;
                IsCalculationEnabled = false;
                BaseChangeSoils(e.PropertyName);
                if (isCalculating)
                {
                    results.CalculateResults();
                    Calculations++;
                }
                IsCalculationEnabled = isCalculating;
            }
        }

        /// <summary>Fills the named last row and appends a new empty row, as the editor's ChangeSoils does.</summary>
        private static void Fill(ObservableCollection<GeoSoilDataModel> layers, bool cohesive, double h, double idIl, double gammaD, double e0, double t, double q)
        {
            GeoSoilDataModel row = layers.Last();
            row.H = h;
            row.G_Symbol = cohesive ? "Gp" : "Ps";
            row.G_MoistureType = "m";
            row.G_IsCohesive = cohesive;
            row.G_IDIL = idIl;
            row.G_GammaD = gammaD;
            row.G_GammaS = 26500;
            row.G_Eo = e0;
            row.G_Ni = 0.3;
            row.G_CapacityT = t;
            row.G_CapacityQ = q;
            row.G_CalcMet = "A";
            layers.Add(new GeoSoilDataModel(row));
        }

        [Fact]
        public void ASoilChangeRecalculatesOnceALoadOnceAtTheEndAndTheWaterResets()
        {
            var soils = new GeoDataService();
            ObservableCollection<GeoSoilDataModel> layers = soils.GetCollection();
            layers.Add(new GeoSoilDataModel(null));
            layers.Last().G_Name = "Clay";
            Fill(layers, true, 3, 0.3, 20000, 20000, 30, 0);
            var saved = new MemoryStream();
            new BinaryFormatter().Serialize(saved, soils);

            PileDataModel pile = PileDataModel.GetPileModel();
            pile.CurrentType = PileDataModel.AllTypes.T01_PrefabricatedReinforcedConcrete;
            pile.CurrentTechnologie = PileDataModel.AllTechnologies.T00_BeatenIn;
            pile.CurrentSection = PileDataModel.AllSections.S00_Circular;
            pile.Circle_D = 0.6;
            pile.Circle_Dp = 0.6;
            pile.Length = 8;
            pile.LevelOfCap = 0;
            pile.SupportsDist_A = 1;
            pile.CurrentSupportsDistribution = PileDataModel.AllSupportsDistributions.NoHI;
            pile.M = 1;
            pile.N = 1;
            var results = new ResultsService(soils);
            var tab = new SoilsTab(soils, results);

            // Sand picked in the empty row: the row is filled through a dozen relayed changes, and
            // the calculation sets the service's interpolation level; one calculation, with the sand.
            tab.BaseChangeSoils = name =>
            {
                if (name == "G_Name")
                {
                    Fill(layers, false, 7, 0.6, 18500, 60000, 50, 2500);
                }
            };
            layers.Last().G_Name = "Sand";
            Assert.Equal(1, tab.Calculations);
            Assert.Equal(new[] { -3.0, -10 }, results.CalculatedResults.Select(r => r.Z));
            Assert.Equal(new[] { 3.0, 7 }, results.CalculatedResults.Select(r => r.H));

            // The profile saved before is loaded as LoadRows does: no calculation while its layers
            // are handed over (as CopySelected does), one after.
            tab.IsCalculationEnabled = false;
            saved.Position = 0;
            var loaded = (GeoDataService)new BinaryFormatter().Deserialize(saved);
            layers.Clear();
            foreach (GeoSoilDataModel layer in loaded.GetCollection())
            {
                layers.Add(layer);
                layer.SetNewPreviousModel(layers.Count > 1 ? layers[layers.Count - 2] : null);
            }
            tab.IsCalculationEnabled = true;
            Assert.Equal(1, tab.Calculations);
            results.CalculateResults();
            Assert.Equal(new[] { -3.0 }, results.CalculatedResults.Select(r => r.Z));

            // The water: the results are reset, not recalculated.
            soils.IsWaterPresent = true;
            Assert.Empty(results.CalculatedResults);
            Assert.Equal(1, tab.Calculations);
        }
    }
}
