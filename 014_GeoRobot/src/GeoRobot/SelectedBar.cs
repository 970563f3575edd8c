/*
 * Reads the bars currently selected in Robot into the shared RobotGeoData singleton, and clears
 * Robot's selections. SetToRobotGeoData empties the singleton first and then walks the bar
 * selection. For each bar whose structural type is column, it builds a pile from the bar's section
 * and its start and end nodes through GetRobotGeoData and GetRobotGeoDataNode. IsSelectedData is
 * set only when at least one column was added. DeSelectedUserBar clears the selection of each of
 * ten object types in turn, and does nothing when given a null application.
 */
using RobotOM;
using Calvero.BIM;

namespace GeoRobot
{
    public static class SelectedBar
    {
        public static void SetToRobotGeoData(IRobotApplication robapp)
        {
            RobotGeoData robgeodata = RobotGeoData.GetThis;
            // The singleton is cleared before the null check, so a null application still leaves
            // it emptied.
            robgeodata.Clear();
            if (robapp != null)
            {
                RobotStructure rstr = robapp.Project.Structure;
                RobotSelection rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_BAR);
                if (rsel != null && rsel.Count > 0)
                {
                    // The loop reads positions 1 through Count inclusive; with a Count of 3 it
                    // asks for positions 1, 2 and 3.
                    for (int i = 1; i <= rsel.Count; i++)
                    {
                        int number = rsel.Get(i);
                        // Zero or negative numbers are skipped rather than looked up as bars.
                        if (number > 0)
                        {
                            IRobotBar irobbar = rstr.Bars.Get(number) as IRobotBar;
                            if (irobbar != null)
                            {
                                // Only bars typed as columns become piles, and bars of any other
                                // structural type are ignored.
                                if (irobbar.StructuralType == IRobotObjectStructuralType.I_OST_COLUMN)
                                {
                                    // GetRobotGeoData fetches the bar again by its number, so each
                                    // column is looked up twice.
                                    robgeodata.Piles.Add(GetRobotGeoData(rstr, number));
                                    robgeodata.IsSelectedData = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        public static void DeSelectedUserBar(IRobotApplication robapp)
        {
            if (robapp == null)
            {
                return;
            }

            RobotSelection rsel;

            #region 删除全部

            // Each selection is cleared only when it exists and holds items, and the same check
            // repeats for every object type below.
            rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_BAR);
            if (rsel != null)
            {
                if (rsel.Count > 0)
                {
                    rsel.Clear();
                }
            }

            rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_CASE);
            if (rsel != null)
            {
                if (rsel.Count > 0)
                {
                    rsel.Clear();
                }
            }

            rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_FAMILY);
            if (rsel != null)
            {
                if (rsel.Count > 0)
                {
                    rsel.Clear();
                }
            }

            rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_GEOMETRY);
            if (rsel != null)
            {
                if (rsel.Count > 0)
                {
                    rsel.Clear();
                }
            }

            rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_FINITE_ELEMENT);
            if (rsel != null)
            {
                if (rsel.Count > 0)
                {
                    rsel.Clear();
                }
            }

            //Node个体的删除
            rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_NODE);
            if (rsel != null)
            {
                if (rsel.Count > 0)
                {
                    rsel.Clear();
                }
            }

            rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_OBJECT);
            if (rsel != null)
            {
                if (rsel.Count > 0)
                {
                    rsel.Clear();
                }
            }

            rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_PANEL);
            if (rsel != null)
            {
                if (rsel.Count > 0)
                {
                    rsel.Clear();
                }
            }

            rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_UNDEFINED);
            if (rsel != null)
            {
                if (rsel.Count > 0)
                {
                    rsel.Clear();
                }
            }

            rsel = robapp.Project.Structure.Selections.Get(IRobotObjectType.I_OT_VOLUME);
            if (rsel != null)
            {
                if (rsel.Count > 0)
                {
                    rsel.Clear();
                }
            }

            #endregion
        }

        #region Internal functions
        #region GetRobotGeoData

        /// <summary>
        /// Builds a pile from the bar's number, its section parameters from SelectedBarSection, and
        /// its start and end nodes. If the bar cannot be fetched, it returns a pile made with the
        /// true-flag constructor instead of null.
        /// </summary>
        static RobotGeoPile GetRobotGeoData(RobotStructure robstr, int barId)
        {
            IRobotBar irobbar = robstr.Bars.Get(barId) as IRobotBar;
            RobotGeoPile robgeopile;
            if (irobbar != null)
            {
                RobotGeoSection robgeoct = SelectedBarSection.GetParameters(irobbar);
                RobotGeoNode robgeontartnode = GetRobotGeoDataNode(robstr, irobbar.StartNode);
                RobotGeoNode robgeondendnode = GetRobotGeoDataNode(robstr, irobbar.EndNode);

                robgeopile = new RobotGeoPile
                    (irobbar.Number, robgeontartnode, robgeondendnode, robgeoct);
            }
            else
            {
                robgeopile = new RobotGeoPile(true);
            }
            return robgeopile;
        }
        /// <summary>
        /// Copies a node's number and its X, Y and Z coordinates. A node that cannot be fetched
        /// yields one built with the true-flag constructor, so the caller never receives null.
        /// </summary>
        static RobotGeoNode GetRobotGeoDataNode(RobotStructure robstr, int nodeId)
        {
            IRobotNode irobnode = robstr.Nodes.Get(nodeId) as IRobotNode;
            RobotGeoNode robgeonode;
            if (irobnode != null)
            {
                robgeonode = new RobotGeoNode(irobnode.Number, irobnode.X, irobnode.Y, irobnode.Z);
            }
            else
            {
                robgeonode = new RobotGeoNode(true);
            }
            return robgeonode;
        }
        #endregion
        #endregion
    }
}
