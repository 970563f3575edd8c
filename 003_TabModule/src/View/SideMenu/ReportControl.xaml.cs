/*
 * Hosts the report side panel and registers its ReportView element as a Composite region, so
 * region-managed views can be placed in it.
 */
using System.Windows.Controls;

namespace TabModule.View.SideMenu
{
    /// <summary>
    /// Interaction logic for ReportControl.xaml
    /// </summary>
    public partial class ReportControl : UserControl
    {
        public ReportControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because ReportView is only assigned once the XAML
            // is loaded.
            Microsoft.Practices.Composite.Presentation.Regions.RegionManager.SetRegionName(ReportView, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1940));
        }
    }
}
