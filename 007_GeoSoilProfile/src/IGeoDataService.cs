using System.Collections.ObjectModel;
using System.ComponentModel;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;

namespace GeoSoilProfile
{
    /// <summary>
    /// The shared soil-data service: the layers of the soil profile and the settings read with them
    /// (water, drawing, settling strata, interpolation). It re-raises every layer's change under the
    /// layer's property name.
    /// </summary>
    public interface IGeoDataService : INotifyPropertyChanged
    {
        ObservableCollection<GeoSoilDataModel> GetCollection();

        ObservableCollection<GeoSoilDataModel> DataTestCollection { get; set; }

        bool IsWaterPresent { get; set; }

        double WaterLevel { get; set; }

        bool IsDrawingDisabled { get; set; }

        int SelectedProfile { get; set; }

        int ActiveViewerId { get; set; }

        double MinimumScale { get; set; }

        double InterpolationLevel { get; set; }

        bool IsInterpolationDefinedByUser { get; set; }

        bool IloscOsiadajacychChecked { get; set; }

        int IloscOsiadajacych { get; set; }

        bool ObColl_Move_SLWorkaround { get; set; }

        LocalizationNameEnum DatabaseLanguage { get; set; }

        void CopySelected(GeoDataService _geoDataService);
    }
}
