/*
 * Keeps a results service in step with the soil table by recalculating results when soil data
 * changes. The calculateOnChange flag gates recalculation in ChangeSoils. Bulk operations
 * (loading, moving, deleting rows, initialising soils, changing method) clear the flag around
 * their base call so the base work triggers no recalculation, then set it again. Loading alone
 * also forces one recalculation at the end.
 */
namespace SoilsModule.ViewModel
{
	using System;
	using Microsoft.Practices.Unity;
	using Microsoft.Practices.Composite.Events;
	using Microsoft.Practices.Composite.Presentation.Events;
	using Prism.Utils;
	using System.ComponentModel;
	using Soil.SoilLibrary;
	using GeoSoilProfile;
	using SoilsModule.View;
	using ResultsModule;

	/// <summary>
	/// Summary description for SoilsViewModel
	/// </summary>
	public partial class SoilsViewModel : GeoSoilViewModel, ISoilsViewModel
	{
        public double FormationLevel
        {
            get
            {
                return this.formationLevel;
            }
            set
            {
                this.formationLevel = value;
                OnPropertyChanged("FormationLevel");
            }
        }

        public bool IsFormationEnabled
        {
            get
            {
                return this.isFormationEnabled;
            }
            set
            {
                this.isFormationEnabled = value;
                OnPropertyChanged("IsFormationEnabled");
            }
        }

        /// <summary>
        /// The action is assigned before the base call, so it is already set while
        /// base.SetCollections runs.
        /// </summary>
        protected override void SetCollections()
        {
            this.calculateResultsAction = new Action(this.OnCalculateResults);
            base.SetCollections();
        }

        /// <summary>
        /// Base loading runs with the flag off so per-row changes don't recalculate. Then a single
        /// explicit recalculation covers all loaded rows. The base receives null rather than the
        /// test argument.
        /// </summary>
        protected override void LoadRows(object test)
		{
            this.calculateOnChange = false;
            base.LoadRows(null);
            this.calculateOnChange = true;
            this.resultsService.CalculateResults();
        }

        /// <summary>
        /// The flag is left true afterwards, so the next qualifying property change recalculates.
        /// There is no try/finally, so an exception in the base call leaves the flag false.
        /// </summary>
        protected override void RowDown()
        {
            this.calculateOnChange = false;
            base.RowDown();
            this.calculateOnChange = true;
        }

        protected override void RowUp()
        {
            this.calculateOnChange = false;
            base.RowUp();
            this.calculateOnChange = true;
        }

        protected override void DeleteRow()
        {
            this.calculateOnChange = false;
            base.DeleteRow();
            this.calculateOnChange = true;
        }

        protected override void InitializeSoils()
        {
            this.calculateOnChange = false;
            base.InitializeSoils();
            this.calculateOnChange = true;
        }

        protected override void ChangeSoils(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
            // Without a results service the method returns before base.ChangeSoils, so the base
            // handling is skipped too.
            if (this.resultsService == null)
            {
                return;
            }

            if (e.PropertyName == ResetPropertyName)
            {
                this.calculateOnChange = false;
            }
            else if (e.PropertyName == "ApplyEqCR3Strength")
            {
                this.calculateOnChange = true;
            }

            // The flag is set before the base call, so a reset suppresses recalculation for this
            // event, while ApplyEqCR3Strength forces it.
            base.ChangeSoils(sender, e);

            // After one recalculation the flag is cleared. Later changes recalculate only after
            // something sets it true again. Changes of RowSelected never recalculate.
            if (!isLayoutUpdating && this.calculateOnChange && e.PropertyName != "RowSelected")
            {
                this.resultsService.CalculateResults();
                this.calculateOnChange = false;
            }
		}

        protected override void ChangeMethod()
        {
            this.calculateOnChange = false;
            base.ChangeMethod();
            this.calculateOnChange = true;
        }

        public System.Windows.Input.ICommand WaterChangeCommand
		{
            get
			{
                // The command is created on first access and reused afterwards.
                if (this.waterChangeCommand == null)
				{
                    this.waterChangeCommand = new GetCommand<object>(this.OnWaterChange);
				}
				return this.waterChangeCommand;
			}
		}

        private void OnWaterChange(object parameter)
		{
            this.resultsService.ResetSoilCollectionData();
		}
		
        public SoilsModule.View.ISoilsView CurrentView
        {
            get
            {
                return this.currentView;
            }
            set
            {
                // The setter dereferences the value, so assigning null throws. It also links the
                // view back to this view model.
                this.currentView = value;
                this.currentView.CurrentViewModel = this;
            }
        }

        private void OnCalculateResults()
        {
            this.resultsService.CalculateResults();
        }
    }

}
