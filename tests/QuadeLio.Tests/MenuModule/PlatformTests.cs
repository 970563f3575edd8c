using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Platform;
using ResultsModule;
using Xunit;

namespace QuadeLio.Tests.MenuModule
{
    /// <summary>
    /// The menu's Save to platform through the platform stand-in. MenuViewModel's constructor hooks
    /// the main window, which cannot load under Mono: the test runs the view model's own
    /// SaveToPlatform on an instance built without it, and reads the element back with the view
    /// model's own parameter reader, as Open from platform does (Open itself holds message boxes).
    /// </summary>
    [Collection("Robot session")]
    public class PlatformTests
    {
        private static readonly Type Menu = typeof(global::MenuModule.ViewModel.MenuViewModel);

        private static Parameter Load(Platform.Program program, string name, Parameter.ParameterType type)
        {
            MethodInfo load = Menu.GetMethod("LoadPlatformParameter", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(string), typeof(Platform.Program), typeof(Parameter.ParameterType) }, null);
            return (Parameter)load.Invoke(null, new object[] { name, program, type });
        }

        [Fact]
        public void SaveGivesTheProjectAsContentAndThePileAsTheParametersOpenReads()
        {
            ResultsService results = Project.ClayOverSand(out _);
            results.CalculateResults();
            object menu = FormatterServices.GetUninitializedObject(Menu);
            Menu.GetField("_resultsService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menu, results);

            Menu.GetMethod("SaveToPlatform", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { null });
            PlatformElement entry = PlatformEntry.LoadFromPlatform("EC7Piles");

            // With content: the project file, as Open reads it.
            Assert.True(entry.ContentStream.Length > 0);
            var loaded = (ResultsService)new BinaryFormatter { Binder = new global::GeoSoilProfile.ProjectFileBinder() }.Deserialize(entry.ContentStream);
            Assert.Equal(new[] { "Clay", "Sand", null }, Project.SoilNames(loaded));
            Assert.Equal(results.CalculatedResults.Count, loaded.CalculatedResults.Count);

            // Without content Open reads these: the section by "Square", R11 for R11 and R12, R21 for R21 and R22.
            Platform.Program read = entry.Metadata.GetProgram("NASSOL_DATA", "Metrics");
            Assert.Equal("Square", (string)Load(read, "CurrentPileDim", Parameter.ParameterType.String));
            Assert.True(double.TryParse(Load(read, "dDiam", Parameter.ParameterType.Double).Value, out double side));
            Assert.Equal(0.4, side);
            Assert.Equal(8, (double)Load(read, "LatEarth", Parameter.ParameterType.Double));
            Assert.Equal(new[] { 2, 3 }, new[] { (int)Load(read, "MSoilLayers", Parameter.ParameterType.Integer), (int)Load(read, "NSoilLayers", Parameter.ParameterType.Integer) });
            Assert.Equal(new[] { 1.2, 1.5 }, new[] { (double)Load(read, "R11", Parameter.ParameterType.Double), (double)Load(read, "R21", Parameter.ParameterType.Double) });
        }
    }
}
