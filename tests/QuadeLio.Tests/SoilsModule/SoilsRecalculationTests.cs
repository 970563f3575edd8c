using System.Collections.Generic;
using System.Linq;
using GeoSoilProfile;
using QuadeLio.Tests.ResultsModule;
using ResultsModule;
using Xunit;

namespace QuadeLio.Tests.SoilsModule
{
    /// <summary>
    /// The Soils tab (SoilsViewModel) hears the shared data service: a change raised under a layer's
    /// name recalculates the results, a change of the water ("WaterLevel", "IsWaterPresent") runs
    /// WaterChangeCommand, which resets them, and then recalculates them. The view model cannot
    /// load under Mono (its base holds the database and filter windows in fields), so the test
    /// reaches the program code it joins: the names the data service raises, the reset and the
    /// recalculation. The results read the shared pile model, so the test shares the Robot
    /// collection.
    /// </summary>
    [Collection("Robot session")]
    public class SoilsRecalculationTests
    {
        [Fact]
        public void ASoilChangeComesUnderTheLayersNameAWaterChangeAsTheWaterWhoseResultsAreResetAndRecalculated()
        {
            ResultsService results = ResultsServiceTests.Profile(out GeoDataService soils, out _);
            results.CalculateResults();
            var heard = new List<string>();
            soils.PropertyChanged += (sender, e) => heard.Add(e.PropertyName);

            soils.GetCollection()[1].G_Eo = 90000;
            Assert.Contains("G_Eo", heard);
            Assert.DoesNotContain("IsWaterPresent", heard);
            Assert.DoesNotContain("WaterLevel", heard);

            heard.Clear();
            soils.IsWaterPresent = false;
            Assert.Equal(new[] { "IsWaterPresent" }, heard);
            Assert.Equal(3, results.CalculatedResults.Count);
            results.CalculatedResults[0].Sn = 0.5;
            results.CheckIfOrginal(0, 7);
            results.ResetSoilCollectionData();
            results.CalculateResults();
            // No water: the sand is one row again, and the user's Sn is gone.
            Assert.Equal(new[] { -3.0, -10 }, results.CalculatedResults.Select(r => r.Z));
            Assert.False(results.CalculatedResults[0].IsSnUserModified);
            Assert.Equal(results.DefaultValuesCollection[0].Sn, results.CalculatedResults[0].Sn);
        }
    }
}
