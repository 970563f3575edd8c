using System.Windows.Controls;

namespace GeoSoilProfile
{
    /// <summary>
    /// The drawing of the soil profile (SViewer) bound to the soil profile's view model: its layers,
    /// the selected layer and the water line.
    /// </summary>
    public partial class GeoSoilProfileViewer : UserControl
    {
        public GeoSoilProfileViewer()
        {
            InitializeComponent();
        }
    }
}
