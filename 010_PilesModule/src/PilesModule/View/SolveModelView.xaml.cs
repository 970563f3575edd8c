/*
 * Hosts the settings for solving a piles model and ties them to a view model, but only once the
 * licence check passes. The constructor checks the licence, builds the XAML, creates the view
 * model with this view as its view and makes it the DataContext. It then gives each of five input
 * validation rules its own minimum and maximum from ValuesRanges.
 */
using PilesModule.ViewModel;
using System.Windows;
using System.Windows.Controls;
using GeoCommonUtils.Resources;
using BIMCommonUtils.Validators;
using GeoCommonUtils;
using static ILLicenseModule;

namespace PilesModule.View
{
    /// <summary>
    /// Interaction logic for SolveModelView.xaml
    /// </summary>
    public partial class SolveModelView : UserControl, ISolveModelView
    {
        SolveModelViewModel vm;
        public SolveModelView()
        {
            // Runs before InitializeComponent, so when the licence is refused a LicenseException
            // ends construction before any controls are built.
            CheckLicense(this);
            InitializeComponent();
            // The view model receives this control through ISolveModelView, so it can reach the
            // view.
            vm = new SolveModelViewModel(this);

            CurrentViewModel = vm;

            // All five rules use the RobotStructureDimension unit with a range taken from
            // ValuesRanges.
            Utils.SetUpValidation(MaxSupportsSpanValidationRule, UnitNames.RobotStructureDimension,
                ValuesRanges.MaxSupportsSpanMin, ValuesRanges.MaxSupportsSpanMax);
            Utils.SetUpValidation(DepthOfZoneIValidationRule, UnitNames.RobotStructureDimension,
                ValuesRanges.DepthOfZoneIMin, ValuesRanges.DepthOfZoneIMax);
            Utils.SetUpValidation(DepthOfZoneIIValidationRule, UnitNames.RobotStructureDimension,
                ValuesRanges.DepthOfZoneIIMin, ValuesRanges.DepthOfZoneIIMax);
            Utils.SetUpValidation(MaxSpanInZoneIValidationRule, UnitNames.RobotStructureDimension,
                ValuesRanges.MaxSpanInZoneIMin, ValuesRanges.MaxSpanInZoneIMax);
            Utils.SetUpValidation(MaxSpanInZoneIIValidationRule, UnitNames.RobotStructureDimension,
                ValuesRanges.MaxSpanInZoneIIMin, ValuesRanges.MaxSpanInZoneIIMax);
        }

        public ISolveModelViewModel CurrentViewModel
        {
            // Yields null whenever DataContext holds an object that doesn't implement
            // ISolveModelViewModel.
            get { return DataContext as ISolveModelViewModel; }
            set { DataContext = value; }
        }
    }
}
