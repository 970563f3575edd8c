using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using Xunit;

namespace QuadeLio.Tests.GeoSoilProfile
{
    /// <summary>
    /// The soil profile editor (GeoSoilViewModel) keeps its layers in the shared GeoDataService and
    /// listens to them through it. The editor's own class cannot load under Mono (its base holds
    /// WPF windows), so these tests drive the service and its layers the way the editor's row
    /// methods do.
    /// </summary>
    public class SoilDataServiceTests
    {
        /// <summary>Names and sizes the last (empty) row and appends a new empty row chained to it, as ChangeSoils does.</summary>
        private static void NameLastRow(ObservableCollection<GeoSoilDataModel> layers, string name, double h)
        {
            GeoSoilDataModel row = layers.Last();
            row.G_Name = name;
            row.H = h;
            layers.Add(new GeoSoilDataModel(row));
        }

        private static double[] Depths(IEnumerable<GeoSoilDataModel> layers)
        {
            return layers.Select(l => l.Z).ToArray();
        }

        [Fact]
        public void NamedRowsChainTheirDepthsAndReachTheEditorThroughTheService()
        {
            var service = new GeoDataService();
            var heard = new List<string>();
            service.PropertyChanged += (sender, e) => heard.Add(e.PropertyName);
            ObservableCollection<GeoSoilDataModel> layers = service.GetCollection();

            layers.Add(new GeoSoilDataModel(null));
            Assert.False(service.ParametersEnabled);
            NameLastRow(layers, "Clay", 2.0);
            NameLastRow(layers, "Fine sand", 3.0);
            NameLastRow(layers, "Gravel", 4.5);

            Assert.Equal(new[] { -2.0, -5.0, -9.5 }, Depths(layers.Take(3)));
            Assert.Same(layers[2], layers[3].GetPreviousModel());
            Assert.True(service.ParametersEnabled);
            Assert.Contains("G_Name", heard);

            // A thicker top layer moves every layer below it down.
            layers[0].H = 3.0;
            Assert.Equal(new[] { -3.0, -6.0, -10.5 }, Depths(layers.Take(3)));

            // Deleting the middle layer as DeleteRow does: the next layer follows the one above.
            GeoSoilDataModel removed = layers[1];
            layers[2].SetNewPreviousModel(removed.GetPreviousModel());
            removed.Dispose();
            layers.RemoveAt(1);
            layers[1].H = layers[1].H;
            Assert.Equal(new[] { -3.0, -7.5 }, Depths(layers.Take(2)));

            heard.Clear();
            removed.G_Name = "Peat";
            layers[0].H = 1.0;
            Assert.DoesNotContain("G_Name", heard);
            Assert.Contains("H", heard);
            Assert.Equal(new[] { -1.0, -5.5 }, Depths(layers.Take(2)));
        }

        [Fact]
        public void SettlingStrataFollowTheLayersAndTheViewerHearsItsActivation()
        {
            var service = new GeoDataService();
            ObservableCollection<GeoSoilDataModel> layers = service.GetCollection();
            Assert.Equal(new[] { 0 }, service.StrataList);

            layers.Add(new GeoSoilDataModel(null));
            NameLastRow(layers, "Clay", 2.0);
            NameLastRow(layers, "Fine sand", 3.0);
            NameLastRow(layers, "Gravel", 1.0);
            service.IloscOsiadajacychChecked = true;
            Assert.Equal(new[] { 1, 2 }, service.StrataList);
            Assert.Equal(1, service.IloscOsiadajacych);

            layers.RemoveAt(2);
            Assert.Equal(new[] { 1 }, service.StrataList);
            service.IloscOsiadajacychChecked = false;
            Assert.Equal(new[] { 0 }, service.StrataList);

            var heard = new List<string>();
            service.PropertyChanged += (sender, e) => heard.Add(e.PropertyName);
            service.ActiveViewerId = 2;
            Assert.Equal(new[] { "ActiveViewerId" }, heard);
        }

        /// <summary>
        /// SaveRows writes the whole service with BinaryFormatter and LoadRows reads it back. Loading
        /// then hands the layers over through CopySelected, which sets the water level; that setter
        /// holds the "level too low" message box, so it and CopySelected cannot run under Mono and
        /// the water level cannot be set here.
        /// </summary>
        [Fact]
        public void AProfileSavedWhileTheViewerListensReadsBackWithItsLayersChainAndLanguage()
        {
            var service = new GeoDataService();
            var heard = new List<string>();
            service.PropertyChanged += (sender, e) => heard.Add(e.PropertyName);
            ObservableCollection<GeoSoilDataModel> layers = service.GetCollection();
            layers.Add(new GeoSoilDataModel(null));
            NameLastRow(layers, "Clay", 2.0);
            NameLastRow(layers, "Fine sand", 3.0);
            service.IsWaterPresent = true;
            service.DatabaseLanguage = LocalizationNameEnum.PL_048;

            GeoDataService loaded;
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, service);
                stream.Position = 0;
                loaded = (GeoDataService)new BinaryFormatter { Binder = new ProjectFileBinder() }.Deserialize(stream);
            }

            ObservableCollection<GeoSoilDataModel> read = loaded.GetCollection();
            Assert.Equal(new[] { "Clay", "Fine sand", null }, read.Select(l => l.G_Name));
            Assert.Equal(new[] { -2.0, -5.0 }, Depths(read.Take(2)));
            Assert.Null(read[0].GetPreviousModel());
            Assert.Same(read[0], read[1].GetPreviousModel());
            Assert.Same(read[1], read[2].GetPreviousModel());
            Assert.True(loaded.IsWaterPresent);
            Assert.Equal(LocalizationNameEnum.PL_048, loaded.DatabaseLanguage);
        }
    }
}
