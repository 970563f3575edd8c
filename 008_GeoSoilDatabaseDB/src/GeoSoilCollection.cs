/*
 * Holds GeoSoilEntity items and raises collection-changed events when items are added, removed or
 * replaced.
 */
using System.Collections.ObjectModel;

namespace GeoSoilDatabase.DB
{
    public class GeoSoilCollection : ObservableCollection<GeoSoilEntity>
    {
        public GeoSoilCollection()
            : base()
        {
        }
    }
}
