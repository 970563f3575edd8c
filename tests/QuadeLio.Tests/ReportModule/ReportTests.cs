using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor;
using BIMCommonUtils.ReportProcesor.Resources;
using GeoCommonUtils;
using GeoCommonUtils.ControlUpdate;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using GeoSoilProfile.SoilViewer;
using ReportModule.Report;
using ReportModule.ViewModel;
using ResultsModule;
using Xunit;

namespace QuadeLio.Tests.ReportModule
{
    /// <summary>
    /// The report's tables and its project information. The report document itself is a WPF
    /// FlowDocument (and ReportService holds one), which cannot load under Mono: the tables are
    /// checked in the template text the parser fills, before it builds the document. The tables
    /// come from the shared pile model and the project information update reaches the screens that
    /// read it, so these tests share the Robot collection.
    /// </summary>
    [Collection("Robot session")]
    public class ReportTests
    {
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        private static List<string[]> Rows(XElement table, int templateRows)
        {
            return table.Elements(Presentation + "TableRowGroup").Elements(Presentation + "TableRow").Skip(templateRows)
                .Select(row => row.Elements(Presentation + "TableCell").Select(cell => cell.Value).ToArray()).ToList();
        }

        private static XElement Table(XElement document, int number)
        {
            return document.Descendants(Presentation + "Table").Single(t => (string)t.Attribute("Name") == "Table" + number);
        }

        /// <summary>The stiffness table nested in the given cell of the second row of a K table.</summary>
        private static List<string[]> Inner(XElement document, int number, int cell)
        {
            XElement row = Table(document, number).Elements(Presentation + "TableRowGroup").Elements(Presentation + "TableRow").ElementAt(1);
            return Rows(row.Elements(Presentation + "TableCell").ElementAt(cell).Element(Presentation + "Table"), 1);
        }

        [Fact]
        public void TheTablesOfAComputedResultSetFillTables2To11_UpToTheParsersInput()
        {
            ResultsService results = QuadeLio.Tests.ResultsModule.ResultsServiceTests.Profile(out GeoDataService soils, out PileDataModel pile);
            results.CalculateResults();
            var parser = new ReportParser(ReportStyles.TemplatePath, typeof(PrepareTables).Assembly);
            parser.AnalizeReport();

            // As the report service hands them on: the K profiles filtered, the springs as they are.
            PrepareTables.ReportTables(parser, results.PileParameters, soils.GetCollection(), results.CalculatedResults);
            ObservableCollection<KResults> kx = results.FilterCollection<ObservableCollection<KResults>, KResults>(results.KxResults);
            ObservableCollection<KResults> kt = results.FilterCollection<ObservableCollection<KResults>, KResults>(results.KtResults);
            PrepareTables.PrepareInnerTables(parser, kx, results.kxResults, kt, results.ktResults);
            XElement document = XElement.Parse(parser.ToString());
            var units = new RobotUnitSettings();

            // Tables 2 to 4: one row per pile, the factors at two decimals, the sizes in the chosen units.
            Assert.Equal(new[]
            {
                pile.BetaX.ToString("0.00"), pile.BetaY.ToString("0.00"), UnitsHelper.GetDisplay(pile.D0, units.RobotSectionDimension),
                UnitsHelper.GetDisplay(pile.Ap, units.RobotArea), UnitsHelper.GetDisplay(pile.Ipx, units.RobotMomentInertia),
                UnitsHelper.GetDisplay(pile.Ipy, units.RobotMomentInertia), pile.N0.ToString("0.00"), pile.N1x.ToString("0.00"), pile.N2x.ToString("0.00"),
            }, Rows(Table(document, 2), 2).Single());
            Assert.Equal(pile.Kappa.ToString("0.00"), Rows(Table(document, 3), 2).Single()[2]);
            Assert.Equal(pile.M2.ToString("0.00"), Rows(Table(document, 4), 2).Single()[4]);

            // Tables 5 to 7: one row per computed soil row (the sand split at the water).
            ObservableCollection<CalculationDataModel> soilRows = results.CalculatedResults;
            List<string[]> table5 = Rows(Table(document, 5), 2);
            Assert.Equal(3, soilRows.Count);
            Assert.Equal(soilRows.Select(r => r.LayerName ?? string.Empty), table5.Select(r => r[1]));
            Assert.Equal(soilRows.Select(r => UnitsHelper.GetDisplay(r.H, units.RobotStructureDimension)), table5.Select(r => r[2]));
            Assert.Equal(soilRows.Select(r => r.IdIl.ToString("0.00")), table5.Select(r => r[3]));
            Assert.Equal(soilRows.Select(r => r.Fi.ToString("0.00")), Rows(Table(document, 6), 2).Select(r => r[5]));
            Assert.Equal(soilRows.Select(r => r.Sn.ToString("0.00")), Rows(Table(document, 7), 2).Select(r => r[4]));

            // Tables 8 to 11: a profile point per row beside a spring per row; 10 and 11 show the
            // Kxx and Kxy of the Kt results.
            var profiles = new (int Table, ObservableCollection<KResults> K, Func<KResults, double> KValue, ObservableCollection<kResults> Springs, Func<kResults, double> Spring)[]
            {
                (8, kx, k => k.Kxx, results.kxResults, s => s.kxx),
                (9, kx, k => k.Kxy, results.kxResults, s => s.kxy),
                (10, kt, k => k.Kxx, results.ktResults, s => s.kxx),
                (11, kt, k => k.Kxy, results.ktResults, s => s.kxy),
            };
            Assert.Equal(9, results.kxResults.Count);
            foreach (var profile in profiles)
            {
                Assert.Equal(profile.K.Select(k => new[] { UnitsHelper.GetDisplay(k.Z, units.RobotStructureDimension), UnitsHelper.GetDisplay(profile.KValue(k), units.RobotStress) }),
                    Inner(document, profile.Table, 0));
                Assert.Equal(profile.Springs.Select(s => new[] { UnitsHelper.GetDisplay(s.Z, units.RobotStructureDimension), UnitsHelper.GetDisplay(profile.Spring(s), units.RobotForceByLength) }),
                    Inner(document, profile.Table, 1));
            }
        }

        /// <summary>Counts the updates the screens receive.</summary>
        private class Screen : IControlUpdate
        {
            public int Updates;

            public void ControlUpdate()
            {
                Updates++;
            }
        }

        [Fact]
        public void AcceptingTheProjectInformationStoresItAndUpdatesTheScreensAndCancellingChangesNothing()
        {
            ProjectProperties project = ProjectProperties.GetThis;
            string[] before = { project.ProjectName, project.ElementName, project.Description };
            var screen = new Screen();
            ControlUpdate.Add(screen);
            try
            {
                project.ProjectName = "Bridge";
                project.ElementName = "Pier 2";
                project.Description = "Piles under the pier";

                // The dialog's view model, closed as its window closes it.
                var cancelled = new ProjectInformationDialogViewModel { ProjectName = "Other", ElementName = "Other", Description = "Other" };
                int closed = 0;
                cancelled.RequestClose += (s, e) => closed++;
                cancelled.CancelCommand.Execute(null);
                Assert.Equal(new[] { "Bridge", "Pier 2", "Piles under the pier" }, new[] { project.ProjectName, project.ElementName, project.Description });
                Assert.Equal(0, screen.Updates);
                Assert.Equal(1, closed);

                var accepted = new ProjectInformationDialogViewModel();
                Assert.Equal("Pier 2", accepted.ElementName);
                accepted.RequestClose += (s, e) => closed++;
                accepted.ProjectName = "Viaduct";
                accepted.Description = string.Empty;
                accepted.AcceptCommand.Execute(null);
                Assert.Equal(new[] { "Viaduct", "Pier 2", string.Empty }, new[] { project.ProjectName, project.ElementName, project.Description });
                Assert.Equal(1, screen.Updates);
                Assert.Equal(2, closed);
            }
            finally
            {
                project.ProjectName = before[0];
                project.ElementName = before[1];
                project.Description = before[2];
            }
        }
    }
}
