/*
 * Extends a soil-profile view model so that soil edits trigger a recalculation through the results
 * service. Each overridden row or method operation clears a calculation flag, runs the base work
 * and sets the flag again, so changes raised in between skip recalculation. ChangeSoils
 * recalculates only when that flag and the property name allow it.
 */
using GeoSoilProfile;
using ResultsModule;
using SoilsModule.View;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace SoilsModule.ViewModel
{
    public class SoilsViewModel : GeoSoilProfile.GeoSoilViewModel, ISoilsViewModel
    {
        private double _FormationLevel;
        private bool _IsFormationEnabled;
        private ISoilsView _CurrentView;
        private ICommand _WaterChangeCommand;
        /// <summary>
        /// Only ChangeSoils reads this flag, and false means no recalculation.
        /// </summary>
        private bool _IsCalculationEnabled;

        protected override void SetCollections()
        {
            // The delegate is assigned before base.SetCollections runs, so it is already set if
            // the base uses it.
            this.Initialize = () =>
             {

             (this.ResultsService as IResultsService).CalculateResults();
             
             };
            base.SetCollections();
        }
        protected override void LoadRows(object test)
        {
            _IsCalculationEnabled = false;
            // The incoming argument is not forwarded. After loading, a single recalculation runs
            // in place of any skipped during the load.
            base.LoadRows(null);
            _IsCalculationEnabled = true;
            (this.ResultsService as IResultsService).CalculateResults();
        }
        protected override void RowDown()
        {
            _IsCalculationEnabled = false;
            base.RowDown();
            _IsCalculationEnabled = true;
        }
        protected override void RowUp()
        {
            _IsCalculationEnabled = false;
            base.RowUp();
            _IsCalculationEnabled = true;
        }

        protected override void DeleteRow()
        {
            _IsCalculationEnabled = false;
            base.DeleteRow();
            _IsCalculationEnabled = true;
        }
        protected override void InitializeSoils()
        {
            _IsCalculationEnabled = false;
            base.InitializeSoils();
            _IsCalculationEnabled = true;
        }
        protected override void ChangeSoils(object sender, PropertyChangedEventArgs e)
        {
            if (this.ResultsService != null)
            {
                // After a ShearStrengthParallel edit, later edits do not recalculate until a
                // ZeroLayer change or a wrapped operation sets the flag true again.
                if (e.PropertyName == "ShearStrengthParallel")
                {
                    _IsCalculationEnabled = false;
                }
                else if (e.PropertyName == "ZeroLayer")
                {
                    _IsCalculationEnabled = true;
                }

                base.ChangeSoils(sender, e);

                // Changes to OCROverConsolidationRatio never recalculate here.
                if (!isLayoutUpdating)
                {
                    if (_IsCalculationEnabled)
                    {
                        if (e.PropertyName != "OCROverConsolidationRatio")
                        {
                            (this.ResultsService as IResultsService).CalculateResults();
                            // After a recalculation the flag stays set, so later edits
                            // recalculate as well.
                            _IsCalculationEnabled = true;
                        }
                    }
                }
            }
        }
        protected override void ChangeMethod()
        {
            _IsCalculationEnabled = false;
            base.ChangeMethod();
            _IsCalculationEnabled = true;
        }
        public ICommand WaterChangeCommand
        {
            get
            {
                // The command is created on first access and reused afterwards, and its argument
                // is ignored.
                return _WaterChangeCommand ?? (_WaterChangeCommand = new GetCommand<object>(
                (Action<object>)((e) =>
                {
                    (this.ResultsService as IResultsService).ResetSoilCollectionData();

                })));
            }
        }
        public ISoilsView CurrentView
        {
            get => _CurrentView; set
            {
                _CurrentView = value;
                // Each assigned view gets a back-reference to this view model.
                _CurrentView.CurrentViewModel = this;
            }
        }


        public double FormationLevel
        {
            get { return _FormationLevel; }
            // Raises a change notification on every set, even for an unchanged value.
            set { _FormationLevel = value; OnPropertyChanged(nameof(FormationLevel)); }
        }
        public Boolean IsFormationEnabled
        {
            get => _IsFormationEnabled; set
            {
                _IsFormationEnabled = value;
                OnPropertyChanged(nameof(IsFormationEnabled));
            }
        }

    }
}
