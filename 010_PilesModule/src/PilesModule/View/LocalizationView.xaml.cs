/*
 * A WPF control for editing M, N and four spacings, R11 to R22, holding its view model as the
 * DataContext. The constructor creates the view model, then sets range validation on each field.
 * RefreshValidationRanges can be called again to re-apply the spacing ranges and re-check the
 * current values. MNControlUpdate copies a 1×1 pile layout into the view model.
 */
using System.Windows.Controls;

namespace PilesModule.View
{
    /// <summary>
    /// Interaction logic for LocalizationView.xaml
    /// </summary>
    public partial class LocalizationView : UserControl, ILocalizationView
    {
        public LocalizationView()
        {
            InitializeComponent();

            // This must come before SetValidationRanges, because RefreshValidationRanges raises
            // change notices through CurrentViewModel, which would be null until the DataContext
            // is set.
            CurrentViewModel = new ViewModel.LocalizationViewModel(this);

            SetValidationRanges();
        }

        private void SetValidationRanges()
        {
            // M and N are checked as unitless integers; their ranges are set only here, once.
            GeoCommonUtils.Utils.SetUpValidation(MValidationRule, GeoCommonUtils.Resources.UnitNames.NoUnitInt, GeoCommonUtils.ValuesRanges.MMin, GeoCommonUtils.ValuesRanges.MMax);
            GeoCommonUtils.Utils.SetUpValidation(NValidationRule, GeoCommonUtils.Resources.UnitNames.NoUnitInt, GeoCommonUtils.ValuesRanges.NMin, GeoCommonUtils.ValuesRanges.NMax);

            RefreshValidationRanges();
        }

        public void RefreshValidationRanges()
        {
            // All four spacings share one range and the structure-dimension unit.
            GeoCommonUtils.Utils.SetUpValidation(R11ValidationRule, GeoCommonUtils.Resources.UnitNames.RobotStructureDimension, GeoCommonUtils.ValuesRanges.RMin, GeoCommonUtils.ValuesRanges.RMax);
            GeoCommonUtils.Utils.SetUpValidation(R12ValidationRule, GeoCommonUtils.Resources.UnitNames.RobotStructureDimension, GeoCommonUtils.ValuesRanges.RMin, GeoCommonUtils.ValuesRanges.RMax);
            GeoCommonUtils.Utils.SetUpValidation(R21ValidationRule, GeoCommonUtils.Resources.UnitNames.RobotStructureDimension, GeoCommonUtils.ValuesRanges.RMin, GeoCommonUtils.ValuesRanges.RMax);
            GeoCommonUtils.Utils.SetUpValidation(R22ValidationRule, GeoCommonUtils.Resources.UnitNames.RobotStructureDimension, GeoCommonUtils.ValuesRanges.RMin, GeoCommonUtils.ValuesRanges.RMax);

            // Re-reads the spacings, so their rules check them against the ranges just set.
            CurrentViewModel.OnPropertyChanged("R22");
            CurrentViewModel.OnPropertyChanged("R21");
            CurrentViewModel.OnPropertyChanged("R12");
            CurrentViewModel.OnPropertyChanged("R11");

            // This makes the rules also check values pushed from the view model, not only values
            // the user types.
            R11ValidationRule.ValidatesOnTargetUpdated = true;
            R12ValidationRule.ValidatesOnTargetUpdated = true;
            R21ValidationRule.ValidatesOnTargetUpdated = true;
            R22ValidationRule.ValidatesOnTargetUpdated = true;
        }

        public ViewModel.ILocalizationViewModel CurrentViewModel
        {
            // The `as` cast yields null when the DataContext is not an ILocalizationViewModel.
            get { return DataContext as ViewModel.ILocalizationViewModel; }
            set { DataContext = value; }
        }

        /// <summary>
        /// reacts on panel events like change in N, M or any other control updates
        /// </summary>
        public void MNControlUpdate()
        {
            // Only a 1×1 pile model changes anything. M and N are set through the concrete
            // LocalizationViewModel type.
            if (ResultsModule.PileDataModel.GetPileModel().M == 1 && ResultsModule.PileDataModel.GetPileModel().N == 1)
            {
                (CurrentViewModel as ViewModel.LocalizationViewModel).M = 1;
                (CurrentViewModel as ViewModel.LocalizationViewModel).N = 1;
            }
        }
    }
}
