/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace GeoRobot.Units
{
    public class SetUnitsAsRobot
    {
        public SetUnitsAsRobot()
        {
        }
    }
}
