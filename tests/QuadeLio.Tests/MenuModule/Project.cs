using System.Linq;
using ResultsModule;

namespace QuadeLio.Tests.MenuModule
{
    /// <summary>A project as the soils and piles screens leave it: the results tests' two layers and a square pile in a group.</summary>
    internal static class Project
    {
        public static ResultsService ClayOverSand(out PileDataModel pile)
        {
            ResultsService results = QuadeLio.Tests.ResultsModule.ResultsServiceTests.Profile(out _, out pile);
            pile.CurrentSection = PileDataModel.AllSections.S01_Square;
            pile.Square_A = 0.4;
            pile.M = 2;
            pile.N = 3;
            pile.R11 = pile.R12 = 1.2;
            pile.R21 = pile.R22 = 1.5;
            return results;
        }

        public static string[] SoilNames(IResultsService results)
        {
            return results.GetGeoDataService.GetCollection().Select(l => l.G_Name).ToArray();
        }
    }
}
