/*
 * Wraps a send-options dialog whose values live in its view model. Results returns the view
 * model's RobotPileK, while ResultsClone returns a new instance built from the same eight values.
 * A write-only property enables or disables borderThird.
 */
using System.Windows;
using RobotGeo.ViewModel;

namespace RobotGeo.View
{
    /// <summary>
    /// SendOptionsForRobotPopUp.xaml için etkileşim mantığı
    /// </summary>
    public partial class SendOptionsForRobotPopUp : Window
    {
        public bool IsEnable_ThirdBorder
        {
            set
            {
                borderThird.IsEnabled = value;
            }
        }
        private SendOptionsForRobotPopUpViewModel viewModel;
        public RobotPileK Results
        {
            get
            {
                return viewModel.Results;
            }
        }
        /// <summary>
        /// Passes each field to the RobotPileK constructor, so the caller gets an object separate
        /// from the one the view model holds.
        /// </summary>
        public RobotPileK ResultsClone()
        {
            RobotPileK data = viewModel.Results;
            return new RobotPileK(data.kx, data.kt, data.kp, data.kb, data.kr, data.isSetAllPileData, data.isPullPileEnabled, data.ReplaceDirXonY);
        }
        public SendOptionsForRobotPopUp()
        {
            InitializeComponent();
            viewModel = new SendOptionsForRobotPopUpViewModel(this);
            DataContext = viewModel;
        }
    }
}
