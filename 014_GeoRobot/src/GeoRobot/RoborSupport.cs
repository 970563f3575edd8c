/*
 * Creates, labels, removes, copies and selects node supports in a Robot structure model through
 * the RobotOM API. The two Set overloads add a node at the next free number, either offset from a
 * pile's top node or at given coordinates. They then build a support label named after that node
 * number, store it and attach it to the node. SetHorizontal attaches a Z-stiffness-only label to a
 * pile's existing bottom node. DeleteSupports strips support labels from a bar's two end nodes and
 * deletes every other node that CheckPoint finds on the segment between them. The copy and
 * selection helpers wrap the structure's edit tools and selection objects, and CopySelectedSupport
 * works on whatever the selection helpers have left selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GeoRobot
{
    public static class RoborSupport
    {
        /// <summary>
        /// Tests whether a model node lies on the straight segment between two pile nodes A and B.
        /// The segment is treated as vertical when A and B share X and Y, and as sloped otherwise.
        /// </summary>
        public class CheckPoint
        {
            /// <summary>
            /// Tolerance used only by the sloped test; the vertical test compares X and Y exactly.
            /// </summary>
            const Double Delta = 0.0001;
            bool IsSlope = false;

            Double[] X;
            Double[] Y;
            Double[] Z;
            /// <summary>
            /// k and b are the X and Y change per unit of Z along the segment (dx/dz and dy/dz),
            /// used to project a node's Z back onto the line.
            /// </summary>
            Double k;
            Double b;

            /// <summary>
            /// Inclusive Z bounds of the segment; a node outside them is never on the pile.
            /// </summary>
            Double MaxZ;
            Double MinZ;


            public CheckPoint(RobotOM.RobotNode pileNode_A, RobotOM.RobotNode pileNode_B)
            {
                X = new double[] { pileNode_A.X, pileNode_B.X };
                Y = new double[] { pileNode_A.Y, pileNode_B.Y };
                Z = new double[] { pileNode_A.Z, pileNode_B.Z };

                MaxZ = Z.Max();
                MinZ = Z.Min();

                // Exact comparison, so even a tiny X or Y difference between the endpoints routes
                // nodes to the tolerant sloped test.
                IsSlope = X[0] != X[1] || Y[0] != Y[1];

                double y = Y[0] - Y[1];
                double x = X[0] - X[1];
                double z = Z[0] - Z[1];

                if (IsSlope)
                {
                    // Example: A=(0,0,0), B=(1,2,-4) gives x=-1, y=-2, z=4, so k=-0.25 and b=-0.5.
                    // When z is 0 the segment is horizontal and k and b stay 0, so only nodes
                    // within Delta of A's X and Y at that Z match.
                    k = z != 0 ? x / z : 0;
                    b = z != 0 ? y / z : 0;
                }
            }

            /// <summary>
            /// Dispatches on the shape fixed in the constructor; the result depends only on the
            /// node's coordinates.
            /// </summary>
            public bool IsOnPile(RobotOM.RobotNode node)
            {
                bool value = false;
                if (IsSlope)
                {
                    value = IsOnSlopePile(node);
                }
                else { value =  IsOnVerticalPile(node); }
                return value;

            }

            /// <summary>
            /// Matches nodes whose Z is within [MinZ, MaxZ] and whose X and Y equal endpoint A
            /// exactly. A node shifted by rounding error is therefore not treated as on the pile.
            /// </summary>
            public bool IsOnVerticalPile(RobotOM.RobotNode node)
            {
                if (node.Z <= MaxZ && node.Z >= MinZ)
                {
                    if (node.X == X[0])
                    {
                        if (node.Y == Y[0]) return true;
                    }
                }
                return false;
            }



            /// <summary>
            /// Projects the node's Z onto the line through A and compares the projected X and Y
            /// with the node's within Delta.
            /// </summary>
            public bool IsOnSlopePile(RobotOM.RobotNode node)
            {
                bool value = false;


                Double xZk;
                Double yZk;

                if (node.Z >= Z.Min() && node.Z <= Z.Max())
                {
                    // Continuing the constructor example, a node at (0.5, 1, -2) gives dz=-2, xZk
                    // = -2*-0.25+0 = 0.5 and yZk = -2*-0.5+0 = 1, so it matches.
                    Double dz = node.Z - Z[0];
                    xZk = dz * k + X[0];
                    if (Math.Abs(xZk - node.X) < Delta)
                    {
                        yZk = dz * b + Y[0];
                        if (Math.Abs(yZk - node.Y) < Delta)
                        {
                            value = true;
                        }
                    }
                }
                return value;
            }
        }


        #region private members
        /// <summary>
        /// FreeNumber supplies an unused node number. The new node sits directly above or below the
        /// pile's top node, shifted only in Z by offsetZ.
        /// </summary>
        static int AddNode(RobotOM.RobotStructure robotStructure, RobotGeoPile pile, double offsetZ)
        {
            int id = robotStructure.Nodes.FreeNumber;
            var topNode = pile.GetTopNode;
            robotStructure.Nodes.Create(id, topNode.X, topNode.Y, topNode.Z + offsetZ);
            return id;
        }

        /// <summary>
        /// Creates a node at the given coordinates under the next free number and returns that
        /// number.
        /// </summary>
        static int AddNode(RobotOM.RobotStructure robotStructure, int pileID, double x, double y, double z)
        {
            int id = robotStructure.Nodes.FreeNumber;
            robotStructure.Nodes.Create(id, x, y, z);
            return id;
        }
        /// <summary>
        /// The label name comes from the node number, so each node gets its own support label. The
        /// label is created and stored before it is attached to the node by name. The x, y and z
        /// arguments are passed on as the stiffnesses kX, kY and kZ.
        /// </summary>
        static void AddSupport(int id, RobotOM.RobotStructure robotStructure,
           double x, double y, double z,
          int hX, int hY, int hZ, double alfa, double beta, double gamma)
        {
            var strName = GetNodeLabelFromNodeNumer(id);

            SetSupport(robotStructure, strName, x, y, z, hX, hY, hZ, alfa, beta, gamma);

            robotStructure.Nodes.Get(id).SetLabel(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT, strName);
        }
        /// <summary>
        /// Fills a new support label: angles and KX..KZ come from the caller, HX..HZ take the
        /// integer arguments, and the RX..RZ and UX..UZ fields are set to 0. Store commits the
        /// label to the structure's label list.
        /// </summary>
        static void SetSupport(RobotOM.RobotStructure robotStructure,
            string strName, double kX, double kY, double kZ,
            int hx, int hy, int hz, double alfa, double beta, double gamma)
        {
            RobotOM.RobotLabel label = robotStructure.Labels.Create(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT, strName)
                as RobotOM.RobotLabel;

            var data = (RobotOM.RobotNodeSupportData)label.Data;
            data.Alpha = alfa;
            data.Beta = beta;
            data.Gamma = gamma;
            data.RX = 0;
            data.RY = 0;
            data.RZ = 0;

            data.HX = hx;
            data.HY = hy;
            data.HZ = hz;

            data.KX = kX;
            data.KY = kY;
            data.KZ = kZ;

            data.UX = 0;
            data.UY = 0;
            data.UZ = 0;

            robotStructure.Labels.Store(label);
        }

        /// <summary>
        /// Builds a support label whose only nonzero value is the Z stiffness kp; U, H and the
        /// other K fields are zeroed. Angles and the R fields are left as Create returned them.
        /// </summary>
        static void SetSuppportHorz(RobotOM.RobotStructure robotStructure,
             double kp, string strName)
        {
            RobotOM.RobotLabel label = robotStructure.Labels.Create(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT, strName)
                as RobotOM.RobotLabel;

            var data = (RobotOM.RobotNodeSupportData)label.Data;
            data.UX = 0;
            data.UY = 0;
            data.UZ = 0;

            data.HX = 0;
            data.HY = 0;
            data.HZ = 0;

            data.KX = 0;
            data.KY = 0;
            data.KZ = kp;

            robotStructure.Labels.Store(label);
        }
        #endregion

        #region General methods
        /// <summary>
        /// Example: node 15 gives "№15". The same string is used both to name the label and to
        /// attach it.
        /// </summary>
        static string GetNodeLabelFromNodeNumer(int nNumberrnNumber)
        {
            return "№" + nNumberrnNumber;
        }


        /// <summary>
        /// Creates node and set node with SP to Robot
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="pile"></param>
        /// <param name="offsetZ"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Set(RobotOM.RobotStructure robotStructure, RobotGeoPile pile, double offsetZ,
            double kx, double ky, double kz,
            int hx, int hy, int hz, double alfa, double beta, double gamma)
        {
            // Node creation must come first, because the support label's name is derived from the
            // returned node number.
            int id = AddNode(robotStructure, pile, offsetZ);
            AddSupport(id, robotStructure, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);
            return id;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Set(RobotOM.RobotStructure robotStructure, int pileID, double x, double y, double z,
            double kx, double ky, double kz,
            int hx, int hy, int hz, double alfa, double beta, double gamma)
        {
            // Same sequence as the pile overload, but the node is placed at explicit coordinates.
            int id = AddNode(robotStructure, pileID, x, y, z);
            AddSupport(id, robotStructure, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);
            return id;
        }


        /// <summary>
        /// Sets horizontal SP on the bottom node of the pile in Robot
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="pile"></param>
        /// <param name="kp"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetHorizontal(RobotOM.RobotStructure robotStructure, RobotGeoPile pile, double kp)
        {
            // Reuses the pile's existing bottom node rather than creating one, so the label is
            // named after that node's number.
            int bottomNodeID = pile.GetBottomNode.Id;
            var robotSpName = GetNodeLabelFromNodeNumer(bottomNodeID);

            SetSuppportHorz(robotStructure, kp, robotSpName);

            robotStructure.Nodes.Get(bottomNodeID).SetLabel(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT, robotSpName);
        }



        #region External Methods
        /// <summary>
        /// Deletes node withs support on it by bar (Node place, node support, bar)
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="barId">Robot BarId</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteSupports(RobotOM.RobotStructure robotStructure, int barId)
        {
            // Exist returns nonzero for an existing bar; an unknown id makes the call a no-op.
            if (robotStructure.Bars.Exist(barId) != 0)
            {
                var robotBar = robotStructure.Bars.Get(barId) as RobotOM.RobotBar;
                if (robotBar != null)
                {
                    int endNodeNumber = robotBar.EndNode;
                    int startNodeNumber = robotBar.StartNode;

                    var robotNodeBot = robotStructure.Nodes.Get(startNodeNumber) as RobotOM.RobotNode;
                    var robotNode = robotStructure.Nodes.Get(endNodeNumber) as RobotOM.RobotNode;

                    // The start node is endpoint A and the end node is B. The vertical check and
                    // the sloped projection are anchored at A.
                    CheckPoint check = new CheckPoint(robotNodeBot, robotNode);


                    // Delete from Node
                    var robotCollection = robotStructure.Nodes.GetAll() as RobotOM.IRobotCollection;

                    // The collection is indexed from 1 to Count inclusive.
                    for (int i = 1; i <= robotCollection.Count; i++)
                    {
                        var robotNodeItterator = robotCollection.Get(i) as RobotOM.RobotNode;
                        if (robotNodeItterator != null)
                        {
                            int number = robotNodeItterator.Number;

                            // The bar's own end nodes only lose their support label and are kept.
                            // The continue skips the on-pile test, so they are never deleted here.
                            if (number == startNodeNumber || number == endNodeNumber)
                            {
                                int hasLabelSP = robotNodeItterator.HasLabel(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT);

                                if (hasLabelSP > 0)
                                {
                                    var supportData = robotNodeItterator.GetLabel(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT).Data
                                        as RobotOM.IRobotNodeSupportData;
                                    // The label is removed only when its data casts to node
                                    // support data.
                                    if (supportData != null)
                                    {
                                        robotNodeItterator.RemoveLabel(RobotOM.IRobotLabelType.I_LT_NODE_SUPPORT);
                                    }
                                }
                                continue;
                            }

                            // Any other node lying on the segment, bounds included, is deleted
                            // from the model.
                            if (check.IsOnPile(robotNodeItterator))
                            {
                                robotStructure.Nodes.Delete(number);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copy Support
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="nodeID"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        /// <param name="dz"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CopySupport(RobotOM.RobotStructure robotStructure, int nodeID, double dx, double dy, double dz)
        {
            RobotOM.RobotStructureEditTools robotEditor = robotStructure.Edit;
            // I_TO_COPY with a count of 1 produces one copy shifted by (dx, dy, dz); the original
            // node stays in place.
            robotEditor.TranslateNode(nodeID, dx, dy, dz, RobotOM.IRobotTranslateOptions.I_TO_COPY, 1);
            robotEditor = null;
        }

        /// <summary>
        /// Copy an array of nodes with their Support (Horizontal)
        /// </summary>
        /// <param name="robotStructure"></param>
        /// <param name="nodesID"></param>
        /// <param name="moveVectors"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CopySupport(RobotOM.RobotStructure robotStructure,
                List<int> nodesID, List<Point> moveVectors)
        {
            RobotOM.RobotStructureEditTools robotEditor = robotStructure.Edit;
            // Each node is copied once per vector, so 2 nodes and 3 vectors give 6 copies. Z is
            // always shifted by 0 and only the vector's X and Y are used.
            foreach (var nodeID in nodesID)
            {
                foreach (var vector in moveVectors)
                {
                    robotEditor.TranslateNode(nodeID, vector.X, vector.Y, 0, RobotOM.IRobotTranslateOptions.I_TO_COPY, 1);
                }
            }
            robotEditor = null;
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CopySelectedSupport(RobotOM.RobotStructure robotStructure, double dx, double dy, double dz)
        {
            RobotOM.RobotStructureEditTools robotEditor = robotStructure.Edit;
            // Acts on the model's current selection, for example the nodes added by
            // SelectingSupportByID. Whatever else is selected is copied too.
            robotEditor.SelTranslate(dx, dy, dz, RobotOM.IRobotTranslateOptions.I_TO_COPY, 1);
            robotEditor = null;
        }
        #endregion



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SelectingSupportByID(RobotOM.RobotStructure robotStructure, List<int> supportsID)
        {
            // Ids are added to the existing node selection without clearing it; call DeSelect with
            // Node first when only these ids should be selected.
            var selection = robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_NODE) as RobotOM.RobotSelection;
            if (selection != null)
            {
                foreach (var id in supportsID)
                {
                    selection.AddOne(id);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeSelectAll(RobotOM.RobotStructure robotStructure)
        {
            // Clears the selection of nine object types; each call goes through Selection, so an
            // unavailable selection is skipped.
            Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_VOLUME));
            Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_FAMILY));
            Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_GEOMETRY));
            Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_NODE));
            Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_BAR));
            Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_CASE));
            Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_PANEL));
            Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_FINITE_ELEMENT));
            Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_OBJECT));
        }

        /// <summary>
        /// Null-safe: Clear runs only on a non-null, non-empty selection. Assigning null to the
        /// parameter does not affect the caller's reference.
        /// </summary>
        private static void Selection(RobotOM.RobotSelection selection)
        {
            if (selection != null)
            {
                if (selection.Count > 0)
                {
                    selection.Clear();
                }
            }
            selection = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeSelect(RobotOM.RobotStructure robotStructure, RobotGeoManager.RobotObjectType robotObjectType)
        {
            // Each object type clears its matching selection, and All clears the same nine types
            // as DeSelectAll.
            switch (robotObjectType)
            {
                case RobotGeoManager.RobotObjectType.Bar:
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_BAR));
                    break;
                case RobotGeoManager.RobotObjectType.Case:
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_CASE));
                    break;
                // Famyly clears nothing, even though DeSelectAll clears the family selection.
                case RobotGeoManager.RobotObjectType.Famyly:
                    break;
                case RobotGeoManager.RobotObjectType.FineElement:
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_FINITE_ELEMENT));
                    break;
                case RobotGeoManager.RobotObjectType.Geometry:
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_GEOMETRY));
                    break;
                case RobotGeoManager.RobotObjectType.Node:
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_NODE));
                    break;
                case RobotGeoManager.RobotObjectType.Object:
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_OBJECT));
                    break;
                case RobotGeoManager.RobotObjectType.Panel:
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_PANEL));
                    break;
                // Uudefined and the default case leave every selection unchanged.
                case RobotGeoManager.RobotObjectType.Uudefined:
                    break;
                case RobotGeoManager.RobotObjectType.Volume:
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_VOLUME));
                    break;
                case RobotGeoManager.RobotObjectType.All:
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_VOLUME));
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_FAMILY));
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_GEOMETRY));
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_NODE));
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_BAR));
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_CASE));
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_PANEL));
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_FINITE_ELEMENT));
                    Selection(robotStructure.Selections.Get(RobotOM.IRobotObjectType.I_OT_OBJECT));
                    break;
                default:
                    break;
            }

        }
        #endregion
    }
}
