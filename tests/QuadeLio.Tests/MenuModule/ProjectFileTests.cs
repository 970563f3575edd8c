using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GeoCommonUtils;
using ResultsModule;
using Xunit;

namespace QuadeLio.Tests.MenuModule
{
    /// <summary>
    /// The menu's project file (New, Open, Save As). MenuViewModel names WPF types (dialogs, message
    /// boxes, the main window) and cannot run under Mono: each test runs the file work its command
    /// does, on the program's classes: WriteFile's BinaryFormatter form of the results service, and
    /// Open's and New's read of it, which puts back the pile and the project properties and gives the
    /// soils. Not run: the save prompt, the file dialogs, the window title, and the CopySelected that
    /// hands the read soils to the container's service (GeoDataService's WaterLevel setter, which it
    /// calls, holds a message box).
    /// </summary>
    [Collection("Robot session")]
    public class ProjectFileTests
    {
        private static ResultsService Read(Stream stream)
        {
            return new BinaryFormatter { Binder = new global::GeoSoilProfile.ProjectFileBinder() }.Deserialize(stream) as ResultsService;
        }

        [Fact]
        public void SaveAsThenOpenRestoresTheSoilsThePileAndTheProjectProperties_UpToCopySelected()
        {
            ResultsService saved = Project.ClayOverSand(out PileDataModel pile);
            saved.CalculateResults();
            saved.CalculatedResults[0].Sn = 0.5;
            saved.CheckIfOrginal(0, 7);
            ProjectProperties.GetThis.ProjectName = "Quay";
            ProjectProperties.GetThis.Description = "North pier";
            string file = Path.GetTempFileName();
            try
            {
                using (Stream stream = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    new BinaryFormatter().Serialize(stream, saved);
                }
                double[] layout = { pile.SupportsDist_A, pile.HI, pile.AI, pile.AII, pile.LevelOfCap, pile.S0 };
                pile.CurrentTechnologie = PileDataModel.AllTechnologies.T02_FlushedIn;
                pile.M = 1;
                pile.R11 = pile.R21 = 0;
                pile.SupportsDist_A = 2;
                pile.CurrentSupportsDistribution = PileDataModel.AllSupportsDistributions.ListOfPointsIsUsed;
                pile.HI = pile.AI = pile.AII = 7;
                pile.LevelOfCap = -1;
                pile.CurrentFunction = PileDataModel.AllFunctions.F01_Temporary;
                pile.Kp_user = 500;
                pile.Kp_checked = true;
                pile.S0 = 0.02;
                ProjectProperties.GetThis.ProjectName = "Other";

                ResultsService loaded;
                using (Stream stream = File.OpenRead(file))
                {
                    loaded = Read(stream);
                }

                Assert.Equal(new[] { "Clay", "Sand", null }, Project.SoilNames(loaded));
                Assert.True(loaded.IsAnySoil);
                Assert.Equal(saved.CalculatedResults.Select(r => r.Z), loaded.CalculatedResults.Select(r => r.Z));
                Assert.Equal(0.5, loaded.CalculatedResults[0].Sn);
                Assert.True(loaded.CalculatedResults[0].IsSnUserModified);
                // The pile's own choices; its section and length come from the Robot bar.
                Assert.Equal(PileDataModel.AllTechnologies.T00_BeatenIn, pile.CurrentTechnologie);
                Assert.Equal(2, pile.M);
                Assert.Equal(new double?[] { 1.2, 1.5 }, new[] { pile.R11, pile.R21 });
                Assert.Equal(PileDataModel.AllSupportsDistributions.NoHI, pile.CurrentSupportsDistribution);
                Assert.Equal(layout, new[] { pile.SupportsDist_A, pile.HI, pile.AI, pile.AII, pile.LevelOfCap, pile.S0 });
                Assert.Equal(PileDataModel.AllFunctions.F00_Permanent, pile.CurrentFunction);
                Assert.False(pile.Kp_checked || pile.IsS0UserModified);
                Assert.Equal("Quay", ProjectProperties.GetThis.ProjectName);
                Assert.Equal("North pier", ProjectProperties.GetThis.Description);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void NewLoadsTheEmbeddedEmptyProject_UpToCopySelected()
        {
            Project.ClayOverSand(out PileDataModel pile);
            ResultsService empty;

            // The pack URI /MenuModule;component/Resources/EmptyMemobat.dat names this entry.
            Assembly menu = typeof(global::MenuModule.MenuLoader).Assembly;
            using (Stream stream = new ResourceManager("MenuModule.g", menu).GetStream("resources/emptymemobat.dat"))
            {
                empty = new BinaryFormatter().Deserialize(stream) as ResultsService;
            }

            Assert.Equal(new string[] { null }, Project.SoilNames(empty));
            Assert.False(empty.IsAnySoil);
            Assert.Empty(empty.CalculatedResults);
            // The pile's choices are back to a new pile's.
            Assert.Equal(PileDataModel.AllTypes.T00_User, pile.CurrentType);
            Assert.Equal(1, pile.M);
            Assert.Equal(new double?[] { null, null }, new[] { pile.R11, pile.R21 });
        }

        [Fact]
        public void AFileHoldingOtherTypesThanAProjectsIsRefused()
        {
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new System.Collections.Hashtable { { "Clay", 1 } });
            stream.Position = 0;

            Assert.Throws<SerializationException>(() => Read(stream));
        }

        [Fact]
        public void AFileOfAnotherProjectIsRefused()
        {
            ResultsService saved = Project.ClayOverSand(out PileDataModel pile);
            var stream = new MemoryStream();
            try
            {
                ProjectProperties.GetThis.ProjectId = "A";
                new BinaryFormatter().Serialize(stream, saved);
                ProjectProperties.GetThis.ProjectId = "B";
                stream.Position = 0;

                Exception e = Record.Exception(() => Read(stream));

                Assert.True(e is SerializationException || e?.InnerException is SerializationException, e?.ToString());
            }
            finally
            {
                ProjectProperties.GetThis.ProjectId = null;
            }
        }
    }
}
