/*
 * Code-behind for a WPF control that builds its own ParametersViewModel, passing itself along with
 * the results and unit services, and installs it as the DataContext. The CurrentViewModel property
 * reads and writes that same DataContext. The constructor then gives five XAML validation rules a
 * unit name and a min/max range each. A selection handler stops the technology combo box from
 * being left with nothing selected.
 */
namespace PilesModule.View
{
    using System.Windows;
    using System.Windows.Controls;
    using ResultsModule;
    using PilesModule.ViewModel;
    using GeoCommonUtils;
    using GeoCommonUtils.Resources;
    using BIMCommonUtils.Validators;

    /// <summary>
    /// Interaction logic for ParametersView.xaml
    /// </summary>
    public partial class ParametersView : UserControl, IParametersView
    {
        private ParametersViewModel viewModel;

        public ParametersView(IResultsService resultsService, IUnitService unitService)
        {
            InitializeComponent();
            viewModel = new ParametersViewModel(this, resultsService, unitService);
            CurrentViewModel = viewModel;

            // Both first-value rules share the D range while the second value uses the B range;
            // length and cap level are checked in structure-dimension units rather than
            // section-dimension units.
            Utils.SetUpValidation(this.FirstValueValidationRule, UnitNames.RobotSectionDimension, ValuesRanges.DMin, ValuesRanges.DMax);
			Utils.SetUpValidation(this.FirstValueValidationRule2, UnitNames.RobotSectionDimension, ValuesRanges.DMin, ValuesRanges.DMax);
			Utils.SetUpValidation(this.SecondValueValidationRule, UnitNames.RobotSectionDimension, ValuesRanges.BMin, ValuesRanges.BMax);
			Utils.SetUpValidation(this.PileLengthValidationRule, UnitNames.RobotStructureDimension, ValuesRanges.PileLengthMin, ValuesRanges.PileLengthMax);
			Utils.SetUpValidation(this.LevelOfCapValidationRule, UnitNames.RobotStructureDimension, ValuesRanges.LevelOfCapMin, ValuesRanges.LevelOfCapMax);
        }

        /// <summary>
        /// Gets or sets a current workoing ViewModel.
        /// </summary>
        public IParametersViewModel CurrentViewModel
        {
            // Yields null when the DataContext is unset or is not an IParametersViewModel.
            get { return this.DataContext as IParametersViewModel; }
            set { this.DataContext = value; }
        }

        private void GetTechnologiesCollectionMC(object sender, SelectionChangedEventArgs e)
        {
            // An index of -1 means no item is selected, so the first item is chosen.
            if (technologyOfRealizationCmb.SelectedIndex == -1)
            {
                technologyOfRealizationCmb.SelectedIndex = 0;
            }
        }
    }
}
