using System;
using System.Windows.Input;
using ResultsModule.View;
using System.Windows.Media.Imaging;
using System.Windows;
using GeoSoilDatabase;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Drawing;
using System.ComponentModel;
using GeoSoilProfile;
using GeoSoilProfile.SoilViewer;
using GeoSoilProfile.SoilViewer.Resource;
using GeoCommonUtils;
using GeoCommonUtils.Enum;
using System.Windows.Data;

/// <summary>
/// Project ViewModel namespace
/// </summary>
namespace ResultsModule.ViewModel
{ 
    /// <summary>
    /// ResultsViewModel is a class that determines what should be 
    /// outputted to the user from the model regardning the calculated results i.e. the values for the resultstable
    /// ResultsViewModel maintains the ViewModel logic.
    /// It listens to property change events from the model and interact with it.
    /// Content should be outputted according to the MVVM pattern.
    /// <pre>
    /// This class contain:
    /// * Variables
    ///   * _currentResult   <t>Current selected index</t>
    /// 
    /// * Methods
    ///   * ResultsViewModel  <t>Constructor</t>
    /// 
    /// * Commands
    ///   * ResetButtonPopupCommand     <t>Command for pressing the reset values button</t>
    ///   * SendDataToRobotCommand      <t>Command for pressing the send value to robots button</t>
    /// 
    /// </pre>
    /// </summary> 
    public class ResultsViewModel : IResultsViewModel, INotifyPropertyChanged
    {
        public WriteableBitmap Chart
        {
            get
            {
                return _chart;
            }
            set
            {
                _chart = value;
                // Until the constructor has set ResultsService the chart is only kept here;
                // afterwards every new chart is also pushed to the service, which must be the
                // concrete ResultsService or the cast throws.
                if (this.ResultsService != null)
                    ((ResultsService)this.ResultsService).Chart = value;
                OnPropertyChanged("Chart");
            }
        }

        #region Properties
        /// <summary>
        /// ResultsService is a read only property that gets the current model
        /// </summary>
        public IResultsService ResultsService { get; private set; }

        /// <summary>
        /// DataModel is a read only property that gets the current model
        /// </summary>
        public IGeoDataService DataModel { get; private set; }

        /// <summary>
        /// SelectedTabIndex is the column currently selected in the results service
        /// </summary>
        private int SelectedTabIndex
        {
            get
            {
                return this.ResultsService.currentColumn;
            }
        }

        /// <summary>
        /// SelectedRowIndex is the row currently selected in the results service
        /// </summary>
        private int SelectedRowIndex
        {
            get
            {
                return this.ResultsService.currentRow;
            }
        }
        #endregion

        #region Binding
        public int CurrentSelectedIndex 
        { 
            get 
            { 
                return _currentResult;  
            } 
            set 
            { 
                _currentResult = value; 
            }
        }

        public int CurrentSelectedIndex2
        {
            get
            {
                return bindingCurrentResult;
            }
            set
            {
                bindingCurrentResult = value;
            }
        }

        public int SelectedAxis
        {
            get
            {                
                return bindingCurrentAxis;
            }
            set
            {
                bindingCurrentAxis = value;
                OnPropertyChanged("SelectedAxis");
                OnPropertyChanged("ChartMode");
            }
        }

        public ChartMode ChartMode
        {
            get
            {
                // SelectedAxis 0 means the X axis and any other value the Y axis; a zero
                // SelectedKResults picks the plain chart, any other value the K variant.
                if (this.bindingCurrentAxis == 0)
                {
                    if (this.ResultsService.SelectedKResults == 0) return ChartMode.AxisX;
                    return ChartMode.AxisXK;
                }
                if (this.ResultsService.SelectedKResults == 0) return ChartMode.AxisY;

                return ChartMode.AxisYK;
            }
            // The setter is empty, so ChartMode can only change through its inputs; SelectedAxis
            // and RefreshCombo raise its notification.
            private set
            {
            }
        }

        public double Kp
        {
            get 
            { 
                if (this.pileData.Kp_checked) 
                    return this.pileData.Kp_user; 
                return pileData.Kp; 
            }
            set
            {
                // Edits are accepted only while the override is checked; otherwise the value is
                // silently dropped and the getter keeps showing the calculated Kp.
                if (pileData.Kp_checked)
                {
                    if (this.pileData.Kp_user == value) return;
                    this.pileData.Kp_user = value;
                    OnPropertyChanged("Kp");
                }
            }
        }

        public double Kb
        {
            get 
            { 
                if (this.pileData.Kb_checked) 
                    return this.pileData.Kb_user; 
                return pileData.Kb; 
            }
            set
            {
                // Same rule as Kp: without the override flag the setter does nothing and the
                // calculated Kb stays visible.
                if (pileData.Kb_checked)
                {
                    if (this.pileData.Kb_user == value) return;
                    this.pileData.Kb_user = value;
                    OnPropertyChanged("Kb");
                }
            }
        }

        public double Krx
        {
            get 
            {
                if (this.pileData.Kr_checked)
                    return this.pileData.Krx_user;
                return pileData.Krx;
            }
            set
            {
                // Both Krx and Kry are governed by the single Kr_checked flag.
                if (pileData.Kr_checked)
                {
                    if (this.pileData.Krx_user != value)
                    {
                        this.pileData.Krx_user = value;
                        OnPropertyChanged("Krx");
                    }
                    // For the default section and square sections the rotational stiffness is the
                    // same about both axes, so an edit of Krx is mirrored into Kry and both are
                    // notified; other sections keep Kry independent.
                    if (pileData.CurrentSection == default(PileDataModel.AllSections) || pileData.CurrentSection == PileDataModel.AllSections.S01_Square)
                    {
                        if (this.pileData.Kry_user != value)
                        {
                            this.pileData.Kry_user = value;
                            OnPropertyChanged("Kry");
                        }
                    }
                }
            }
        }

        public double Kry
        {
            get
            {
                if (this.pileData.Kr_checked)
                    return this.pileData.Kry_user;
                return this.pileData.Kry;
            }
            set
            {
                // Writes to Kry are ignored unless the rotational override is on.
                if (this.pileData.Kr_checked)
                {
                    if (this.pileData.Kry_user == value) return;
                    this.pileData.Kry_user = value;
                    OnPropertyChanged("Kry");
                }
            }
        }

        public Nullable<bool> Kp_checked
        {
            get
            {
                return pileData.Kp_checked;
            }
            set
            {
                // The cast throws if the binding ever pushes null, so the bound checkbox must stay
                // two-state.
                pileData.Kp_checked = (bool)value;
                OnPropertyChanged("Kp_checked");
                // The displayed value switches between the user and calculated figure when the
                // flag flips, so the value, colour and read-only state all need a fresh
                // notification.
                OnPropertyChanged("Kp");
                OnPropertyChanged("KpBackgroundColor");
                OnPropertyChanged("Kp_readonly");
            }
        }

        public Nullable<bool> Kb_checked
        {
            get
            {
                return pileData.Kb_checked;
            }
            set
            {
                pileData.Kb_checked = (bool)value;
                OnPropertyChanged("Kb_checked");
                OnPropertyChanged("Kb");
                OnPropertyChanged("KbBackgroundColor");
                OnPropertyChanged("Kb_readonly");
            }
        }

        public Nullable<bool> Kr_checked
        {
            get
            {
                return this.pileData.Kr_checked;
            }
            set
            {
                // One flag controls both rotational values, so every dependent property of Krx and
                // Kry is notified together.
                this.pileData.Kr_checked = (bool)value;
                OnPropertyChanged("Kr_checked");
                OnPropertyChanged("Krx");
                OnPropertyChanged("Kry");
                OnPropertyChanged("KrBackgroundColor");
                OnPropertyChanged("Kry_readonly");
                OnPropertyChanged("Krx_readonly");
                OnPropertyChanged("Kry_enabled");
            }
        }

        public string KpBackgroundColor
        {
            get
            {
                // Overridden fields get a highlighted background, calculated ones a neutral one;
                // the same pair of colours is used for Kp, Kb and Kr.
                if (pileData.Kp_checked)
                    return "#f9f9b9";
                return "#d2dbe0";
            }
        }

        public string KbBackgroundColor
        {
            get
            {
                if (pileData.Kb_checked)
                    return "#f9f9b9";
                return "#d2dbe0";
            }
        }

        public string KrBackgroundColor
        {
            get
            {
                if (pileData.Kr_checked)
                    return "#f9f9b9";
                return "#d2dbe0";
            }
        }

        public bool Kp_readonly
        {
            get
            {
                return !pileData.Kp_checked;
            }
        }

        public bool Kb_readonly
        {
            get
            {
                return !pileData.Kb_checked;
            }
        }

        public bool Krx_readonly
        {
            get
            {
                return !pileData.Kr_checked;
            }
        }

        public bool Kry_readonly
        {
            get
            {
                // Kry is editable only for rectangular or complex sections with the rotational
                // override checked; for all other sections it follows Krx.
                if ((pileData.CurrentSection != PileDataModel.AllSections.S02_Rectangle && pileData.CurrentSection != PileDataModel.AllSections.S03_Complex) || !pileData.Kr_checked)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool Kry_enabled
        {
            get
            {
                if (pileData.CurrentSection == PileDataModel.AllSections.S02_Rectangle || pileData.CurrentSection == PileDataModel.AllSections.S03_Complex)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public Visibility IsREX
        {
            get
            {
                // IsREX and IsMASTER are exact opposites, so exactly one of the two element groups
                // is shown for any context.
                if (ProjectProperties.GetThis.ContextApplication == ContextApplicationEnum.master)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }

        public Visibility IsMASTER
        {
            get
            {
                if (ProjectProperties.GetThis.ContextApplication == ContextApplicationEnum.master)
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;
            }
        }


        public bool IsRepresentativePileModeActivated
        {
            get
            {
                // More than one pile number means the results stand for a representative pile.
                if (pileData.AllPileNmbers.Count > 1)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// ResultsViewModel is a constructor for the ResultsViewModel class
        /// </summary>
        public ResultsViewModel(IResultsView view, IGeoDataService geoDataService, IResultsService resultsService)
        {
            // The services are assigned before the view gets its view model: the view's bindings
            // read ResultsService and DataModel when it does, and neither notifies a change.
            DataModel = geoDataService;
            ResultsService = resultsService;

            CurrentView = view;
            CurrentView.CurrentViewModel = this;

            // The pile model is shared and outlives this view model, so this subscription keeps
            // the instance reachable from it; nothing here unsubscribes.
            pileData.KChanged += pileDataModel_KChanged;

            // The view is cast to the concrete ResultsView here, so a constructor call with any
            // other IResultsView implementation throws InvalidCastException.
            resultsService.ViewFromGUI = ((ResultsView)view).SoilViewer;
        }
        /// <summary>
        /// The current view
        /// </summary>
        public IResultsView CurrentView { get; set; }

        #endregion



        #region RaisePropertyChanged
        /// <summary>
        /// PropertyChanged is an event that fires when OnPropertyChanged is called
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// OnPropertyChanged is used to send information from the view model to the view.
        /// XAML bindings are used to use this information.
        /// </summary>
        /// <param name="name">Name should be computer ex. Height</param>
        void OnPropertyChanged ( string name )
        { 

            // Let it go out of scope, so it won't keep reference to the event handler 
            PropertyChangedEventHandler local = PropertyChanged;
            
            // Check if we have something to post to anyone who interested
            if (local != null)
            {
                local(this, new PropertyChangedEventArgs(name));
            }
           

        }
        #endregion

        #region Commands
        /// <summary>
        /// ResetButtonPopupCommand is a ICommand that links to th ResetEditableValues method in the ViewModel
        /// </summary>
        public ICommand ResetButtonPopupCommand
        {
            // A new command object is built on every read, so bindings that read the property
            // twice get different instances.
            get
            {
                resetButtonPopupCommand = new GetCommand<Object>(ResetEditableValues);
                return resetButtonPopupCommand;
            }
        }

        /// <summary>
        /// ResetButtonPopupCommand2 is a ICommand that links to th ResetEditableValues2 method in the ViewModel
        /// </summary>
        public ICommand ResetButtonPopupCommand2
        {
            get
            {
                resetButtonPopupCommand2 = new GetCommand<Object>(ResetEditableValues2);
                return resetButtonPopupCommand2;
            }
        }

        /// <summary>
        /// SendDataToRobotCommand is a ICommand that links to th SendDataToRobot method in the ViewModel
        /// </summary>
        public ICommand SendDataToRobotCommand
        {
            get
            {
                // Unlike the reset commands, this one is created once and reused.
                if (this.sendDataToRobotCommand == null)
                {
                    sendDataToRobotCommand = new GetCommand<Object>(SendDataToRobot);
                }
                return sendDataToRobotCommand;
            }
        }
        #endregion

        /// <summary>
        /// SendDataToRobot is a method to send the Datatable values to robot (third software)
        /// </summary>
        /// <param name="argument">Unused parameter</param>
        public void SendDataToRobot(Object argument)
        {
            bool[] options = RobotSend.ShowSendOptionsForRobotPopUp();

            // The popup must return exactly eight flags; any other length, including an empty
            // array from a cancelled dialog, aborts the send.
            if (options.Length != 8 )
            {
                return;
            }
            // Sending goes ahead only when the sixth option is set; otherwise the window the
            // options dialog minimised is restored.
            if (options[5] != true)
            {
                Application.Current.MainWindow.WindowState = WindowState.Normal;
                return;
            }
            bool perform = true;

            // The perform flag is passed by reference so the sender can change it; its value is
            // not read afterwards.
            RobotSend.SendDataToRobot(this.ResultsService, options, ref perform);
        }


        /// <summary>
        /// ShowPopup opens the popup window as a dialog at the current mouse position.
        /// </summary>
        /// <param name="o">Not used</param>
        public void ShowPopup(object o)
        {
            dlg = new PopupWindow();
            dlg.DataContext = this;
            dlg.Owner = Application.Current.MainWindow;
            // Manual startup location is required, otherwise WPF ignores the Left and Top set
            // below.
            dlg.WindowStartupLocation = WindowStartupLocation.Manual;

            double left = Application.Current.MainWindow.Left;
            double top = Application.Current.MainWindow.Top;
            // The mouse position is relative to the main window, so adding the window's Left and
            // Top gives screen coordinates, e.g. a window at 100,50 and a click at 200,30 places
            // the popup at 300,80.
            System.Windows.Point pos = Mouse.PrimaryDevice.GetPosition(Application.Current.MainWindow);

            dlg.Left = left + pos.X;
            dlg.Top = top + pos.Y;
            dlg.Visibility = Visibility.Visible;

            // ShowDialog blocks until the popup closes; the popup binds to this same view model,
            // so its edits act directly on the live data.
            dlg.ShowDialog();
        }


        /// <summary>
        /// ResetEditableValues is a method to reset the selected cell of the datatable to its default value
        /// </summary>
        /// <param name="obj">Unused</param>
        private void ResetEditableValues(object obj)
        {
            // The column number picks which single field of the selected row is copied back from
            // the default collection; other columns do nothing. The row index must be valid in
            // both collections.
            if (this.SelectedTabIndex == 3)
            {
                this.ResultsService.CalculatedResults[this.SelectedRowIndex].GammaPrim = this.ResultsService.DefaultValuesCollection[this.SelectedRowIndex].GammaPrim;
            }
            else if (this.SelectedTabIndex == 4)
            {
                // Allow resets of Pile head forces
                // CalculatedResults ist the data which will be send to the Table
                // DefaultValuesCollection is all forces in the Datablock
                this.ResultsService.CalculatedResults[this.SelectedRowIndex].Zc = this.ResultsService.DefaultValuesCollection[this.SelectedRowIndex].Zc;
            }
            else if (this.SelectedTabIndex == 7)
            {
                // Allow resets of mobilized end beraing process
                this.ResultsService.CalculatedResults[this.SelectedRowIndex].Sn = this.ResultsService.DefaultValuesCollection[this.SelectedRowIndex].Sn;
            }
            else if (this.SelectedTabIndex == 8)
            {
                // Allow resets of mobilized shaft resistance process
                this.ResultsService.CalculatedResults[this.SelectedRowIndex].Ss = this.ResultsService.DefaultValuesCollection[this.SelectedRowIndex].Ss;
            }
            else if (this.SelectedTabIndex == 9)
            {
                // Allow resets of shaft resistance process
                this.ResultsService.CalculatedResults[this.SelectedRowIndex].Sw = this.ResultsService.DefaultValuesCollection[this.SelectedRowIndex].Sw;
            }
            else if (this.SelectedTabIndex == 11)
            {
                //Allow reset of Bending moment 1
                this.ResultsService.CalculatedResults[this.SelectedRowIndex].A2 = this.ResultsService.DefaultValuesCollection[this.SelectedRowIndex].A2;
            }
        }


        /// <summary>
        /// ResetEditableValues2 is a method to reset the pile value of the selected column to its calculated value
        /// </summary>
        /// <param name="e">Unused</param> 
        private void ResetEditableValues2(object e)
        {
            // Each column maps to one pile value; the value is restored from its calculation and
            // its user-modified flag cleared, but only when it actually differs.
            if (this.SelectedTabIndex == 4)
            {
                // Allow resets of eccentricity values
                if (pileData.Ap == pileData.GetAp())
                {
                    return;
                }
                else
                {
                    pileData.Ap = pileData.GetAp();
                    this.pileData.IsApUserModified = false;
                }
            }
            else if (this.SelectedTabIndex == 5)
            {
                // Allow resets of exploatation factor mxall values
                if (pileData.Ipx == pileData.GetIpx())
                {
                    return;
                }
                else
                {
                    pileData.Ipx = pileData.GetIpx();
                    this.pileData.IsIpxUserModified = false;
                }
            }
            else if (this.SelectedTabIndex == 6)
            {
                // Allow resets of exploatation factor mall values
                if (pileData.Ipy == pileData.GetIpy())
                {
                    return;
                }
                else
                {
                    pileData.Ipy = pileData.GetIpy();
                    this.pileData.IsIpyUserModified = false;
                }
            }
            else if (this.SelectedTabIndex == 8)
            {
                // Allow resets of Resultant X1 Momement force
                if (pileData.N1x == pileData.GetN1x())
                {
                    return;
                }
                else
                {
                    pileData.N1x = pileData.GetN1x();
                    this.pileData.IsN1xUserModified = false;
                }
            }
            else if (this.SelectedTabIndex == 9)
            {
                // Allow resets of Resultant X2 Momement force
                if (pileData.N2x == pileData.GetN2x())
                {
                    return;
                }
                else
                {
                    pileData.N2x = pileData.GetN2x();
                    this.pileData.IsN2xUserModified = false;
                }
            }
            else if (this.SelectedTabIndex == 10)
            {
                // Allow resets of Resultant Y1 Momement force
                if (pileData.N1y == pileData.GetN1y())
                {
                    return;
                }
                else
                {
                    pileData.N1y = pileData.GetN1y();
                    this.pileData.IsN1yUserModified = false;
                }
            }
            else if (this.SelectedTabIndex == 11)
            {
                // Allow resets of Resultant Y2 Momement force
                if (pileData.N2y == pileData.GetN2y())
                {
                    return;
                }
                else
                {
                    pileData.N2y = pileData.GetN2y();
                    this.pileData.IsN2yUserModified = false;
                }
            }
            else if (this.SelectedTabIndex == 13)
            {
                // Allow resets of X furtherance force
                if (pileData.Sp == pileData.GetSp())
                {
                    return;
                }
                else
                {
                    pileData.Sp = pileData.GetSp();
                    this.pileData.IsSpUserModified = false;
                }
            }
            else if (this.SelectedTabIndex == 14)
            {
                // Allow resets of Y furtherance force
                if (pileData.S0 == pileData.GetS0())
                {
                    return;
                }
                else
                {
                    pileData.S0 = pileData.GetS0();
                    this.pileData.IsS0UserModified = false;
                }
            }
            else if (this.SelectedTabIndex == 21)
            {
                // Allow resets of M1 Moment force
                pileData.M1s = pileData.GetM1s_calculated();
            }
            else if (this.SelectedTabIndex == 22)
            {
                pileData.M1w = pileData.GetM1w_calculated();
            }
            else if (this.SelectedTabIndex == 23)
            {
                pileData.M2 = pileData.GetM2_calculated();
            }
        }


        /// <summary>
        /// pileDataModel_KChanged reacts to changes of the pile model: it recalculates the results,
        /// recalculates Kt or forwards the change to the view.
        /// </summary>
        /// <param name="sender">The pile model</param>
        /// <param name="name">Name of the changed value</param>
        public void pileDataModel_KChanged(object sender, string name)
        {
            // Two names are commands rather than property names: they trigger a recalculation and
            // are not forwarded to the view, and so are the pile values that a calculation reads.
            // Every other name is raised as a property change, so it must match a property of this
            // class to have any effect.
            if (this.ResultsService.RecalculateAfter(pileData, name))
            {
                return;
            }
            if (name == "CalculateResults")
            {
                this.ResultsService.CalculateResults();
                return;
            }
            if (name == "CalculateKt")
            {
                this.ResultsService.CalculateKt(pileData);
                return;
            }
            OnPropertyChanged(name);
        }


        /// <summary>
        /// SelectedCell is the method that returns the current value for the datatable
        /// </summary>
        /// <param name="row">The selected tabs row</param>
        /// <param name="column">The selected tabs column</param>
        public void SelectedCell(int row, int column)
        {
            this.ResultsService.SelectedCell(row, column);
        }

        public void CheckIfOrginal(int row, int column)
        {
            this.ResultsService.CheckIfOrginal(row, column);
        }

        /// <summary>
        /// RefreshCombo resets the selected axis and notifies the view.
        /// </summary>
        public void RefreshCombo()
        {
            // Resetting to 0 returns the chart to the X axis; ChartMode depends on the axis, so it
            // is notified too.
            bindingCurrentAxis = 0;
            OnPropertyChanged("SelectedAxis");
            OnPropertyChanged("ChartMode");
        }

        private PileDataModel pileData = PileDataModel.GetPileModel();

        private string[] ResultsDataTables = new string[2];

        // Vars for view
        private int bindingCurrentAxis = 0;
        private int bindingCurrentResult = 0;
        private int _currentResult = 0;

        private WriteableBitmap _chart;

        private PopupWindow dlg;

        private GetCommand<Object> resetButtonPopupCommand;
        private GetCommand<Object> resetButtonPopupCommand2;
        private GetCommand<Object> sendDataToRobotCommand;

    }
}
