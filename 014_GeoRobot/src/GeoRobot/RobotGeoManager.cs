/*
 * Wraps one shared connection to the Robot application object model and passes calls to it from
 * the rest of the program. The constructor connects through RobotConnection and records in
 * RobotGeoData whether Robot is both present and visible. GetThis creates the shared instance on
 * first use, GetNewThis replaces it with a fresh connection, and Dispose clears it. Most methods
 * check that a connection exists and then forward to helpers such as RoborSupport or SelectedBar
 * with the project structure, otherwise doing nothing or returning a default. Pile selection flags
 * live in RobotGeoData.GetThis.Piles, which several methods read, change and store back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using BIMCommonUtils;
using GeoRobot.Resource;
using RobotOM;

namespace GeoRobot
{
    public class RobotGeoManager : IDisposable
    {
        /// <summary>
        /// Shared instance handed out by GetThis and GetNewThis; null until first access and again
        /// after Dispose.
        /// </summary>
        static private RobotGeoManager _thisRobotGeo;
        /// <summary>
        /// Null when no connection was obtained; every Robot call below checks this first, except
        /// GetStaticUnits and GetUnits, which pass it on as is.
        /// </summary>
        private IRobotApplication _aplication;
        
        public enum RobotObjectType
        {
            Bar = 0,
            Case = 1,
            Famyly = 2,
            FineElement = 3,
            Geometry = 4,
            Object = 5,
            Panel = 6,
            Uudefined = 7,
            Volume = 8,
            Node = 9,
            All = 10,
            /// <summary>
            /// Alias with the same value as Node (9), so Support and Node cannot be told apart once
            /// converted to a number.
            /// </summary>
            Support = Node
        }
        public enum LanguageEnum
        {
            RegionalSettings=0,
            WorkingLanguage=1,
            PrintoutLanguage=2,
            /// <summary>
            /// The short names are aliases of the first three members, so both spellings reach the
            /// same case in GetLanguage.
            /// </summary>
            Regional = RegionalSettings,
            Working = WorkingLanguage,
            Printout = PrintoutLanguage
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private RobotGeoManager()
            : base()
        {
            // The assignment inside the condition stores the connection even when Robot is not
            // visible, so IsRobotConnected can be true while IsActiveRobot is false.
            RobotGeoData.GetThis.IsActiveRobot = (_aplication = RobotConnection.Connection(false)) != null && _aplication.Visible != 0;
        }

        /// <summary>
        /// Gets instance of class. It is alwais the same instance (statick).
        /// </summary>
        public static RobotGeoManager GetThis
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Lazy creation: the first call connects, later calls reuse that connection until
                // GetNewThis or Dispose.
                if (_thisRobotGeo == null)
                    _thisRobotGeo = new RobotGeoManager();
                return _thisRobotGeo;
            }
        }

        /// <summary>
        /// Gets new instance of class. It replaces the stored instance.
        /// </summary>
        public static RobotGeoManager GetNewThis
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Always reconnects; instances obtained earlier keep their own _aplication but are
                // no longer the shared one.
                _thisRobotGeo = new RobotGeoManager();
                return _thisRobotGeo;
            }
        }

        /// <summary>
        /// Gets Robot aplication. If returns null Robot is not conntected at all. 
        /// If it is another non null value robot is probably connected (but it have to be run and visible)
        /// </summary>
        public IRobotApplication RobotGeoAplication
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return RobotGeoManager._thisRobotGeo._aplication; }
        }
        
        public bool IsRobotConnected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{
                // Only checks for a connection object; unlike the message box methods it does not
                // require the Robot window to be visible.
                if(_aplication!=null)
                    return true;

                return false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetRobotVersion()
        {
            if (_aplication != null)
                return _aplication.Version;
            // A version of 0 stands for no connection.
            return 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetToRobotGeoData()
        {
            if (_aplication != null)
            {
                SelectedBar.SetToRobotGeoData(_aplication);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PrepareToSelectePile()
        {
            if (_aplication != null)
            {
                return RobotGeoData.GetThis.PrepareToSelectePile();
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSelectionPile(int pileID)
        {
            if (_aplication != null)
            {
                // Out-of-range IDs are ignored silently; with three piles, pileID 3 or -1 changes
                // nothing.
                if (pileID >= 0 && pileID < RobotGeoData.GetThis.Piles.Count())
                {
                    // The pile is read, changed and written back into the list, so the flag
                    // reaches the stored entry even if RobotGeoPile is a value type.
                    RobotGeoPile pile = RobotGeoData.GetThis.Piles[pileID];
                    pile.IsSelectedForCalculation = true;
                    RobotGeoData.GetThis.Piles[pileID] = pile;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeSelectedUserBars()
        {
            if (_aplication != null)
            {
                SelectedBar.DeSelectedUserBar(_aplication);
            }
        }
        #region Supports
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SetSupport(RobotGeoPile pile, double offsetZ, double kxx, double kxy, double kz
            , int hx, int hy, int hz, double alfa, double beta, double gamma)
        {
            if (_aplication != null)
            {
                // Returns whatever RoborSupport.Set returns when connected; -1 signals that no
                // Robot connection exists.
                return RoborSupport.Set(_aplication.Project.Structure, pile, offsetZ, kxx, kxy, kz, hx, hy, hz, alfa, beta, gamma);
            }
            return (-1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SetSupport(int pileID, double x, double y, double z, double kxx, double kxy, double kz
            , int hx, int hy, int hz, double alfa, double beta, double gamma)
        {
            if (_aplication != null)
            {
                return RoborSupport.Set(_aplication.Project.Structure, pileID, x, y, z, kxx, kxy, kz, hx, hy, hz, alfa, beta, gamma);
            }
            return (-1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHorizontalSupport(RobotGeoPile pile, double kp)
        {
            if (_aplication != null)
            {
                RoborSupport.SetHorizontal(_aplication.Project.Structure, pile, kp);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteSupport(int barId)
        {
            if (_aplication != null)
            {
                RoborSupport.DeleteSupports(_aplication.Project.Structure, barId);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopySupport(int nodeId, double dx, double dy, double dz)
        {
            if (_aplication != null)
            {
                RoborSupport.CopySupport(_aplication.Project.Structure, nodeId, dx, dy, dz);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopySupport(List<int> nodesID, List<Point> moveVectors)
        {
            if (_aplication != null)
            {
                RoborSupport.CopySupport(_aplication.Project.Structure, nodesID, moveVectors);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopySelectedSupport(double dx, double dy, double dz)
        {
            if (_aplication != null)
            {
                RoborSupport.CopySelectedSupport(_aplication.Project.Structure, dx, dy, dz);
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectingSupportByID(List<int> supportsID)
        {
            // A null or empty ID list skips the call to Robot entirely.
            if (_aplication != null
                && supportsID != null
                && supportsID.Count > 0)
            {
                RoborSupport.SelectingSupportByID(_aplication.Project.Structure, supportsID);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeSelectAll()
        {
            if (_aplication != null)
            {
                RoborSupport.DeSelectAll(_aplication.Project.Structure);
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeSelect(RobotObjectType robotObjectType)
        {
            if (_aplication != null)
            {
                RoborSupport.DeSelect(_aplication.Project.Structure, robotObjectType);
            }

        }
        #endregion/*Supports*/
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnselectPileIfSlopeIsTooLarge()
        {
            if ((RobotGeoData.GetThis).IsSelectedData)
            {
                // Indexes are collected first and changed after the loop, so the collection is not
                // modified while it is being enumerated.
                List<int> IDsOfToHighPiles=new List<int>();
                RobotGeoPile slopePile;
                int i = 0;
                foreach (RobotGeoPile pile in RobotGeoData.GetThis.Piles)
                {
                    // A ratio under 0.5 counts as too steep: vertical length 4 over length 10
                    // gives 0.4 and the pile is unselected, while 6 over 10 gives 0.6 and it stays
                    // selected.
                    if (pile.VerticalLength() / pile.Length() < 0.5)//too big slope
                    {
                        if (pile.IsSelectedForCalculation) 
                            IDsOfToHighPiles.Add(i);
                    }
                    // The index counts every pile, selected or not, so it matches the list
                    // position used for the write-back below.
                    i++;
                }
                foreach (int id in IDsOfToHighPiles)
                {
                    slopePile = RobotGeoData.GetThis.Piles[id];
                    slopePile.IsSelectedForCalculation = false;
                    RobotGeoData.GetThis.Piles[id] = slopePile;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPiterConnectionMessageBox()
        {
            string e = string.Empty;
            // When Robot is missing or hidden, no text is added and an empty message box is still
            // shown.
            bool selected = _aplication != null && _aplication.Visible != 0;
            if (selected)
            {
                if (!(RobotGeoData.GetThis).IsActiveRobot)
                    e += String.Format("{0}{1}", Environment.NewLine, RobotGeoStrings.RobotNotSelected);
                else
                {
                    int objID=-1;
                    foreach(RobotGeoPile pile in RobotGeoData.GetThis.Piles)
                    {
                        if(pile.IsSelectedForCalculation)
                        {
                            objID = pile.Id;
                            break;
                        }
                    }

                    // Finding a selected pile with a positive Id ends the method without any
                    // message; otherwise the selection group message is appended.
                    if (objID > 0)
                        return;
                    e += String.Format(RobotGeoStrings.RobotNotCorrectSelectionGroup, Environment.NewLine);
                }
            }

            MessageBox.Show(e, RobotGeoStrings.PopupInformation, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowConnectionMessageBox()
        {
            string _message = string.Empty;
            bool selected = _aplication != null && _aplication.Visible != 0;
            // The opening line states whether Robot is active and, if so, includes its version
            // from GetRobotVersion.
            _message += selected
                ? String.Format(RobotGeoStrings.RobotActive, GetRobotVersion())
                : RobotGeoStrings.RobotNotActive;

            if (selected)
            {
                if (RobotGeoData.GetThis.IsSelectedData)
                {
                    // Stops at the first pile whose cross-section passes the check, so
                    // correctSection is true if any pile qualifies.
                    bool correctSection = false;
                    RobotGeoSection section;
                    foreach (RobotGeoPile pile in RobotGeoData.GetThis.Piles)
                    {
                        section=pile.CrossSection;
                        if (section.IsCorrectSectionForCalculationPile())
                        {
                            correctSection = true;
                            break;
                        }
                    }
                    string sectionMessage = RobotGeoStrings.PileCrossSectionNotCorrect;
                    _message += String.Format(RobotGeoStrings.MessageAfterCalculation,
                        RobotGeoData.GetThis.ToString(), sectionMessage, correctSection.ToString());

                    string gidsNumbers = String.Empty;
                    // Lists the Id of every pile selected for calculation, each prefixed with "
                    // #", for example " #3 #7".
                    foreach (RobotGeoPile pile in RobotGeoData.GetThis.Piles)
                    {
                        if (pile.IsSelectedForCalculation)
                            gidsNumbers += String.Format(@" #{0}", pile.Id);
                    }
                    _message+=String.Format(RobotGeoStrings.DetailAnalysisPileNo, gidsNumbers);
                }
                else
                    _message += String.Format(RobotGeoStrings.MessageAfterSelectedAndCalculation, new object[0]);
            }

            MessageBox.Show(_message, RobotGeoStrings.PopupInformation, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetLanguage(LanguageEnum languageEnum)
        {
            int getlanguage = 0;
            RobotOM.IRobotLanguage languageId;
            if (_aplication != null)
            {
                // Any value other than the working or printout language, including
                // RegionalSettings, falls through to the regional setting.
                switch (languageEnum)
                {
                    case LanguageEnum.WorkingLanguage:
                        languageId = RobotOM.IRobotLanguage.I_L_WORK;
                        break;
                    case LanguageEnum.PrintoutLanguage:
                        languageId = RobotOM.IRobotLanguage.I_L_PRINTOUT;
                        break;
                    default:
                        languageId = RobotOM.IRobotLanguage.I_L_REGIONAL;
                        break;
                }
                getlanguage = _aplication.Kernel.Preferences.GetLanguage(languageId);
            }
            // Returns 0 when there is no connection.
            return getlanguage;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLanguageAsCultureName(LanguageEnum languageEnum)
        {
            string retval;
            int languageID=0;
            // Checks the shared instance's connection, then calls GetLanguage on this instance.
            if (RobotGeoManager.GetThis.RobotGeoAplication != null)
            {
                languageID=GetLanguage(languageEnum);
                // Only these three language IDs map to a culture name; any other ID, or no
                // connection, yields an empty string.
                switch (languageID)
                {
                    case 48:retval = "en-US";
                        break;
                    case 33:retval = "de-DE";
                        break;
                    case 44:retval = "pl-PL";
                        break;
                    default:retval = string.Empty;
                        break;
                }
            }
            else retval=string.Empty;

            return retval;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetStaticUnits()
        {
            RobotGeoStaticUnit.GetData(_aplication);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RobotGeoUnit GetUnits()
        {
            return new RobotGeoUnit(_aplication);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh()
        {
            RobotOM.RobotViewMngr viewMngr=null;
            if (_aplication != null)
            {
                // The view manager is asked to redraw the Robot views; nothing happens without a
                // connection.
                viewMngr = _aplication.Project.ViewMngr;
                viewMngr.Refresh();
                viewMngr = null;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MinimalizeWindow()
        {
            if (_aplication == null)
                return;
            _aplication.Window.State = RobotOM.IRobotWindowState.I_WS_MINIMIZE;
        }
        #region IDisposable Members
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Clears both the instance field and the shared instance, so the next GetThis opens a
            // new connection.
            _aplication = null;
            _thisRobotGeo = null;
        }

        #endregion
    }
}
