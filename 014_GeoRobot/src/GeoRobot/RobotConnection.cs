/*
 * Obtains a COM handle to the Robot application, either accepting only an instance that is already
 * visible or forcing one to show and starting a new 2D frame project. Connection and GetStructure
 * choose between the two private helpers on the same flag. GetStructure then returns the project's
 * structure, or null when no handle was obtained.
 */
using System;
using RobotOM;
using Calvero.BIM;

namespace GeoRobot
{
    public class RobotConnection
    {
        #region Main fuctions
        public static IRobotApplication Connection(bool IfRobotNotActive_Run)
        {
            if (IfRobotNotActive_Run == false)
            {
                // With the flag false, a null result means the created instance was not visible.
                return GetRobot();
            }
            else
            {
                return RunRobot();
            }
        }

        public static RobotStructure GetStructure(bool IfRobotNotActive_Run)
        {
            IRobotApplication robapp;
            if (IfRobotNotActive_Run == false)
            {
                robapp = GetRobot();
            }
            else
            {
                robapp = RunRobot();
            }
            if (robapp != null)
            {
                return robapp.Project.Structure;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Internal fuctions
        private static IRobotApplication GetRobot()
        {
            IRobotApplication robapp = default;

            var t = Type.GetTypeFromCLSID(new Guid(Executor.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3432))); ;
            robapp = (RobotApplication)Activator.CreateInstance(t);
            // Visible is an integer flag, and zero means the instance is not shown, which GetRobot
            // reports as no connection by returning null.
            if (robapp.Visible == 0)
            {
                robapp = null;
            }
            return robapp;
        }

        private static IRobotApplication RunRobot()
        {
            IRobotApplication robapp;
            var t = Type.GetTypeFromCLSID(new Guid(Executor.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3356)));
            robapp = (RobotApplication)Activator.CreateInstance(t);
            if (robapp.Visible == 0)
            {
                robapp.Interactive = 1;
                robapp.Visible = 1;
            }

            // This runs on every call, even when the instance was already visible, so the returned
            // application holds a newly created 2D frame project.
            robapp.Project.New(IRobotProjectType.I_PT_FRAME_2D);
            return robapp;
        }
        #endregion

    }
}
