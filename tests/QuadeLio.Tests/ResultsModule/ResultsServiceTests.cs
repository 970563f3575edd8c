using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using GeoRobot;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using GeoSoilProfile.SoilViewer;
using ResultsModule;
using RobotGeo.ViewModel;
using RobotOM;
using Xunit;

namespace QuadeLio.Tests.ResultsModule
{
    /// <summary>
    /// The results calculation as the soils screen starts it (CalculateResults on the container's
    /// service), its overrides and its send to Robot (its project file is ProjectFileTests'). The
    /// service works on the shared pile model, which reads the Robot data, so these tests share the
    /// Robot collection.
    /// </summary>
    [Collection("Robot session")]
    public class ResultsServiceTests
    {
        /// <summary>
        /// Clay 3 thick over sand 7 thick, the water 5 below the ground (inside the sand), with the
        /// editor's empty last row; a single round pile 0.6 of 8, beaten in, springs every 1.
        /// </summary>
        internal static ResultsService Profile(out GeoDataService soils, out PileDataModel pile)
        {
            soils = new GeoDataService();
            ObservableCollection<GeoSoilDataModel> layers = soils.GetCollection();
            layers.Add(new GeoSoilDataModel(null));
            Layer(layers, 1, "Clay", "Gp", true, 3, 0.3, 20000, 27000, 20000, 0.3, 30, 0);
            Layer(layers, 2, "Sand", "Ps", false, 7, 0.6, 18500, 26500, 60000, 0.25, 50, 2500);
            soils.IsWaterPresent = true;
            // The WaterLevel setter holds the "level too low" message box, which cannot load under
            // Mono; the level is put in its field as the setter would.
            typeof(GeoDataService).GetField("_waterLevel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(soils, -5.0);

            pile = PileDataModel.GetPileModel();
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
            return new ResultsService(soils);
        }

        /// <summary>Names and fills the last (empty) row and appends a new empty row, as the editor does.</summary>
        internal static void Layer(ObservableCollection<GeoSoilDataModel> layers, long id, string name, string symbol, bool cohesive,
            double h, double idIl, double gammaD, double gammaS, double e0, double ni, double t, double q)
        {
            GeoSoilDataModel row = layers.Last();
            row.SetPropertyValue("G_Soil_Name", name);
            row.GUID = id;
            row.G_Symbol = symbol;
            row.G_MoistureType = "m";
            row.G_IsCohesive = cohesive;
            row.H = h;
            row.G_IDIL = idIl;
            row.G_GammaD = gammaD;
            row.G_GammaS = gammaS;
            row.G_Eo = e0;
            row.G_Ni = ni;
            row.G_CapacityT = t;
            row.G_CapacityQ = q;
            layers.Add(new GeoSoilDataModel(row));
        }

        private static double[] Values(IEnumerable<CalculationDataModel> rows, System.Func<CalculationDataModel, double> value)
        {
            return rows.Select(value).ToArray();
        }

        [Fact]
        public void TheSoilRowsProfilesSpringsAndPileValuesFollowTheLayersAndThePile()
        {
            ResultsService results = Profile(out GeoDataService soils, out PileDataModel pile);

            results.CalculateResults();

            // The sand is split at the water: a dry part 2 thick and a saturated part 5 thick.
            ObservableCollection<CalculationDataModel> rows = results.CalculatedResults;
            Assert.Equal(new[] { -3.0, -5, -10 }, Values(rows, r => r.Z));
            Assert.Equal(new[] { 3.0, 2, 5 }, Values(rows, r => r.H));
            Assert.Equal(new[] { false, false, true }, rows.Select(r => r.IsSaturated));
            // Fi by the soil (clay IL 0.3, sand ID 0.6), tg α by the soil, γ' of the saturated sand
            // only: (1 - n)(γs - γw) with n = (γs - γd) / γs.
            Assert.Equal(new[] { 0.35, 0.45, 0.45 }, Values(rows, r => r.Fi));
            Assert.Equal(new[] { 0.07, 0.105, 0.105 }, Values(rows, r => r.TangensAlpha));
            Assert.Null(rows[0].GammaPrim);
            Assert.Equal(18500.0 / 26500 * 16500, rows[2].GammaPrim.Value, 6);
            Assert.Equal(rows.Count, results.DefaultValuesCollection.Count);
            Assert.Equal(Values(rows, r => r.Sn), results.DefaultValuesCollection.Select(d => d.Sn));

            // Kx: a pair of points per row, the saturated row split at the pile toe; its clay value
            // is the product of the pile's group factors, Fi, Sn and E0.
            List<KResults> kx = results.KxResults.ToList();
            Assert.Equal(new[] { 0.0, -3, -3, -5, -5, -8, -8, -10 }, kx.Select(k => k.Z));
            Assert.Equal(pile.N0 * pile.N1x * pile.N2x * pile.Kappa * 0.35 * rows[0].Sn * 20000, kx[0].Kxx, 6);
            Assert.True(results.KtResults.Count > 0 && results.KtResults.Any(k => k.Kxx > 0 && k.Kxy > 0));
            Assert.Equal(0, results.KtResults[0].Kxx);

            // One spring of each kind per support, at the support levels.
            List<double> supports = pile.SupportsDistribution;
            Assert.Equal(9, supports.Count);
            Assert.Equal(supports, results.kxResults.Select(k => k.Z));
            Assert.Equal(supports, results.ktResults.Select(k => k.Z));
            Assert.True(results.kxResults.Sum(k => k.kxx) > 0 && results.ktResults.Sum(k => k.kxy) > 0);

            // The toe stands in the saturated sand; the toe springs are stored on the pile.
            Assert.Same(rows[2], pile.BaseSoil);
            Assert.True(pile.Kp > 0 && pile.Krx > 0);
            Assert.Equal(pile.CalculateKp(), pile.Kp);
            Assert.Equal(pile.CalculateKrx(), pile.Krx);
            Assert.Same(pile, results.PileParameters.Single());

            // Vibrated in, Sn follows the soil: 0 in the clay, 1.1 in the sand (ID 0.6), dry or not.
            pile.CurrentTechnologie = PileDataModel.AllTechnologies.T01_VibratedIn;
            results.CalculateResults();
            Assert.Equal(new[] { 0.0, 1.1, 1.1 }, results.DefaultValuesCollection.Select(d => d.Sn));
        }

        [Fact]
        public void APileToeOnALayerBoundaryStandsOnTheLayerBelow()
        {
            ResultsService results = Profile(out _, out PileDataModel pile);
            pile.Length = 3;

            results.CalculateResults();

            // The toe at -3, where the clay ends and the (dry) sand begins.
            Assert.Same(results.CalculatedResults[1], pile.BaseSoil);
            Assert.True(pile.Kp > 0 && pile.Kb > 0 && pile.Krx > 0);
        }

        [Fact]
        public void AShortPileInTheTaperAndAnEnlargedBaseOnTheProfileBottomGiveAnOrderedKtProfile()
        {
            // Cap and toe both in the clay, which lies wholly in the taper below the ground: the
            // toe points stand in the clay, in depth order, tapered like the cap points.
            ResultsService results = Profile(out _, out PileDataModel pile);
            pile.LevelOfCap = -0.5;
            pile.Length = 2;
            results.CalculateResults();
            List<KResults> kt = results.KtResults.ToList();
            Assert.Equal(new[] { 0.0, -0.5, -0.5, -2.5, -2.5, -3 }, kt.Take(6).Select(k => k.Z));
            Assert.Equal(kt[1].Kxy / kt[1].Kxx, kt[3].Kxy / kt[3].Kxx, 9);

            // A base wider than the shaft, the toe on the bottom of the last layer: the profile
            // ends at the level where the base takes over (2 Dp above the toe).
            results = Profile(out _, out pile);
            pile.CurrentTechnologie = PileDataModel.AllTechnologies.T03_BadgeredIn;
            pile.Circle_Dp = 0.8;
            pile.Length = 10;
            results.CalculateResults();
            Assert.Equal(-10 + 2 * 0.8, results.KtResults.Last().Z, 9);
        }

        [Fact]
        public void TheFactorM2RaisesOnlyTheDisplacementPilesInEnoughCohesiveSoil()
        {
            foreach (PileDataModel.AllTypes type in new[] { PileDataModel.AllTypes.T05_Franki, PileDataModel.AllTypes.T01_PrefabricatedReinforcedConcrete })
            {
                // A thick soft clay over the sand gives a cohesive length between 3 D and 4 D.
                ResultsService results = Profile(out GeoDataService soils, out PileDataModel pile);
                soils.GetCollection()[0].H = 27;
                soils.GetCollection()[0].G_IDIL = 0.5;
                pile.CurrentType = type;
                pile.Length = 28;
                results.CalculateResults();
                Assert.Equal(type == PileDataModel.AllTypes.T05_Franki ? 1.15 : 1, pile.GetM2_calculated());
            }
        }

        [Fact]
        public void TheFactorA2OfAnOpenSteelPipeInLooseSandFollowsHbDw()
        {
            // Sand with ID 0.8, moisture "m", HbDw (8 - 0.6) / 0.5 = 14.8: 0.27 + (HbDw - 5) 0.02.
            ResultsService results = Profile(out GeoDataService soils, out PileDataModel pile);
            soils.GetCollection()[1].G_IDIL = 0.8;
            pile.CurrentType = PileDataModel.AllTypes.T03_SteelPipeOppened;
            pile.Pipe_Dz = 0.6;
            pile.Pipe_Dw = 0.5;
            results.CalculateResults();
            Assert.Equal(14.8, results.HbDw, 9);
            Assert.Equal(0.27 + (14.8 - 5) * 0.02, results.CalculatedResults[2].A2, 9);
        }

        [Fact]
        public void AnOverrideInThePileGridRecalculatesKtOrTheToeSprings()
        {
            ResultsService results = Profile(out _, out PileDataModel pile);
            results.CalculateResults();
            double kt = results.KtResults.Max(k => k.Kxx), kxy = results.KtResults.Max(k => k.Kxy), kp = pile.Kp;
            // The results screen hands the pile's changes to the service (ResultsViewModel's
            // handler, which cannot load under Mono).
            KChangedHandler screen = (sender, name) => results.RecalculateAfter(pile, name);
            pile.KChanged += screen;
            try
            {
                // m1s typed in the grid (1 for a single pile), then the grid's check of its column.
                pile.M1s = 0.5;
                results.CheckIfOrginal(0, 21);
                Assert.True(pile.IsM1sUserModified);
                Assert.Equal(kt / 2, results.KtResults.Max(k => k.Kxx), 6);
                Assert.Equal(kxy, results.KtResults.Max(k => k.Kxy), 6);

                pile.Sp = 2 * pile.Sp;
                Assert.Equal(2 * kp, pile.Kp, 6);
            }
            finally
            {
                pile.KChanged -= screen;
                pile.IsM1sUserModified = pile.IsSpUserModified = false;
            }
        }

        [Fact]
        public void AChangedLayerOrPileIsRecalculatedAndAUserValueStaysUntilReset()
        {
            ResultsService results = Profile(out GeoDataService soils, out PileDataModel pile);
            results.CalculateResults();
            double sandKx = results.KxResults[2].Kxx, clayKx = results.KxResults[0].Kxx, kp = pile.Kp;

            soils.GetCollection()[1].G_Eo = 90000;
            results.CalculateResults();
            Assert.Equal(sandKx * 1.5, results.KxResults[2].Kxx, 6);
            Assert.Equal(clayKx, results.KxResults[0].Kxx, 6);

            pile.Length = 9;
            results.CalculateResults();
            Assert.Equal(10, results.kxResults.Count);
            Assert.NotEqual(kp, pile.Kp);

            // A user Sn on the clay row (soil table column 7) is marked, used and kept by a
            // recalculation; its computed value stays among the defaults.
            CalculationDataModel clay = results.CalculatedResults[0];
            double computed = clay.Sn;
            clay.Sn = computed / 2;
            results.CheckIfOrginal(0, 7);
            Assert.True(clay.IsSnUserModified);
            results.CalculateResults();
            clay = results.CalculatedResults[0];
            Assert.Equal(computed / 2, clay.Sn);
            Assert.True(clay.IsSnUserModified);
            Assert.Equal(clayKx / 2, results.KxResults[0].Kxx, 6);
            Assert.Equal(computed, results.DefaultValuesCollection[0].Sn);

            // Reset as the results screen does: the default back into the cell, then the check.
            clay.Sn = results.DefaultValuesCollection[0].Sn;
            results.CheckIfOrginal(0, 7);
            Assert.False(clay.IsSnUserModified);
            Assert.Equal(clayKx, results.KxResults[0].Kxx, 6);
        }

        [Fact]
        public void TheSpringsAreWrittenOnTheFirstPileAndCopiedToTheOthersWithoutZeroSupports()
        {
            // Four column bars 0 to -10, at (3, 2), (0, 0), (3, 0) and (0, 2), selected in the
            // stand-in Robot and read as the program reads them; the session object holds the
            // stand-in as its constructor leaves it after COM activation.
            RobotApplication robot = QuadeLio.Tests.GeoRobot.RobotLinkTests.Grid();
            SelectedBar.SetToRobotGeoData(robot);
            var manager = (RobotGeoManager)FormatterServices.GetUninitializedObject(typeof(RobotGeoManager));
            typeof(RobotGeoManager).GetField("_aplication", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, robot);

            var results = new ResultsService(new GeoDataService())
            {
                kxResults = new ObservableCollection<kResults>
                {
                    new kResults { Z = 0, kxx = 100, kxy = 200 }, new kResults { Z = -2 }, new kResults { Z = -4, kxx = 300, kxy = 400 },
                },
                ktResults = new ObservableCollection<kResults>
                {
                    new kResults { Z = 0, kxx = 1, kxy = 10 }, new kResults { Z = -2 }, new kResults { Z = -4, kxx = 3, kxy = 30 },
                },
            };
            bool sending = true;
            RobotSend.WriteSupports(results, new RobotPileK(true, true, false, false, false, true, false, false), manager, ref sending);

            IRobotCollection all = robot.Project.Structure.Nodes.GetAll();
            List<RobotNode> supported = Enumerable.Range(1, all.Count).Select(i => (RobotNode)all.Get(i))
                .Where(n => n.HasLabel(IRobotLabelType.I_LT_NODE_SUPPORT) != 0).ToList();
            // Two supports (the level -2 has none) on each of the four piles, at the first pile's
            // levels below each top: kx and ky from the kx springs, kz from the kt springs.
            Assert.Equal(8, supported.Count);
            foreach (double[] top in new[] { new[] { 3d, 2 }, new[] { 0d, 0 }, new[] { 3d, 0 }, new[] { 0d, 2 } })
            {
                List<RobotNode> onPile = supported.Where(n => n.X == top[0] && n.Y == top[1]).OrderByDescending(n => n.Z).ToList();
                Assert.Equal(new[] { 0d, -4 }, onPile.Select(n => n.Z));
                var upper = (RobotNodeSupportData)onPile[0].GetLabel(IRobotLabelType.I_LT_NODE_SUPPORT).Data;
                var lower = (RobotNodeSupportData)onPile[1].GetLabel(IRobotLabelType.I_LT_NODE_SUPPORT).Data;
                Assert.Equal(new[] { 100d, 200, 10, 300, 400, 30 }, new[] { upper.KX, upper.KY, upper.KZ, lower.KX, lower.KY, lower.KZ });
            }
        }
    }
}
