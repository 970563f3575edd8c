/*
 * Declares a class whose only member is an empty parameterless constructor.
 */
namespace GeoSoilDatabase.DB
{
    public class Storage
    {
        public Storage()
        {
        }

    }
}
