using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using RobotOM;
using RobotGeoManager;
using System.Windows;

namespace GeoRobot
{
    /// <summary>
    ///
    /// Класс по работе с опорами
    ///
    /// </summary>
    public static class RobotSupport
    {
        
        /// <summary>
        /// ID of the created by the attribute support
        /// </summary>
        /// <param name="robotStructure"> structure robot </param>
        /// <param name="pile">pile</param>
        /// <param name="offsetZ">support offset from the top of the pile</param>
        /// <param name="kx">Spring rigidity KX</param>
        /// <param name="ky">Spring rigidity KY</param>
        /// <param name="kz">Spring rigidity KZ</param>
        /// <param name="hx">HX binding</param>
        /// <param name="hy">HY binding</param>
        /// <param name="hz">HZ binding</param>
        /// <param name="alfa">alpha</param>
        /// <param name="beta">beta</param>
        /// <param name="gamma">gamma</param>
        /// <returns> ID support</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Set(
            RobotStructure robotStructure, //
            RobotGeoPile pile,  // Свая на которой буду ставить опору
            double offsetZ,       // На сколько опора сдвинута от вершины сваи
            double kx,    // Жесткость на перемещение KX
            double ky,    // Жесткость на перемещение KY
            double kz,    // Жесткость на перемещение KZ
            int hx,       // Связь HX
            int hy,       // Связь HY
            int hz,       // Связь HZ
            double alfa,  // Угол альфа
            double beta,  // Угол бета
            double gamma   // Угол гамма
            )
        {
            // The node has to exist before a label can be attached to it. The label name is built
            // from the new node's ID, so these two calls cannot swap order.
            int createdID = Set(robotStructure, pile, offsetZ);
            Set(createdID, robotStructure, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);
            return createdID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Set(
            RobotStructure robotStructure, // Структура робота
            int pileID,       // Свая на которую ставима опора
            double x,         // Координата X опоры
            double y,         // Координата Y опоры
            double z,         // Координата Z опоры
            double kx,        // Жесткость на перемещение KX
            double ky,        // Жесткость на перемещение KY
            double kz,        // Жесткость на перемещение KZ
            int hx,           // Связь HX
            int hy,           // Связь HY
            int hz,           // Связь HZ
            double alfa,      // Угол альфа
            double beta,      // Угол бета
            double gamma      // Угол гамма
            )
        {
            // Same sequence as the pile-based overload, but the node goes at the given x, y, z
            // rather than relative to a pile top.
            int createdID = Set(robotStructure, pileID, x, y, z);
            Set(createdID, robotStructure, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);
            return createdID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Set(
            int createdID, // ID created support
            RobotStructure robotStructure, // Структура робота
            double kx,        // Жесткость на перемещение KX
            double ky,        // Жесткость на перемещение KY
            double kz,        // Жесткость на перемещение KZ
            int hx,           // Связь HX
            int hy,           // Связь HY
            int hz,           // Связь HZ
            double alfa,      // Угол альфа
            double beta,      // Угол бета
            double gamma      // Угол гамма
            )
        {
            string supportLabel;

            // Each node gets its own label, for example node 17 gets "support_17". Calling this
            // again for the same node yields the same name.
            supportLabel = LabelMaker(createdID);

            // Создание метки опоры
            Set(robotStructure, supportLabel, kx, ky, kz, hx, hy, hz, alfa, beta, gamma);

            // Присвоение метки ноде
            var supportNode = (IRobotDataObject)robotStructure.Nodes.Get(createdID);
            // The call above has already stored the label under this name, so the node is given a
            // label that exists in the structure.
            supportNode.SetLabel(IRobotLabelType.I_LT_SUPPORT, supportLabel);
        }

        /// <summary>
        /// Create support on the bottom of the pile
        /// </summary>
        /// <param name="robotStructure"> robot structure </param>
        /// <param name="pile"> pile </param>
        /// <param name="kp">Vertical stiffness</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetHorizontal(
            RobotStructure robotStructure, // Структура робота
            RobotGeoPile pile,       // Свая на которую ставима опора
            double kp // Вертикальная жесткость
            )
        {
            int createdID;
            string supportLabel;

            // No new node is created here. The pile's existing bottom node receives the label.
            RobotGeoNode node = pile.GetBottomNode;

            createdID = node.Id;
            supportLabel = LabelMaker(createdID);

            // Создание метки опоры
            Set(robotStructure, kp, supportLabel);

            // Присвоение метки ноде
            var supportNode = (IRobotDataObject)robotStructure.Nodes.Get(createdID);
            supportNode.SetLabel(IRobotLabelType.I_LT_SUPPORT, supportLabel);
        }


        /// <summary>
        /// The simple method of creating of the node support
        /// </summary>
        /// <param name="nodeId"> node id</param>
        /// <returns>return new node lable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string LabelMaker(int nodeId)
        {
            return "support_" + nodeId.ToString();
        }

        /// <summary>
        /// The method of creating of the node
        /// </summary>
        /// <param name="robotStructure"> structure robot </param>
        /// <param name="pile">pile</param>
        /// <param name="offsetZ">support offset from the top of the pile </param>
        /// <returns> return node id</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Set(
            RobotStructure robotStructure, // Структура робота
            RobotGeoPile pile, // Свая на которой буду ставить опору
            double offsetZ       // На сколько опора сдвинута от вершины сваи
            )
        {

            int freeNumberUnderPile;
            double xCoord, yCoord, zCoord;
            RobotGeoNode topPileNode;

            topPileNode = pile.GetTopNode; // верхняя нода сваи

            xCoord = topPileNode.X;
            yCoord = topPileNode.Y;
            zCoord = topPileNode.Z;

            // FreeNumber is read just before Create, and the same number is returned, so callers
            // get the ID of the node made here.
            freeNumberUnderPile = robotStructure.Nodes.FreeNumber;
            // The node sits directly at the pile top's X and Y, with offsetZ added to Z. A top at
            // Z=0 with offsetZ=-1.5 gives a node at Z=-1.5.
            robotStructure.Nodes.Create(freeNumberUnderPile, xCoord, yCoord, zCoord + offsetZ);

            return freeNumberUnderPile;
        }

        /// <summary>
        /// The method of creating of the node
        /// </summary>
        /// <param name="robotStructure"> robot structure </param>
        /// <param name="pileID">pile id</param>
        /// <param name="x">node X coordinate </param>
        /// <param name="y">node Y coordinate </param>
        /// <param name="z">node Z coordinate </param>
        /// <returns> return node id</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Set(
            RobotStructure robotStructure, // Структура робота
            int pileID, // Id to structure
            double x, // x coordinate 
            double y, // y coordinate 
            double z) // z coordinate
        {
            int freeNumberUnderPile;

            // Same pattern as the pile-top overload: take the free number, create the node at the
            // given point, and return that number.
            freeNumberUnderPile = robotStructure.Nodes.FreeNumber;
            robotStructure.Nodes.Create(freeNumberUnderPile, x, y, z);

            return freeNumberUnderPile;
        }

        /// <summary>
        /// The method of creating of the labels
        /// </summary>
        /// <param name="robotStructure"> structure robot </param>
        /// <param name="labelName">label name</param>
        /// <param name="kx">Spring rigidity KX</param>
        /// <param name="ky">Spring rigidity KY</param>
        /// <param name="kz">Spring rigidity KZ</param>
        /// <param name="hx">HX binding</param>
        /// <param name="hy">HY binding</param>
        /// <param name="hz">HZ binding</param>
        /// <param name="alfa">alpha</param>
        /// <param name="beta">beta</param>
        /// <param name="gamma">gamma</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Set(
            RobotStructure robotStructure, // Структура робота
            string labelName, // name to label
            double kx,
            double ky,
            double kz,
            int hx,
            int hy,
            int hz,
            double alfa,
            double beta,
            double gamma
            )
        {
            // Создание метки с номером сваи
            var step1 = robotStructure.Labels.Create(IRobotLabelType.I_LT_SUPPORT, labelName);
            RobotLabel robotSupportLabel = (RobotLabel)step1;
            var supportData = (RobotNodeSupportData)robotSupportLabel.Data;

            // Связи сняты
            supportData.UX = 0;
            supportData.UY = 0;
            supportData.UZ = 0;
            supportData.RX = 0;
            supportData.RY = 0;
            supportData.RZ = 0;

            //Данные
            supportData.KX = kx;
            supportData.KY = ky;
            supportData.KZ = kz;
            supportData.HX = hx;
            supportData.HY = hy;
            supportData.HZ = hz;
            // The angles are stored on the label itself, so every node sharing this label shares
            // the same orientation.
            supportData.Alpha = alfa;
            supportData.Beta = beta;
            supportData.Gamma = gamma;

            // Сохранение в структуру метки с номером сваи

            robotStructure.Labels.Store(robotSupportLabel);
            robotSupportLabel = null;
        }

        /// <summary>
        /// The method of zero out Horizontal stiffness unless it is not mentioned in the method of data support label
        /// When you create a horizontal support, the values ​​of the horizontal stiffness does not matter
        /// </summary>
        /// <param name="robotStructure"> structure robot </param>
        /// <param name="kp"> vertical stiffness </param>
        /// <param name="labelName"> support name </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Set(
            RobotStructure robotStructure,
            double kp,
            string labelName
            )
        {
            // Создание метки
            var step1 = robotStructure.Labels.Create(IRobotLabelType.I_LT_SUPPORT, labelName);
            RobotLabel robotSupportLabel = (RobotLabel)step1;
            var supportData = (RobotNodeSupportData)robotSupportLabel.Data;
            // Only UX, UY, UZ and the K and H fields are written. RX, RY, RZ and the angles keep
            // whatever the new label starts with.
            supportData.UX = 0;
            supportData.UY = 0;
            supportData.UZ = 0;
            supportData.KX = 0;
            supportData.KY = 0;
            // KZ is the only nonzero stiffness, so this label resists only vertical movement.
            supportData.KZ = kp;
            supportData.HX = 0;
            supportData.HY = 0;
            supportData.HZ = 0;

            robotStructure.Labels.Store(robotSupportLabel);
            robotSupportLabel = null;
        }

        /// <summary>
        /// Method check existing bar
        /// </summary>
        /// <param name="robotStructure"> robot structure </param>
        /// <param name="barId">bar id</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Exist(
            RobotStructure robotStructure, // Структура робота
            int barId)
        {
            // Проверка существует ли уже стержень с заданным id
            return robotStructure.Bars.Exist(barId) != 0;
        }

        /// <summary>
        /// Check point pile
        /// </summary>
        public class CheckPoint
        {
            /// <summary>
            /// Used as a per-axis X and Y tolerance in IsOnSlopePile, in model length units.
            /// </summary>
            private const double EPSILON = 0.0001; // минимальное расстояние от точки до сваи чтобы точка лежала на свае
            private bool IsSlopePile;
            private double[] lineBoarderXCoords;
            private double[] lineBoarderYCoords;
            private double[] lineBoarderZValues;
            private double k;
            private double b;
            private double maxZ;
            private double minZ;

            /// <summary>
            /// The constructor
            /// </summary>
            /// <param name="pileNode_A">bottom node pile</param>
            /// <param name="pileNode_B">top node pile.</param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CheckPoint(RobotNode pileNode_A, RobotNode pileNode_B)
            {
                double dx, dy, dz;

                lineBoarderXCoords = new double[] { pileNode_A.X, pileNode_B.X };

                lineBoarderYCoords = new double[] { pileNode_A.Y, pileNode_B.Y };

                lineBoarderZValues = new double[] { pileNode_A.Z, pileNode_B.Z };

                // Min and Max let the two end nodes be passed in either order for the Z range
                // check.
                maxZ = lineBoarderZValues.Max();
                minZ = lineBoarderZValues.Min();

                // Exact comparison, so any X or Y difference between the ends, however small,
                // sends the node check to IsOnSlopePile.
                IsSlopePile = (lineBoarderXCoords[0] != lineBoarderXCoords[1] || lineBoarderYCoords[0] != lineBoarderYCoords[1]); // Наклонная свая

                if (IsSlopePile)
                {
                    dx = lineBoarderXCoords[0] - lineBoarderXCoords[1];
                    dy = lineBoarderYCoords[0] - lineBoarderYCoords[1];
                    dz = lineBoarderZValues[0] - lineBoarderZValues[1];

                    // k and b are the X and Y change per unit of Z, taken from A minus B. For
                    // A=(0,0,0) and B=(1,2,-10), dx=-1, dy=-2, dz=10, so k=-0.1 and b=-0.2. When
                    // both ends share the same Z, the division is skipped and both stay 0.
                    k = dz != 0 ? dx / dz : 0;
                    b = dz != 0 ? dy / dz : 0;
                }
            }

            /// <summary>
            /// Check the point of the pile
            /// </summary>
            /// <param name="node"></param>
            /// <returns> returns true when the point lies at the x and y of the pile,
            /// returns false when the point of the pile lies outside the X and Y. </returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsOnPile(RobotNode node)
            {
                var result = false;

                result = IsSlopePile ? IsOnSlopePile(node) : IsOnVerticalPile(node);

                return result;
            }

            /// <summary>
            /// Check the point of the pile
            /// </summary>
            /// <param name="node"></param>
            /// <returns> true when the point lies between of the node pile,
            /// false when the point lies outside the pile </returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsOnVerticalPile(RobotNode node)
            {
                // Vertical pile
                if (node.X != lineBoarderXCoords[0])
                {
                    return false;
                }

                // Like X above, Y must equal node A's value exactly. EPSILON is used only in
                // IsOnSlopePile.
                if (node.Y != lineBoarderYCoords[0])
                {
                    return false;
                }

                // The Z range includes both ends, so nodes exactly at the pile's top or bottom
                // count as on it.
                if (node.Z < minZ)
                {
                    return false;
                }

                if (node.Z > maxZ)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Check the point of the pile
            /// </summary>
            /// <param name="node"></param>
            /// <returns> true when the point lies between of the node pile,
            /// false when the point lies outside the pile </returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsOnSlopePile(RobotNode node)
            {
                // Slope pile
                var isOnPile = false;
                double normZ, checkX, checkY;

                // This loop always runs exactly once, because every path ends in break. Each break
                // leaves isOnPile false, except the last one after it is set to true.
                while (true)
                {
                    // The slope check uses the same inclusive Z bounds as the vertical check, so
                    // points beyond either end are rejected before X and Y are tested.
                    if (node.Z < lineBoarderZValues.Min())
                    {
                        break;
                    }

                    if (node.Z > lineBoarderZValues.Max())
                    {
                        break;
                    }

                    // Прогоняем точку ноды по z чтобы проверить корректность координат X и Y
                    normZ = node.Z - lineBoarderZValues[0];

                    // This is the X the pile has at the node's Z, measured from node A. With the
                    // example from the constructor, a node at Z=-5 gives normZ=-5 and checkX=0.5,
                    // and checkY below gives 1.
                    checkX = normZ * k + lineBoarderXCoords[0];

                    // The tolerance is applied to X and Y separately, not to a combined distance.
                    // A difference of exactly EPSILON already counts as off the pile.
                    if (Math.Abs(checkX - node.X) >= EPSILON)
                    {
                        break;
                    }

                    checkY = normZ * b + lineBoarderYCoords[0];

                    if (Math.Abs(checkY - node.Y) >= EPSILON)
                    {
                        break;
                    }

                    isOnPile = true;

                    break;
                }

                return isOnPile;
            }
        }

        /// <summary>
        /// Copy of the support
        /// </summary>
        /// <param name="robotStructure">C robot structure</param>
        /// <param name="nodeID">copied node Id</param>
        /// <param name="dx">offset -x </param>
        /// <param name="dy">offset -y </param>
        /// <param name="dz">offset -z </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySupport(RobotStructure robotStructure, int nodeID, double dx, double dy, double dz)
        {
            RobotStructureEditTools supportEdit;
            supportEdit = robotStructure.Edit;

            // I_TO_COPY with count 1 leaves the original node in place and adds one copy shifted
            // by dx, dy, dz.
            supportEdit.TranslateNode(nodeID, dx, dy, dz, IRobotTranslateOptions.I_TO_COPY, 1);  // move node  ( -- copied node)

            supportEdit = null;
        }

        /// <summary>
        /// Copy of the support
        /// </summary>
        /// <param name="robotStructure">C model</param>
        /// <param name="nodesID">copied nodes Id</param>
        /// <param name="moveVectors">offsets vectors </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySupport(RobotStructure robotStructure, List<int> nodesID, List<Point> moveVectors)
        {
            RobotStructureEditTools edit = robotStructure.Edit;
            // Every node is copied once per vector, so 2 nodes and 3 vectors give 6 new nodes. An
            // empty list on either side copies nothing.
            foreach (var nodeID in nodesID)
                foreach (Point moveVector in moveVectors)
                    edit.TranslateNode(nodeID, moveVector.X, moveVector.Y, 0, IRobotTranslateOptions.I_TO_COPY, 1);
            edit = null;
        }

        /// <summary>
        /// Copy of the support
        /// </summary>
        /// <param name="robotStructure">selected supports</param>
        /// <param name="dx">offset -x </param>
        /// <param name="dy">offset -y </param>
        /// <param name="dz">offset -z </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySelectedSupport(RobotStructure robotStructure, double dx, double dy, double dz)
        {
            RobotStructureEditTools supportEdit;
            supportEdit = robotStructure.Edit;

            // This acts on whatever is currently selected, so the nodes must be selected first,
            // for example with SelectingSupportByID.
            supportEdit.SelTranslate(dx, dy, dz, IRobotTranslateOptions.I_TO_COPY, 1);

            supportEdit = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SelectingSupportByID(RobotStructure robotStructure, List<int> supportsID)
        {
            RobotSelection SelectSupports = robotStructure.Selections.Get(IRobotObjectType.I_OT_NODE);
            // IDs are added to the current node selection without clearing it first. If no
            // selection object is returned, nothing is added.
            if (SelectSupports != null)
            foreach (var ID in supportsID)
                SelectSupports.AddOne(ID);
            SelectSupports = null;
        }

        /// <summary>
        /// Deselect all
        /// </summary>
        /// <param name="robotStructure">Robot structure</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeSelectAll(RobotStructure robotStructure)
        {
            #region snippet_DeselectAll
            // --- Deselect all ---
            ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_NODE)); // Nodes
            // The order does not matter. Each type is cleared independently.
            ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_BAR)); // Bars
            ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_FINITE_ELEMENT)); // Finite elements
            ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_PANEL)); // Panel
            ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_CASE)); // Case
            ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_VOLUME)); // Volume
            ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_OBJECT)); // Object
            ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_FAMILY)); // Family
            ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_GEOMETRY)); // Geometry
            #endregion

        }

        /// <summary>
        /// Clear the selection if it is not empty
        /// </summary>
        /// <param name="selection">Selection</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearSelection(RobotSelection selection)
        {
            // Null is tolerated here, because Selections.Get results are passed straight in. An
            // empty selection is left alone.
            if (selection != null && selection.Count > 0)
                selection.Clear();
        }

        /// <summary>
        /// Deselect objects of a certain type
        /// </summary>
        /// <param name="robotStructure">Robot structure</param>
        /// <param name="robotObjectType">Object type for deselect</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeSelect(RobotStructure robotStructure, RobotObjectType robotObjectType)
        {
            #region DeselectByType - snippet_Deselect
            switch (robotObjectType)
            {
                // This case returns while the others break. Nothing follows the switch, so the
                // effect is the same.
                case RobotObjectType.FineElement: // Finite element
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_FINITE_ELEMENT));
                    return;
                case RobotObjectType.Geometry: // Geom.Stif.
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_GEOMETRY));
                    break;
                case RobotObjectType.Case: // Case
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_CASE));
                    break;
                case RobotObjectType.Bar: // Bar
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_BAR));
                    break;
                case RobotObjectType.Volume: // Volume
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_VOLUME));
                    break;
                case RobotObjectType.Panel: // Panel
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_PANEL));
                    break;
                case RobotObjectType.Object: // Object
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_OBJECT));
                    break;
                case RobotObjectType.Node: // Node
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_NODE));
                    break;
                // All clears the same nine selection types as DeSelectAll, in a different order.
                case RobotObjectType.All:
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_BAR));
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_CASE));
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_FAMILY));
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_FINITE_ELEMENT));
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_GEOMETRY));
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_NODE));
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_OBJECT));
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_PANEL));
                    ClearSelection(robotStructure.Selections.Get(IRobotObjectType.I_OT_VOLUME));
                    break;
                // Family is cleared only through All. These two values, and any value not listed,
                // do nothing.
                case RobotObjectType.Famyly:
                case RobotObjectType.Uudefined:
                    break;
            }
            #endregion
        }
    }
}
