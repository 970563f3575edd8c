using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using PilesModule.ViewModel;
using ResultsModule;
using Xunit;

namespace QuadeLio.Tests.PilesModule
{
    /// <summary>
    /// The Piles tab's panels on the shared pile model (the Robot tests share it, hence the
    /// collection); each test restores what it changes. The parameters and localisation view models
    /// cannot load under Mono (fields of the WPF types Visibility and ListCollectionView), so their
    /// jobs are tested as far as the pile model they show.
    /// </summary>
    [Collection("Robot session")]
    public class PilesPanelTests
    {
        /// <summary>Runs the test and puts back the pile model's values the panels change.</summary>
        private static void Keeping(PileDataModel pile, Action test)
        {
            var type = pile.CurrentType;
            var section = pile.CurrentSection;
            var layout = pile.CurrentSupportsDistribution;
            string layoutName = pile.CurrentSupportsDistributionName;
            double length = pile.Length, cap = pile.LevelOfCap, a = pile.SupportsDist_A, hI = pile.HI, aI = pile.AI, aII = pile.AII;
            double scale = GeoSoilDataModel.ProfileScale;
            try
            {
                test();
            }
            finally
            {
                pile.CurrentType = type;
                pile.CurrentSection = section;
                pile.CurrentSupportsDistribution = layout;
                pile.CurrentSupportsDistributionName = layoutName;
                pile.Length = length;
                pile.LevelOfCap = cap;
                pile.SupportsDist_A = a;
                pile.HI = hI;
                pile.AI = aI;
                pile.AII = aII;
                GeoSoilDataModel.ProfileScale = scale;
            }
        }

        [Fact]
        public void UniformAndZoneLayoutsGiveTheModelsSupportLevelsAndAZoneDeeperThanThePileIsRefused()
        {
            PileDataModel pile = PileDataModel.GetPileModel();
            Keeping(pile, () =>
            {
                pile.Length = 12;
                pile.LevelOfCap = -1;
                pile.CurrentSupportsDistribution = PileDataModel.AllSupportsDistributions.NoHI;
                var layout = new SolveModelViewModel(null);
                var heard = new List<string>();
                layout.PropertyChanged += (sender, e) => heard.Add(e.PropertyName);
                List<string> names = layout.AllSupportsDistriburions;

                // Uniform: a spacing of at most 5 over 12 gives 3 steps of 4 below the cap.
                Assert.Equal(names[0], layout.SupportsDistributionAlongAxis);
                Assert.True(layout.AIsVisible);
                Assert.False(layout.ZonesAreVisible);
                layout.A = 5;
                Assert.Equal(new[] { -1.0, -5.0, -9.0, -13.0 }, pile.SupportsDistribution);

                // Two zones: HI 6 in steps of at most 2.5 (3 of 2), then HII 6 in steps of at most 4 (2 of 3).
                layout.SupportsDistributionAlongAxis = names[1];
                Assert.Equal(PileDataModel.AllSupportsDistributions.ListOfPointsIsUsed, pile.CurrentSupportsDistribution);
                Assert.False(layout.AIsVisible);
                Assert.True(layout.ZonesAreVisible);
                layout.HI = 6;
                layout.AI = 2.5;
                layout.AII = 4;
                Assert.Equal(6, layout.HII);
                Assert.Equal(new[] { -1.0, -3.0, -5.0, -7.0, -10.0, -13.0 }, pile.SupportsDistribution);

                layout.HI = 13;
                Assert.Equal(6, pile.HI);

                // Every change the panel raises, its refresh included, names one of its properties.
                layout.ControlUpdate();
                Assert.All(heard, name => Assert.NotNull(typeof(SolveModelViewModel).GetProperty(name)));
                Assert.Contains("A", heard);
                Assert.Contains("SupportsDistributionAlongAxis", heard);
                Assert.Contains("ZonesAreVisible", heard);

                // A stored layout beyond the panel's list leaves the model as it is.
                pile.CurrentSupportsDistribution = (PileDataModel.AllSupportsDistributions)2;
                Assert.Null(new SolveModelViewModel(null).SupportsDistributionAlongAxis);
                Assert.Equal((PileDataModel.AllSupportsDistributions)2, pile.CurrentSupportsDistribution);
            });
        }

        [Fact]
        public void TheTypeAndSectionGiveTheDimensionCaptionsAndOnlyTwoDimensionSectionsASecondOne()
        {
            // The parameters panel shows these names as its captions, and disables the second
            // input where there is none.
            PileDataModel pile = PileDataModel.GetPileModel();
            Keeping(pile, () =>
            {
                pile.CurrentType = PileDataModel.AllTypes.T00_User;
                var captions = new List<string>();
                foreach (PileDataModel.AllSections section in Enum.GetValues(typeof(PileDataModel.AllSections)))
                {
                    pile.CurrentSection = section;
                    captions.Add(pile.FirstValueName + " / " + pile.SecondValueName);
                }
                Assert.Equal(new[] { "Diameter D / Base diameter Dp", "Side A / ", "Side A / Side B", "Area A / Perimeter O", "Thickness D / " }, captions);

                pile.CurrentType = PileDataModel.AllTypes.T02_SteelPipeClosed;
                Assert.Equal("Inner diameter Dw / Outer diameter Dz", pile.FirstValueName + " / " + pile.SecondValueName);
            });
        }

        [Fact]
        public void ALengthOrCapChangeRescalesTheProfileUnderTheDrawing()
        {
            // The positioning view model's constructor and its model handler build the KxPile
            // drawing (WPF shapes), which cannot load under Mono. Its refresh, which the program's
            // update calls and which holds the handler's rescale, runs on the view model with the
            // two references its constructor sets: the soil service and the shared pile model.
            PileDataModel pile = PileDataModel.GetPileModel();
            Keeping(pile, () =>
            {
                var soils = new GeoDataService();
                ObservableCollection<GeoSoilDataModel> layers = soils.GetCollection();
                layers.Add(new GeoSoilDataModel(null));
                layers[0].H = 3;
                layers.Add(new GeoSoilDataModel(layers[0]));
                var positioning = (PositioningViewModel)FormatterServices.GetUninitializedObject(typeof(PositioningViewModel));
                typeof(PositioningViewModel).GetField("_dataModel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(positioning, soils);
                typeof(PositioningViewModel).GetField("_results", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(positioning, pile);
                var heard = new List<string>();
                positioning.PropertyChanged += (sender, e) => heard.Add(e.PropertyName);

                // The profile reaches an eighth below the pile's foot: (12 - 2) * 1.125.
                pile.Length = 12;
                pile.LevelOfCap = 2;
                positioning.ControlUpdate();
                Assert.Equal(11.25, GeoSoilDataModel.ProfileScale);
                Assert.Equal(11.25, soils.MinimumScale);
                Assert.Equal(11.25, layers[0].H);
                Assert.Equal(new[] { "DataModel" }, heard);

                // With more layers the last named one is stretched to the new bottom.
                layers[1].H = 2;
                layers.Add(new GeoSoilDataModel(layers[1]));
                pile.LevelOfCap = 0;
                positioning.ControlUpdate();
                Assert.Equal(13.5, soils.MinimumScale);
                Assert.Equal(13.5 - 11.25, layers[1].H);
            });
        }
    }
}
