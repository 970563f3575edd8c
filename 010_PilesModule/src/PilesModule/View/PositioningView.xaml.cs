/*
 * Code-behind for a WPF control that builds no view model itself and exposes its DataContext as
 * IPositioningViewModel. Each time Loaded fires, it calls ControlUpdate on the model returned by
 * PileDataModel.GetPileModel().
 */
namespace PilesModule.View
{
    using System.Windows;
    using System.Windows.Controls;
    using ResultsModule;
    using PilesModule.ViewModel;

    /// <summary>
    /// Interaction logic for PositioningView.xaml
    /// </summary>
    public partial class PositioningView : UserControl, IPositioningView
    {   
        public PositioningView()
        {
            InitializeComponent();

            // At Loaded event, model data should be updated.
            this.Loaded += (s, ev) =>
                               PileDataModel.GetPileModel().ControlUpdate();
        }

        public IPositioningViewModel CurrentViewModel
        {
            // Yields null when the DataContext is unset or of another type.
            get { return this.DataContext as IPositioningViewModel; }
            set { this.DataContext = value; }
        }
    }
}
