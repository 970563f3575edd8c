namespace SoilsModule.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;
    using GeoSoilProfile;
    using GeoSoilDatabase;
    using ResultsModule;
    using SoilsModule.View;
    using Microsoft.Practices.Unity;
    using Microsoft.Practices.Composite.Regions;

    

    public class SoilsViewModel : GeoSoilViewModel, ISoilsViewModel
    {
        #region Constructor

        /// <summary>
        /// Joins the editor to the shared soil data and to the results: the layers come from the data
        /// service, which relays every layer's change to ChangeSoils; a project reload reaches
        /// ControlUpdate; the view shows this view model.
        /// </summary>
        public SoilsViewModel(ISoilsView view, IResultsService resultsService, IGeoDataService dataService)
        {
            this.resultsService = resultsService;
            DataModel = dataService;

            SetCollections();

            DataModel.PropertyChanged += ChangeSoils;
            GeoCommonUtils.ControlUpdate.ControlUpdate.Add(this);

            CurrentView = view;
            ((SoilsView)view).CurrentDataContext = this;
        }

        #endregion Constructor

        #region Properties

        private double formationLevel;

        public double FormationLevel
        {
            get
            {
                return formationLevel;
            }
            set
            {
                // The notification is raised on every set, even when the value is unchanged.
                formationLevel = value;

                OnPropertyChanged("FormationLevel");
            }
        }

        private bool isFormationEnabled;

        public bool IsFormationEnabled
        {
            get { return isFormationEnabled; }
            set
            {
                isFormationEnabled = value;
                OnPropertyChanged("IsFormationEnabled");
            }
        }
        
        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets up the callback for the results calculation and the base collections.
        /// </summary>
        protected override void SetCollections()
        {   
            // Assigned before the base setup, so the callback is already set while the base
            // collections are built.
            calculateResultsAction = CalculateResults;

            base.SetCollections();
        }

        /// <summary>
        /// Loads the rows.
        /// </summary>
        /// <param name="test">The test.</param>
        protected override void LoadRows(object test)
        {
            // Disabled while the rows are rebuilt so that each row change does not recalculate,
            // then the results are calculated once at the end.
            isCalculationEnabled = false;

            // The passed argument is ignored; the base always receives null.
            base.LoadRows(null);

            isCalculationEnabled = true;

            resultsService.CalculateResults();
        }

        /// <summary>
        /// Method for processing an entry in the dgSoils with ROW DOWN e.g. ARROW DOWN arrow down button
        /// </summary>
        protected override void RowDown()
        {
            // Recalculation is suppressed for the row changes raised by the move, then the results
            // are calculated once.
            isCalculationEnabled = false;

            base.RowDown();

            isCalculationEnabled = true;

            resultsService.CalculateResults();
        }

        /// <summary>
        /// Method for processing an entry in the dgSoils with ROW UP  e.g. ARROW up arrow up button
        /// </summary>
        protected override void RowUp()
        {
            isCalculationEnabled = false;

            base.RowUp();

            isCalculationEnabled = true;

            resultsService.CalculateResults();
        }

        /// <summary>
        /// Method for processing an entry in the dgSoils with DELETE ROW  e.g. MINUS arrow up button or row delete button in data grid
        /// </summary>
        protected override void DeleteRow()
        {
            // Row changes raised by the deletion do not recalculate; the results are calculated
            // once afterwards.
            isCalculationEnabled = false;

            base.DeleteRow();

            isCalculationEnabled = true;

            resultsService.CalculateResults();
        }

        /// <summary>
        /// initializes the soil layers Used in dataGride row deleting as well as in Layer Button inputs 
        /// </summary>
        protected override void InitializeSoils()
        {
            // Suppresses recalculation for every row change raised while the layers are rebuilt.
            isCalculationEnabled = false;

            base.InitializeSoils();

            isCalculationEnabled = true;
        }
        
        /// <summary>
        /// Reacts to a change of the soil rows and recalculates the results when the calculation is enabled.
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">the event argument of the row change</param>
        protected override void ChangeSoils(object sender, PropertyChangedEventArgs e)
        {
            // With no results service the change is dropped entirely, including the base handling.
            if (resultsService == null)
                return;

            // The data service raises the water's changes among the layers': they reset the results
            // (the user's row values go) and then recalculate them.
            switch (e.PropertyName)
            {
                case "WaterLevel":
                case "IsWaterPresent":
                    WaterChangeCommand.Execute(null);
                    if (isCalculationEnabled)
                        resultsService.CalculateResults();
                    return;
            }

            // The base handler fills a newly named row through further changes of the layers, and
            // the calculation sets the service's InterpolationLevel: both come back here while the
            // calculation is held off, so one change recalculates once, after the base handler.
            bool isCalculating = isCalculationEnabled;
            isCalculationEnabled = false;

            base.ChangeSoils(sender, e);

            // During a layout update the base still processes the change, but no recalculation is
            // run.
            if (!isLayoutUpdating && isCalculating)
                resultsService.CalculateResults();

            isCalculationEnabled = isCalculating;
        }

        /// <summary>
        /// Runs the change method of the base class while the calculation is disabled.
        /// </summary>
        protected override void ChangeMethod()
        {
            // The base change runs without recalculating, then the results are calculated once.
            isCalculationEnabled = false;

            base.ChangeMethod();

            isCalculationEnabled = true;

            resultsService.CalculateResults();
        }
 
        #endregion Methods

        #region Fields

        public ISoilsView CurrentView
        {
            get { return currentView; }
            // The value must not be null, because the view is linked back to this view-model
            // immediately.
            set
            {
                currentView = value;
                currentView.CurrentViewModel = this;
            }
        }

        public ICommand WaterChangeCommand
        {
            get
            {
                // Created on first access and reused afterwards; executing it resets the soil data
                // in the results service.
                return waterChangeCommand ?? (waterChangeCommand = new GetCommand<object>((f) => resultsService.ResetSoilCollectionData()));
            }
        }

        #endregion Fields

        #region Private Fields

        private GetCommand<object> waterChangeCommand;
        private ISoilsView currentView;
        private IResultsService resultsService;
        private bool isCalculationEnabled;
        private Action calculateResultsAction;
        #endregion Private Fields

        #region Underlyings

        private void CalculateResults()
        {
            resultsService.CalculateResults();
        }

        #endregion Underlyings
    }
}
