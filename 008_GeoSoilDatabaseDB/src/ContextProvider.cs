/*
 * Static class offering one parameterless static method that returns nothing.
 */
namespace GeoSoilDatabase.DB
{
    public static class ContextProvider
    {
        public static void  GetInstance()
        {

        }
    }
}
