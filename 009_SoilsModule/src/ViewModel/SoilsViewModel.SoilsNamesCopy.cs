/*
 * Connects edits to the soil table with the results service. Each row operation clears the shared
 * isRightEmptyRowUsed flag around its base call and sets it again afterwards. So ChangeSoils
 * events raised during the operation skip recalculation unless something sets the flag again in
 * between, as an X_COORDS change does. The next qualifying ChangeSoils then calls CalculateResults
 * once and clears the flag, while LoadRows recalculates directly at its end.
 */
using System;
using GeoSoilProfile;
using System.ComponentModel;
using ResultsModule;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using SoilsModule.View;


namespace SoilsModule.ViewModel
{
    public partial class SoilsViewModel
        :
        GeoSoilViewModel,
        ISoilsViewModel
    {
        public double FormationLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return formationLevel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { formationLevel = value; OnPropertyChanged("FormationLevel"); }
        }

        public bool IsFormationEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isFormationEnabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isFormationEnabled = value; OnPropertyChanged("IsFormationEnabled"); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetCollections()
        {
            // The delegate is stored before the base call, so it is already in place for anything
            // the base setup runs.
            calculateResultsMethod = RecalculateResults;
            base.SetCollections();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void LoadRows(object a_param)
        {
            // While the flag is cleared, change events raised by the reload fail the flag check in
            // ChangeSoils; one calculation is made explicitly below instead.
            isRightEmptyRowUsed = false;

            // The incoming parameter is not forwarded; the base always receives null.
            base.LoadRows(null);

            isRightEmptyRowUsed = true;

            resultsService.CalculateResults();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void RowDown()
        {
            isRightEmptyRowUsed = false;
            base.RowDown();
            isRightEmptyRowUsed = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void RowUp()
        {
            isRightEmptyRowUsed = false;
            base.RowUp();
            isRightEmptyRowUsed = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DeleteRow()
        {
            isRightEmptyRowUsed = false;

            base.DeleteRow();

            isRightEmptyRowUsed = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeSoils()
        {
            isRightEmptyRowUsed = false;
            base.InitializeSoils();
            isRightEmptyRowUsed = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ChangeSoils(Object sender, PropertyChangedEventArgs e)
        {
            // Without a results service nothing is done, not even the base handling.
            if (resultsService == null)
            {
                return;
            }

            // ACTIVE changes clear the flag and X_COORDS changes set it; any other property leaves
            // it as it is.
            if (e.PropertyName == SoilsNames.ACTIVE)
            {
                isRightEmptyRowUsed = false;
            }
            else 
            if (e.PropertyName == SoilsNames.X_COORDS)
            {
                isRightEmptyRowUsed = true;
            }

            base.ChangeSoils(sender, e);

            // During layout updates the base handling still runs, but no recalculation is tried
            // and the flag is left unchanged.
            if (isLayoutUpdating)
            {
                return;
            }

            // Y_COORDS changes never calculate here. Clearing the flag after calculating gives one
            // calculation per arming: after RowDown sets the flag, the next non-Y edit calculates
            // and clears it, and further edits wait until the flag is set again.
            if (isRightEmptyRowUsed && e.PropertyName != SoilsNames.Y_COORDS)
            {
                resultsService.CalculateResults();
                isRightEmptyRowUsed = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ChangeMethod()
        {
            isRightEmptyRowUsed = false;

            base.ChangeMethod();

            isRightEmptyRowUsed = true;
        }

        Action calculateResultsMethod;

        public ICommand WaterChangeCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Created on first read and reused afterwards, so every binding gets the same
                // command instance.
                if (waterChangeCommand == null)
                {
                    waterChangeCommand = new GetCommand<Object>(
                        WaterChange
                        );
                }

                return waterChangeCommand;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WaterChange(Object e)
        {
            // The command parameter is ignored.
            resultsService.ResetSoilCollectionData();
        }
        ISoilsView currentView;

        public ISoilsView CurrentView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return currentView; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                currentView = value;
                // Links the view back to this view model; a null value throws here because a
                // property is set on it.
                currentView.CurrentViewModel = this;
            }
        }

        /// <summary>
        /// Stored in calculateResultsMethod by SetCollections.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RecalculateResults()
        {
            resultsService.CalculateResults();
        }
    }//SoilsViewModel
}//namespace SoilsModule.ViewModel
