namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// Represents an entry point for managing geotechnical soil data from the main soil database.
    /// </summary>
    public class MainSoilDatabase
    {
        private readonly GeoDB _directAccessToDb;

        /// <summary>
        /// Construction may copy the database file, so file I/O exceptions can surface here.
        /// </summary>
        public MainSoilDatabase()
        {
            string databasePath = LocationGeoDB.GetConnectionString();
            _directAccessToDb = new GeoDB(databasePath);
        }

    }
}
