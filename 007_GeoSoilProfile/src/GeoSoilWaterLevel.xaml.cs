using System.Windows.Controls;

namespace GeoSoilProfile
{
    /// <summary>
    /// Whether the profile has ground water and its level, bound to the soil profile's view model.
    /// </summary>
    public partial class GeoSoilWaterLevel : UserControl
    {
        public GeoSoilWaterLevel()
        {
            InitializeComponent();
        }
    }
}
