/*
 * Queries the Robot preferences for the working language, main directory and user-configuration
 * directory, discarding all three results.
 */
using RobotOM;

namespace GeoRobot
{
    public static class RobotGeoInfo
    {

        /// <summary>
        /// NoInlining keeps this method a separate call rather than merged into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public void GetLanguage(IRobotApplication robotApp)
        {
            robotApp.Kernel.Preferences.GetLanguage(IRobotLanguage.I_L_WORK);
            robotApp.Kernel.Preferences.GetDirectory(IRobotDirectory.I_D_MAIN);
            robotApp.Kernel.Preferences.GetDirectoryExt(IRobotDirectoryExtension.I_DE_USER_CONF);
        }
    }
}
