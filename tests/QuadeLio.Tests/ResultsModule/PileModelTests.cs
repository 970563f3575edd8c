using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GeoRobot;
using GeoSoilProfile.SoilViewer;
using ResultsModule;
using Xunit;

namespace QuadeLio.Tests.ResultsModule
{
    /// <summary>
    /// The pile model and its rules. Each test builds its own model with the constructor that
    /// GetPileModel runs, from Robot data the test sets (restored afterwards); the collection keeps
    /// the Robot tests, which share that data, from running at the same time.
    /// </summary>
    [Collection("Robot session")]
    public class PileModelTests
    {
        /// <summary>A round pipe 0.6 x 0.02, 10 long, with its spacings in Y (R11, R12) and X (R21, R22).</summary>
        private static RobotGeoPile Pipe(int id, double r11, double r12, double r21, double r22, bool selected)
        {
            var pile = new RobotGeoPile(id, new RobotGeoNode(2 * id - 1, id, 0, 0), new RobotGeoNode(2 * id, id, 0, -10),
                new RobotGeoSection(true, 0.6, 0.6, 0.02, "pipe"));
            pile.R11 = r11;
            pile.R12 = r12;
            pile.R21 = r21;
            pile.R22 = r22;
            pile.IsSelectedForCalculation = selected;
            return pile;
        }

        /// <summary>Runs the action with the given Robot selection (none: no Robot data), then restores it.</summary>
        private static T WithRobot<T>(int rowsByX, int rowsByY, RobotGeoPile[] piles, Func<T> action)
        {
            RobotGeoData data = RobotGeoData.GetThis;
            bool selected = data.IsSelectedData;
            List<RobotGeoPile> saved = data.Piles;
            int byX = data.RowByXCount, byY = data.RowByYCount;
            try
            {
                data.IsSelectedData = piles.Length > 0;
                data.Piles = piles.ToList();
                data.RowByXCount = rowsByX;
                data.RowByYCount = rowsByY;
                return action();
            }
            finally
            {
                data.IsSelectedData = selected;
                data.Piles = saved;
                data.RowByXCount = byX;
                data.RowByYCount = byY;
            }
        }

        private static PileDataModel NewModel(int rowsByX = 0, int rowsByY = 0, params RobotGeoPile[] piles)
        {
            return WithRobot(rowsByX, rowsByY, piles, () => (PileDataModel)Activator.CreateInstance(typeof(PileDataModel), true));
        }

        [Fact]
        public void SectionGeometryAndGroupFactorsForRoundSquareAndRectangle()
        {
            // Four piles on 2 rows by X and 3 by Y; the one chosen for calculation is loaded.
            RobotGeoPile[] piles =
            {
                Pipe(1, 1.2, 1.2, 1.5, 1.5, false), Pipe(2, 1.2, 0, 1.5, 0, true),
                Pipe(3, 0, 1.2, 0, 1.5, false), Pipe(4, 2.4, 0, 1.5, 1.5, false),
            };
            PileDataModel pile = NewModel(2, 3, piles);

            Assert.Equal(PileDataModel.AllTypes.T02_SteelPipeClosed, pile.CurrentType);
            Assert.Equal(PileDataModel.AllSections.S00_Circular, pile.CurrentSection);
            Assert.Equal(0.56, pile.FirstValue, 10);
            Assert.Equal(0.6, pile.Dp, 10);
            Assert.Equal(Math.PI * 0.36 / 4, pile.Ap, 10);
            Assert.Equal(Math.PI * Math.Pow(0.6, 4) / 64, pile.Ipx, 10);
            Assert.Equal(pile.Ipx, pile.Ipy, 10);
            // D = 0.6, D0 = 1.4, betaX = 0.6 (2 rows), betaY = 0.5 (3 rows), s1 = 1.2, s2 = 1.5.
            Assert.Equal(0.8, pile.N1x, 10);
            Assert.Equal(0.6 + 0.4 * 0.9 / 2.52, pile.N2x, 10);
            Assert.Equal(0.9, pile.N1y, 10);
            Assert.Equal(0.5 + 0.5 * 0.6 / 2.52, pile.N2y, 10);
            Assert.Equal(0.9 * (0.5 + 0.5 * 0.6 / 2.52), pile.N1N2, 10);
            // The start ranks every pile by its own spacings: pile 4 (s1 = 2.4) gets N1x = 1.
            List<double> ranks = WithRobot(2, 3, piles, () => PileDataModel.CalculateN1N2(2, 3));
            double[] expected = { pile.N1N2, pile.N1N2, pile.N1N2, 0.6 + 0.4 * 0.9 / 2.52 };
            Assert.Equal(expected.Length, ranks.Count);
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i], ranks[i], 10);
            }

            pile.CurrentType = PileDataModel.AllTypes.T00_User;
            pile.CurrentSection = PileDataModel.AllSections.S01_Square;
            pile.Square_A = 0.4;
            Assert.Equal(0.16, pile.Ap, 10);
            Assert.Equal(Math.Pow(0.4, 4) / 12, pile.Ipx, 10);
            Assert.Equal(Math.Pow(0.4, 4) / 12, pile.Ipy, 10);

            pile.CurrentSection = PileDataModel.AllSections.S02_Rectangle;
            pile.Rectangle_A = 0.3;
            pile.Rectangle_B = 0.5;
            Assert.Equal(0.15, pile.Ap, 10);
            Assert.Equal(0.3 * Math.Pow(0.5, 3) / 12, pile.Ipx, 10);
            Assert.Equal(0.5 * Math.Pow(0.3, 3) / 12, pile.Ipy, 10);
        }

        [Fact]
        public void ASectionValueTypedAsBeforeAnotherSectionIsWrittenToTheShownDimension()
        {
            PileDataModel pile = NewModel();
            pile.CurrentType = PileDataModel.AllTypes.T00_User;
            pile.CurrentSection = PileDataModel.AllSections.S02_Rectangle;
            pile.FirstValue = 0.45;
            pile.SecondValue = 0.3;

            pile.CurrentSection = PileDataModel.AllSections.S01_Square;
            pile.FirstValue = 0.45;
            pile.CurrentSection = PileDataModel.AllSections.S00_Circular;
            pile.SecondValue = 0.3;

            Assert.Equal(new[] { 0.45, 0.3, 0.45, 0.3 }, new[] { pile.Rectangle_A, pile.Rectangle_B, pile.Square_A, pile.Circle_Dp });
        }

        [Fact]
        public void M1FollowsTheTableAndASinglePileIsCountedAsOne()
        {
            // Nearest row of the ascending table; above its top the last value.
            Assert.Equal(0.925, M1FactorUtility.GetM1Value(1.0));
            Assert.Equal(0.925, M1FactorUtility.GetM1Value(2.11));
            Assert.Equal(0.950, M1FactorUtility.GetM1Value(2.14));
            Assert.Equal(0.993, M1FactorUtility.GetM1Value(2.45));
            Assert.Equal(0.995, M1FactorUtility.GetM1Value(2.5));
            Assert.Equal(0.9969, M1FactorUtility.GetM1Value(2.8));
            Assert.Equal(0.9998, M1FactorUtility.GetM1Value(3.0));
            Assert.Equal(0.9999, M1FactorUtility.GetM1Value(7.0));
            // A ratio 0/0 finds no row.
            Assert.Equal(0.0, M1FactorUtility.GetM1Value(double.NaN));

            // The count the service reads to set m1 = 1: one pile without Robot data or with one
            // Robot pile, otherwise the number of piles selected in Robot.
            Assert.Equal(1, NewModel().NumberOfPilesSelected);
            Assert.Equal(1, NewModel(1, 1, Pipe(7, 0, 0, 0, 0, true)).NumberOfPilesSelected);
            PileDataModel group = NewModel(2, 2, Pipe(1, 1.2, 0, 1.5, 0, true), Pipe(2, 1.2, 0, 0, 1.5, false),
                Pipe(3, 0, 1.2, 1.5, 0, false), Pipe(4, 0, 1.2, 0, 1.5, false));
            Assert.Equal(4, group.NumberOfPilesSelected);
            // r of r/R: the smallest spacing, after an edit of any of the four.
            Assert.Equal(1.2, group.R_min);
            group.R11 = 0.9;
            Assert.Equal(0.9, group.R_min);
        }

        [Fact]
        public void ToeSpringsFollowTheBaseSoilAndTheUserValues()
        {
            PileDataModel pile = NewModel();
            pile.CurrentType = PileDataModel.AllTypes.T00_User;
            pile.CurrentTechnologie = PileDataModel.AllTechnologies.T00_BeatenIn;
            pile.CurrentSection = PileDataModel.AllSections.S00_Circular;
            pile.Circle_D = 0.5;
            pile.Circle_Dp = 0.5;
            pile.Length = 4;
            pile.LevelOfCap = 0;
            pile.InterpolationLevel = 0;
            pile.BaseSoil = new CalculationDataModel { IsCohesive = false, IdIl = 0.5, Q0 = 2000, T0 = 50 };
            double ap = Math.PI * 0.25 / 4, ip = Math.PI * Math.Pow(0.5, 4) / 64;

            // Sand: q ramps to Q0 over 10, t to T0 over 5; S0 = 0.005 (floor).
            Assert.Equal(800, pile.Q, 10);
            Assert.Equal(40, pile.Tsk, 10);
            Assert.Equal(800 * ap / 0.005, pile.CalculateKp(), 6);
            Assert.Equal(40 * ap / 0.005, pile.CalculateKb(), 6);
            Assert.Equal(800 * ip / 0.005, pile.CalculateKrx(), 6);

            // Cohesive soil with IL over 0.33: the ramp of a beaten-in pile is 10 * sqrt(D / 0.4).
            pile.BaseSoil = new CalculationDataModel { IsCohesive = true, IdIl = 0.5, Q0 = 2000, T0 = 50 };
            double q = 2000 * 4 / (10 * Math.Sqrt(0.5 / 0.4));
            Assert.Equal(q * ap / 0.005, pile.CalculateKp(), 6);

            // User values of S0, Sp and Ipx replace the calculated ones.
            pile.S0 = 0.01;
            pile.Sp = 1.5;
            pile.Ipx = 0.25;
            Assert.Equal(1.5 * q * ap / 0.01, pile.CalculateKp(), 6);
            Assert.Equal(40 * ap / 0.01, pile.CalculateKb(), 6);
            Assert.Equal(1.5 * q * 0.25 / 0.01, pile.CalculateKrx(), 6);
            Assert.Equal(1.5 * q * ip / 0.01, pile.CalculateKry(), 6);
            // Inertias below 0.005, as of this 0.5 m pile (0.00307), are kept as typed.
            pile.Ipx = 0.004;
            pile.Ipy = 0.002;
            Assert.Equal(1.5 * q * 0.004 / 0.01, pile.CalculateKrx(), 6);
            Assert.Equal(1.5 * q * 0.002 / 0.01, pile.CalculateKry(), 6);
        }

        [Fact]
        public void AVibratedInFrankiPileInLooseSandGetsItsFactors()
        {
            PileDataModel pile = NewModel();
            pile.CurrentType = PileDataModel.AllTypes.T05_Franki;
            pile.CurrentTechnologie = PileDataModel.AllTechnologies.T01_VibratedIn;
            SpSsSw factors = pile.CalculateSSS(new CalculationDataModel { IsCohesive = false, IdIl = 0.8 });
            Assert.Equal(new[] { 1.0, 1.0, 0.6 }, new[] { factors.Sp, factors.Ss, factors.Sw });
        }

        [Fact]
        public void TheSpringsAtTheSupportsCoverTheWholeProfile()
        {
            // Support levels of a 12 m pile (their arithmetic is the Piles tab's test): uniform, and
            // two zones of 10 m in steps of 2.5 and 2 m in steps of 0.5.
            var uniform = new List<double> { 0, -4, -8, -12 };
            var zones = new List<double> { 0, -2.5, -5, -7.5, -10, -10.5, -11, -11.5, -12 };

            // Two layers, top and bottom points each, of a profile k = 100 z (kxy = 50 z): its
            // integral over the 12 m is 7200 (3600).
            var profile = new ObservableCollection<KResults>
            {
                new KResults { Z = 0, Kxx = 0, Kxy = 0 }, new KResults { Z = -6, Kxx = 600, Kxy = 300 },
                new KResults { Z = -6, Kxx = 600, Kxy = 300 }, new KResults { Z = -12, Kxx = 1200, Kxy = 600 },
            };
            ObservableCollection<kResults> springs = null;
            new GeoLayerCollection(profile, uniform).Refresh_kxResults(ref springs);
            Assert.Equal(uniform, springs.Select(s => s.Z));
            Assert.Equal(new[] { 200d, 1600, 3200, 2200 }, springs.Select(s => Math.Round(s.kxx, 9)));
            Assert.Equal(3600, springs.Sum(s => s.kxy), 9);

            new GeoLayerCollection(profile, zones).Refresh_kxResults(ref springs);
            Assert.Equal(zones.Count, springs.Count);
            Assert.Equal(7200, springs.Sum(s => s.kxx), 9);
            Assert.Equal(3600, springs.Sum(s => s.kxy), 9);
        }
    }
}
