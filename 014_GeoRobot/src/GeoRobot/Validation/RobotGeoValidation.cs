/*
 * Holds a static, publicly writable precision value that starts at 7, and a comparison helper that
 * reports through an out string.
 */
using System;

namespace GeoRobot.Validation
{
    public static class RobotGeoValidation
    {
        /// <summary>
        /// Non-readonly public static field, so any caller can change the value for the whole
        /// process.
        /// </summary>
        public static int precision = 7;

        public static bool IsLessThanZero(double compare, string trueString, string falseString, out string resultString)
        {
            bool result = false;

            resultString = String.Empty;

            return result;
        }
    }
}
