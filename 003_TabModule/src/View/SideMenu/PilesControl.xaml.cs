using System.Windows.Controls;

namespace TabModule.View.SideMenu
{
    /// <summary>
    /// Interaction logic for PilesControl.xaml
    /// </summary>
    public partial class PilesControl : UserControl
    {
        public PilesControl()
        {
            // Builds the named hosts from XAML; ParametersView and the other slots are null until
            // this runs.
            InitializeComponent();
        }
    }
}
