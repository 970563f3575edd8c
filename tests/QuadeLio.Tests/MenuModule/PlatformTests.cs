using System;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Platform;
using ResultsModule;
using Xunit;

namespace QuadeLio.Tests.MenuModule
{
    /// <summary>
    /// The menu's Save to / Open from platform through the platform stand-in. The commands themselves
    /// (MenuViewModel, which names WPF types) cannot run under Mono: the test builds the element as
    /// SaveToPlatform does, with the view model's own parameter helpers, and reads it back as
    /// OpenFromPlatform does (the content as the project file, the parameters into the pile). The
    /// CopySelected of the read content into the container's service is not run (see ProjectFileTests).
    /// </summary>
    [Collection("Robot session")]
    public class PlatformTests
    {
        private static readonly Type Menu = typeof(global::MenuModule.ViewModel.MenuViewModel);

        private static Parameter Create(object value, string name)
        {
            MethodInfo create = Menu.GetMethod("CreatePlatformParameter", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { value.GetType(), typeof(string), typeof(string) }, null);
            return (Parameter)create.Invoke(null, new[] { value, name, "Pile" });
        }

        private static Parameter Load(Platform.Program program, string name, Parameter.ParameterType type)
        {
            MethodInfo load = Menu.GetMethod("LoadPlatformParameter", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(string), typeof(Platform.Program), typeof(Parameter.ParameterType) }, null);
            return (Parameter)load.Invoke(null, new object[] { name, program, type });
        }

        [Fact]
        public void SaveThenOpenGivesBackTheContentAndTheParameters_UpToCopySelected()
        {
            ResultsService results = Project.ClayOverSand(out PileDataModel pile);
            results.CalculateResults();

            // SaveToPlatform: the project file as content, the pile as parameters of NASSOL_DATA/Metrics.
            var element = new PlatformElement { CalculationUnitId = "EC7Piles" };
            new BinaryFormatter().Serialize(element.ContentStream, results);
            var program = new Platform.Program("NASSOL_DATA", "Metrics");
            program.Add(Create(pile.D, "dDiam"));
            program.Add(Create(pile.Length, "LatEarth"));
            program.Add(Create(pile.CurrentSection == PileDataModel.AllSections.S01_Square ? "Square" : "Circle", "CurrentPileDim"));
            program.Add(Create(pile.M, "MSoilLayers"));
            program.Add(Create(pile.N, "NSoilLayers"));
            program.Add(Create(pile.R11.Value, "R11"));
            program.Add(Create(pile.R21.Value, "R21"));
            var metadata = new global::Platform.Metadata();
            metadata.Add(program);
            element.InitMetadata(metadata);
            element.ContentStream.Position = 0;
            PlatformEntry.SaveToPlatform(element);

            pile.CurrentSection = PileDataModel.AllSections.S00_Circular;
            pile.M = pile.N = 1;
            pile.R11 = pile.R12 = pile.R21 = pile.R22 = 0;

            PlatformElement entry = PlatformEntry.LoadFromPlatform("EC7Piles");

            // With content: the project file, as Open reads it.
            Assert.True(entry.ContentStream.Length > 0);
            var loaded = (ResultsService)new BinaryFormatter().Deserialize(entry.ContentStream);
            Assert.Equal(new[] { "Clay", "Sand", null }, Project.SoilNames(loaded));
            Assert.Equal(results.CalculatedResults.Count, loaded.CalculatedResults.Count);
            Assert.Equal(2, pile.M);
            Assert.Equal(new double?[] { 1.2, 1.2, 1.5, 1.5 }, new[] { pile.R11, pile.R12, pile.R21, pile.R22 });

            // Without content the parameters are read into the pile: R11 gives R11 and R12, R21 gives R21 and R22.
            pile.CurrentSection = PileDataModel.AllSections.S00_Circular;
            pile.M = pile.N = 1;
            pile.R11 = pile.R12 = pile.R21 = pile.R22 = 0;
            Platform.Program read = entry.Metadata.GetProgram("NASSOL_DATA", "Metrics");
            pile.CurrentSection = (string)Load(read, "CurrentPileDim", Parameter.ParameterType.String) == "Square"
                ? PileDataModel.AllSections.S01_Square : PileDataModel.AllSections.S00_Circular;
            Assert.True(double.TryParse(Load(read, "dDiam", Parameter.ParameterType.Double).Value, out double side));
            pile.M = (int)Load(read, "MSoilLayers", Parameter.ParameterType.Integer);
            pile.N = (int)Load(read, "NSoilLayers", Parameter.ParameterType.Integer);
            pile.R11 = pile.R12 = (double)Load(read, "R11", Parameter.ParameterType.Double);
            pile.R21 = pile.R22 = (double)Load(read, "R21", Parameter.ParameterType.Double);

            Assert.Equal(PileDataModel.AllSections.S01_Square, pile.CurrentSection);
            Assert.Equal(0.4, side);
            Assert.Equal(8, (double)Load(read, "LatEarth", Parameter.ParameterType.Double));
            Assert.Equal(new[] { 2, 3 }, new[] { pile.M, pile.N });
            Assert.Equal(new double?[] { 1.2, 1.2, 1.5, 1.5 }, new[] { pile.R11, pile.R12, pile.R21, pile.R22 });
        }
    }
}
