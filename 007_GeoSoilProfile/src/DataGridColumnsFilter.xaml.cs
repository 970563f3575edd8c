using System.Windows;

namespace GeoSoilProfile
{
    /// <summary>
    /// Switches the columns of the soil database window on and off; bound to the view model's
    /// column switches.
    /// </summary>
    public partial class DataGridColumnsFilter : Window
    {
        public DataGridColumnsFilter()
        {
            InitializeComponent();
        }
    }
}
