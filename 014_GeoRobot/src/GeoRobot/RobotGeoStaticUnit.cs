using RobotOM;

namespace GeoRobot
{
    public static class RobotGeoStaticUnit
    {
        /// <summary>
        /// Reads the host's units; with null every unit is left null (see RobotGeoUnit).
        /// </summary>
        public static RobotGeoUnit GetData(IRobotApplication robapp)
        {
            return new RobotGeoUnit(robapp);
        }
    }
}
