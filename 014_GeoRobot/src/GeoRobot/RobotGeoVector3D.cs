/*
 * Immutable three-component vector of doubles that offers only its Euclidean length.
 */
using System;

namespace GeoRobot
{
    public struct RobotGeoVector3D
    {
        private readonly double x;
        private readonly double y;
        private readonly double z;

        public RobotGeoVector3D(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public double Length()
        {
            // Worked example: (3, 4, 12) gives sqrt(169) = 13.
            return Math.Sqrt(x * x + y * y + z * z);
        }
    }
}
