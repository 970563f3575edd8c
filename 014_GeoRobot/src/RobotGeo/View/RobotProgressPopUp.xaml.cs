/*
 * Shows a progress window that starts a background worker as soon as it is constructed, before the
 * window is loaded. The worker steps from 1 to 100, pausing half a second per step, so a full run
 * takes about 50 seconds. Each step is reported back to the UI thread, where textBlockProcessName
 * shows the percentage. When the run ends, the same text block shows the outcome: cancelled, an
 * error message, or "100%".
 */
using System.Windows;
using System.ComponentModel;
using System.Threading;
using RobotGeo.ViewModel;

namespace RobotGeo.View
{
    /// <summary>
    /// RobotProgressPopUp.xaml için etkileşim mantığı
    /// </summary>
    public partial class RobotProgressPopUp : Window
    {
        private RobotProgressPopUpViewModel viewModel;
        public RobotProgressPopUp()
        {
            InitializeComponent();
            // The view model is given the window itself, and the window is then bound to it.
            viewModel = new RobotProgressPopUpViewModel(this);
            this.DataContext = viewModel;

            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);

            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            if (!worker.IsBusy)
                worker.RunWorkerAsync();

            this.Loaded += new RoutedEventHandler(windowProgressRobotPopUp_Loaded);
        }

        void windowProgressRobotPopUp_Loaded(object sender, RoutedEventArgs e)
        {
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            // Cancellation is checked before each step, so a cancel request stops the loop after
            // at most one 500 ms sleep.
            for (int i = 1; i <= 100; i++)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }
                else
                {
                    // Perform a time consuming operation and report progress.
                    Thread.Sleep(500);
                    // Because the loop runs from 1 to 100, i is already a percentage. For example,
                    // step 37 reports 37%.
                    worker.ReportProgress(i);
                }
            }
        }
        /// <summary>
        /// ProgressChanged is raised on the thread that started the worker, here the UI thread, so
        /// the text block can be updated directly.
        /// </summary>
        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            textBlockProcessName.Text = e.ProgressPercentage.ToString() + "%";
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled is checked first, so a loop stopped at step 40 shows "Canceled!" in place
            // of the last "39%".
            if (e.Cancelled == true)
            {
                textBlockProcessName.Text = "Canceled!";
            }

            else if (e.Error != null)
            {
                textBlockProcessName.Text = "Error: " + e.Error.Message;

            }
            else
            {
                textBlockProcessName.Text = "100%";
            }
        }
    }
}
