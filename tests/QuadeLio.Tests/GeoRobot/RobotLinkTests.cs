using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;
using GeoRobot;
using RobotGeo;
using RobotOM;
using Xunit;

namespace QuadeLio.Tests.GeoRobot
{
    /// <summary>
    /// The link to Robot, run on the RobotOM stand-in. The program reaches Robot by COM activation
    /// from a hidden class id; these tests begin behind it and hand the stand-in to the program's own
    /// classes. The session changes shared state (units, thread culture), so this collection runs alone.
    /// </summary>
    [Collection("Robot session")]
    public class RobotLinkTests
    {
        /// <summary>
        /// Column bars 1, 2, ... from z 0 down to z -10 at the given (x, y), nodes 2b-1 (top) and 2b,
        /// all with a round 0.6 concrete section and selected.
        /// </summary>
        private static RobotApplication Piles(params double[][] places)
        {
            // Visible is 1 so that Connect sets IsActiveRobot to true.
            var robot = new RobotApplication { Visible = 1 };
            RobotStructure structure = robot.Project.Structure;
            // One label, stored once and then given to every bar by its name "C60".
            RobotLabel round = structure.Labels.Create(IRobotLabelType.I_LT_BAR_SECTION, "C60");
            var section = (RobotBarSectionData)round.Data;
            section.ShapeType = IRobotBarSectionShapeType.I_BSST_CONCR_COL_C;
            // 0.2827 is the area of a circle 0.6 across: pi times 0.3 squared.
            section.SetValue(IRobotBarSectionDataValue.I_BSDV_AX, 0.2827);
            // IY and IZ differ (0.0064, 0.0063) so the first test can tell that Iy is read from IY
            // and Ix from IZ.
            section.SetValue(IRobotBarSectionDataValue.I_BSDV_IY, 0.0064);
            section.SetValue(IRobotBarSectionDataValue.I_BSDV_IZ, 0.0063);
            section.Concrete.SetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_DE, 0.6);
            structure.Labels.Store(round);
            for (int bar = 1; bar <= places.Length; bar++)
            {
                // Bar b gets top node 2b-1 at z 0 and bottom node 2b at z -10. For example, bar 3
                // gets nodes 5 and 6, as the first test checks.
                structure.Nodes.Create(2 * bar - 1, places[bar - 1][0], places[bar - 1][1], 0);
                structure.Nodes.Create(2 * bar, places[bar - 1][0], places[bar - 1][1], -10);
                structure.Bars.Create(bar, 2 * bar - 1, 2 * bar);
                ((IRobotBar)structure.Bars.Get(bar)).StructuralType = IRobotObjectStructuralType.I_OST_COLUMN;
                structure.Bars.Get(bar).SetLabel(IRobotLabelType.I_LT_BAR_SECTION, "C60");
                // Every bar joins the bar selection, and the readers take their piles from it.
                structure.Selections.Get(IRobotObjectType.I_OT_BAR).AddOne(bar);
            }
            return robot;
        }

        /// <summary>A 2 x 2 grid, 3 apart in X and 2 in Y, numbered out of order.</summary>
        internal static RobotApplication Grid()
        {
            // Bars 1 to 4 stand at (3,2), (0,0), (3,0), (0,2). Ordered by Y and then X, this gives
            // 2, 3, 4, 1, the order the first test expects.
            return Piles(new[] { 3d, 2 }, new[] { 0d, 0 }, new[] { 3d, 0 }, new[] { 0d, 2 });
        }

        /// <summary>
        /// The session object as its constructor leaves it after COM activation, holding the
        /// stand-in application instead.
        /// </summary>
        private static void Connect(IRobotApplication robot)
        {
            // GetUninitializedObject skips the constructor and its COM activation. The field names
            // are strings: if a field is renamed, GetField returns null and SetValue throws.
            var manager = (RobotGeoManager)FormatterServices.GetUninitializedObject(typeof(RobotGeoManager));
            typeof(RobotGeoManager).GetField("_aplication", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, robot);
            typeof(RobotGeoManager).GetField("_thisRobotGeo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, manager);
            // Robot's state is copied from Visible, so 1 from Piles means active.
            RobotGeoData.GetThis.IsActiveRobot = robot.Visible != 0;
        }

        private static List<RobotNode> Nodes(RobotStructure structure)
        {
            IRobotCollection all = structure.Nodes.GetAll();
            // The collection is indexed from 1 to Count.
            return Enumerable.Range(1, all.Count).Select(i => (RobotNode)all.Get(i)).ToList();
        }

        [Fact]
        public void StartReadsTheGridAndChoosesThePileTheHandlerRanksLowest()
        {
            RobotApplication robot = Grid();
            // Whatever language is set here, the thread culture is expected to be en-US after the
            // call.
            robot.Kernel.Preferences.SetLanguage(IRobotLanguage.I_L_REGIONAL, 48);
            int[] rows = null;
            // The handler records its two counts, 2 by Y and 2 by X for this grid. It ranks pile 3
            // at 1 and every other pile at 2, so pile 3 alone is selected.
            Func<int, int, List<double>> handler = (byY, byX) =>
            {
                rows = new[] { byY, byX };
                return RobotGeoData.GetThis.Piles.Select(p => p.Id == 3 ? 1d : 2d).ToList();
            };
            // The call changes thread culture and unit settings shared with other tests, so both
            // are saved here and restored in finally.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            var units = new Dictionary<string, XElement>(RobotUnitSettings.Instance.Dictionary);
            try
            {
                Connect(robot);
                // The last step, ShowPiterConnectionMessageBox, returns before its message box once a
                // pile is chosen; under Mono it cannot load at all (no PresentationFramework).
                Exception error = Record.Exception(() => AppRobot.RobotGetParameters(handler));
                // Any other exception fails the test and prints itself.
                Assert.True(error == null || error is FileNotFoundException, error?.ToString());
                Assert.Equal("en-US", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                foreach (var unit in units)
                {
                    RobotUnitSettings.Instance.Dictionary[unit.Key] = unit.Value;
                }
            }

            RobotGeoData data = RobotGeoData.GetThis;
            Assert.True(data.IsSelectedData);
            Assert.Equal(new[] { 2, 2 }, rows);
            // In the read order the piles sort by Y, then X.
            Assert.Equal(new[] { 2, 3, 4, 1 }, data.Piles.Select(p => p.Id));
            Assert.Equal(new[] { 3 }, data.Piles.Where(p => p.IsSelectedForCalculation).Select(p => p.Id));
            // In this grid each value is a distance to an edge: R11 is top Y minus y, R12 is y
            // minus bottom Y, R21 is x minus left X, and R22 is right X minus x. For pile 3 at
            // (3,0) this gives 2, 0, 3 and 0.
            Assert.Equal(new[] { "2 0 0 3", "2 0 3 0", "0 2 0 3", "0 2 3 0" },
                data.Piles.Select(p => string.Join(" ", p.R11, p.R12, p.R21, p.R22)));
            // Index 1 of the order 2, 3, 4, 1 is pile 3, at (3,0), with nodes 5 and 6.
            RobotGeoPile pile = data.Piles[1];
            Assert.Equal(new[] { 5d, 3, 0, 0 }, new[] { pile.GetTopNode.Id, pile.GetTopNode.X, pile.GetTopNode.Y, pile.GetTopNode.Z });
            Assert.Equal(new[] { 6d, 3, 0, -10 }, new[] { pile.GetBottomNode.Id, pile.GetBottomNode.X, pile.GetBottomNode.Y, pile.GetBottomNode.Z });
            RobotGeoSection section = pile.CrossSection;
            Assert.True(section.IsRound);
            // The diameter 0.6 gives both width and height. The area and inertias are copied from
            // the label.
            Assert.Equal(new[] { 0.6, 0.6, 0, 0.2827, 0.0063, 0.0064 }, new[] { section.Width, section.Height, section.Thickness, section.Area, section.Ix, section.Iy });

            // A rectangular user section: width from BOX_H, height from BOX_B.
            RobotStructure structure = robot.Project.Structure;
            RobotLabel rectangle = structure.Labels.Create(IRobotLabelType.I_LT_BAR_SECTION, "R");
            ((RobotBarSectionData)rectangle.Data).ShapeType = IRobotBarSectionShapeType.I_BSST_USER_RECT;
            RobotBarSectionNonstdData part = ((RobotBarSectionData)rectangle.Data).CreateNonstd();
            part.SetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_H, 0.6);
            part.SetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_B, 0.4);
            structure.Labels.Store(rectangle);
            structure.Bars.Get(3).SetLabel(IRobotLabelType.I_LT_BAR_SECTION, "R");
            // The reread fills the same RobotGeoData object that data still refers to.
            SelectedBar.SetToRobotGeoData(robot);
            section = data.Piles.Single(p => p.Id == 3).CrossSection;
            Assert.False(section.IsRound);
            Assert.Equal(new[] { 0.6, 0.4 }, new[] { section.Width, section.Height });
        }

        [Fact]
        public void SupportsWrittenOnAPileCarryTheirSpringsAndAreDeletedWithTheBars()
        {
            RobotStructure structure = Grid().Project.Structure;
            // Node 3 is selected, and node 4 carries a support the program did not write. The last
            // assertion shows that deletion clears node 4's support too.
            structure.Selections.Get(IRobotObjectType.I_OT_NODE).AddOne(3);
            RobotLabel earlier = structure.Labels.Create(IRobotLabelType.I_LT_NODE_SUPPORT, "earlier");
            structure.Labels.Store(earlier);
            structure.Nodes.Get(4).SetLabel(IRobotLabelType.I_LT_NODE_SUPPORT, "earlier");

            // Bar 2 stands at (0, 0): supports 2 and 6 below its top, as RobotSend writes them.
            var supports = new List<int>
            {
                RoborSupport.Set(structure, 2, 0, 0, -2, 1000, 2000, 3000, 10, 20, 0, 0, 0.1, -0.2),
                RoborSupport.Set(structure, 2, 0, 0, -6, 1500, 2500, 3500, 0, 0, 0, 0, 0.1, -0.2),
            };
            // Set returns the new support node's number, counted on from the eight grid nodes.
            Assert.Equal(new[] { 9, 10 }, supports);
            var node = (RobotNode)structure.Nodes.Get(9);
            Assert.Equal(new[] { 0d, 0, -2 }, new[] { node.X, node.Y, node.Z });
            RobotLabel label = node.GetLabel(IRobotLabelType.I_LT_NODE_SUPPORT);
            // The support label is named after its node number.
            Assert.Equal("№9", label.Name);
            var data = (RobotNodeSupportData)label.Data;
            // The nine numbers after the coordinates in each Set call land in this order.
            Assert.Equal(new[] { 1000d, 2000, 3000, 10, 20, 0, 0, 0.1, -0.2 },
                new[] { data.KX, data.KY, data.KZ, data.HX, data.HY, data.HZ, data.Alpha, data.Beta, data.Gamma });

            // A resend deletes every pile's supports first (the copies to the other piles are
            // ResultsServiceTests').
            for (int bar = 1; bar <= 4; bar++)
            {
                RoborSupport.DeleteSupports(structure, bar);
            }
            // Only the grid's nodes 1 to 8 remain: support nodes 9 and 10 are gone.
            Assert.Equal(Enumerable.Range(1, 8), Nodes(structure).Select(n => n.Number));
            Assert.Equal(0, structure.Nodes.Get(4).HasLabel(IRobotLabelType.I_LT_NODE_SUPPORT));
        }

        [Fact]
        public void ABeamInTheSelectionIsSkippedAndAnIrregularGridIsUnusable()
        {
            RobotApplication robot = Grid();
            ((IRobotBar)robot.Project.Structure.Bars.Get(1)).StructuralType = IRobotObjectStructuralType.I_OST_BEAM;

            // Bar 1 is still selected but is now a beam.
            SelectedBar.SetToRobotGeoData(robot);

            // The beam is left out, and the three columns keep their Y-then-X order.
            Assert.Equal(new[] { 2, 3, 4 }, RobotGeoData.GetThis.Piles.Select(p => p.Id));
            // The remaining piles at (0,0), (3,0) and (0,2) leave a corner of the 2 x 2 grid
            // empty.
            Assert.False(RobotGeoData.GetThis.PrepareToSelectePile());
        }
    }

    /// <summary>
    /// Every class marked "Robot session" shares this collection, and it never runs in parallel
    /// with other collections.
    /// </summary>
    [CollectionDefinition("Robot session", DisableParallelization = true)]
    public sealed class RobotSessionCollection
    {
    }
}
