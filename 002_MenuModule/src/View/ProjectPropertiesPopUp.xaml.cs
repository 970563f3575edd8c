/*
 * Shows the project properties dialog, backed by a view model that gets a reference to this window
 * and serves as its data context; Results forwards that view model's results to the caller.
 */
using BIMCommonUtils.Controls;
using MenuModule.ViewModel;
using System.Windows;

namespace MenuModule.View
{
    /// <summary>
    /// Interaction logic for ProjectPropertiesPopUp.xaml
    /// </summary>
    public partial class ProjectPropertiesPopUp : Window
    {
        private ProjectPropertiesPopUpViewModel viewModel;

        #region Construction
        public ProjectPropertiesPopUp()
        {
            InitializeComponent();

            this.viewModel = new ProjectPropertiesPopUpViewModel(this);
            this.DataContext = this.viewModel;
        }

        #endregion Construction

        #region Properties
        public ProjectPropertiesPopUpReturn Results
        {
            get
            {
                // Read from the view model on each access, so callers get whatever it holds at
                // that moment.
                return this.viewModel.Results;
            }
        }
        #endregion Properties
    }
}
