using System.Collections.Generic;
using System.Linq;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;

namespace GeoSoilProfile
{
    /// <summary>The soil database as the database window lists it.</summary>
    public static class SoilUtils
    {
        /// <summary>
        /// The soils of the database in the program's database language, in the order of the view
        /// model's DataTable, so a row's index is the soil's index there.
        /// </summary>
        public static IEnumerable<GeoSoilBaseItem> GetLocalSettings()
        {
            LocalizationNameEnum language = GeoSettings.GetThis.DatabaseLanguage;
            GeoDBStore store = new GeoDBStore(LocationGeoDB.GetConnectionString(), language);
            return GeoDBGlobalSoilID.GetDefaultSoilCollection(store.EntityConnectionString, language).Select(soil => new GeoSoilBaseItem(soil)).ToList();
        }
    }

    /// <summary>One soil of the database.</summary>
    public class GeoSoilBaseItem
    {
        public GeoSoilBaseItem(GeoSoilEntity soil)
        {
            Soil = soil;
        }

        public GeoSoilEntity Soil { get; }
    }

    /// <summary>A row of the database window: the soil whose values its columns show.</summary>
    public class SoilCodeTable
    {
        public SoilCodeTable(GeoSoilBaseItem item)
        {
            Soil = item.Soil;
        }

        public GeoSoilEntity Soil { get; }
    }
}
