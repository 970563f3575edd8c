/*
 * Blocks a mouse click on the method-B option while the bound view model reports IsUserSoilWithin,
 * and shows a message explaining why.
 */
using GeoSoilDatabase;
using Resource = GeoSoilDatabase.Resource;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GeoSoilProfile
{
    /// <summary>
    /// Interaction logic for GeoSoilMethodChooser.xaml
    /// </summary>
    public partial class GeoSoilMethodChooser : UserControl
    {
        public GeoSoilMethodChooser()
        {
            InitializeComponent();
        }

        private void MethodBPreview(object sender, MouseButtonEventArgs e)
        {
            // With any other DataContext, e.Handled keeps whatever value it arrived with.
            if (this.DataContext is GeoSoilViewModel)
            {
                if ((this.DataContext as GeoSoilViewModel).IsUserSoilWithin)
                {
                    // Handling the preview event stops it from routing further, so the element
                    // under the pointer never gets the click.
                    e.Handled = true;
                    MessageBox.Show(Resource.Strings.MethodBValidation, Resource.Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // Clears Handled so the click goes on normally.
                    e.Handled = false;
                }
            }
        }
    }
}
