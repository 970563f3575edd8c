using System.Windows.Controls;

namespace TabModule.View.SideMenu
{
    /// <summary>
    /// Interaction logic for ResultControl.xaml
    /// </summary>
    public partial class ResultsControl : UserControl
    {
        /// <summary>
        /// The x:Class in ResultControl.xaml must stay ResultsControl, matching this class name.
        /// </summary>
        public ResultsControl()
        {
            InitializeComponent();
        }
    }
}
