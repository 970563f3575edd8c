using System.Collections.ObjectModel;
using System.Linq;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using ResultsModule;

namespace QuadeLio.Tests.MenuModule
{
    /// <summary>A project as the soils and piles screens leave it: two layers and a square pile.</summary>
    internal static class Project
    {
        public static ResultsService ClayOverSand(out PileDataModel pile)
        {
            var soils = new GeoDataService();
            ObservableCollection<GeoSoilDataModel> layers = soils.GetCollection();
            layers.Add(new GeoSoilDataModel(null));
            QuadeLio.Tests.ResultsModule.ResultsServiceTests.Layer(layers, 1, "Clay", "C", true, 3, 0.3, 20000, 27000, 20000, 0.3, 30, 0);
            QuadeLio.Tests.ResultsModule.ResultsServiceTests.Layer(layers, 2, "Sand", "S", false, 7, 0.6, 18500, 26500, 60000, 0.25, 50, 2500);

            pile = PileDataModel.GetPileModel();
            pile.CurrentType = PileDataModel.AllTypes.T01_PrefabricatedReinforcedConcrete;
            pile.CurrentTechnologie = PileDataModel.AllTechnologies.T00_BeatenIn;
            pile.CurrentSection = PileDataModel.AllSections.S01_Square;
            pile.Square_A = 0.4;
            pile.Length = 8;
            pile.LevelOfCap = 0;
            pile.SupportsDist_A = 1;
            pile.CurrentSupportsDistribution = PileDataModel.AllSupportsDistributions.NoHI;
            pile.M = 2;
            pile.N = 3;
            pile.R11 = pile.R12 = 1.2;
            pile.R21 = pile.R22 = 1.5;
            return new ResultsService(soils);
        }

        public static string[] SoilNames(IResultsService results)
        {
            return results.GetGeoDataService.GetCollection().Select(l => l.G_Name).ToArray();
        }
    }
}
