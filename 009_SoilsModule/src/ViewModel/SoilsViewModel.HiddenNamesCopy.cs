/*
 * Lets edits of the soil rows drive the results service's calculation. Bulk operations (loading,
 * moving, deleting, initializing, changing the method) clear isCalculationEnabled around their
 * base call. ChangeSoils, the change handler, calculates only while that flag is set. Of these
 * operations, only LoadRows follows with its own calculation. View and view model are linked both
 * ways through CurrentView.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using GeoSoilProfile;
using ResultsModule;
using SoilsModule.View;
namespace SoilsModule.ViewModel
{
	public partial class SoilsViewModel : GeoSoilViewModel, ISoilsViewModel
	{
		/// <summary>
		/// Each set stores the value and notifies, even when the value is unchanged.
		/// </summary>
		public double FormationLevel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.formationLevel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.formationLevel = value;
				this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0));
			}
		}
		public bool IsFormationEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isFormationEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isFormationEnabled = value;
				this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(32));
			}
		}
		/// <summary>
		/// Stores RecalculateResults as the callback before the base setup runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void SetCollections()
		{
			this.calculateResultsAction = new Action(this.RecalculateResults);
			base.SetCollections();
		}
		/// <summary>
		/// The argument is ignored and the base load gets null; changes during the load do not
		/// calculate, then one calculation follows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void LoadRows(object test)
		{
			this.isCalculationEnabled = false;
			base.LoadRows(null);
			this.isCalculationEnabled = true;
			this.resultsService.CalculateResults();
		}
		/// <summary>
		/// Moves hold off calculation and calculate nothing themselves; the flag ends true whatever
		/// it was before.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void RowDown()
		{
			this.isCalculationEnabled = false;
			base.RowDown();
			this.isCalculationEnabled = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void RowUp()
		{
			this.isCalculationEnabled = false;
			base.RowUp();
			this.isCalculationEnabled = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void DeleteRow()
		{
			this.isCalculationEnabled = false;
			base.DeleteRow();
			this.isCalculationEnabled = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InitializeSoils()
		{
			this.isCalculationEnabled = false;
			base.InitializeSoils();
			this.isCalculationEnabled = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ChangeSoils(object sender, PropertyChangedEventArgs e)
		{
			// Without a results service nothing runs, not even the base handler.
			if (this.resultsService == null)
			{
				return;
			}
			// These two names bracket a batch: the first turns calculation off, the second back
			// on, so changes in between do not calculate.
			if (e.PropertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(72))
			{
				this.isCalculationEnabled = false;
			}
			else if (e.PropertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(88))
			{
				this.isCalculationEnabled = true;
			}
			base.ChangeSoils(sender, e);
			// During a layout update the base handler still runs, but no calculation follows.
			if (isLayoutUpdating)
			{
				return;
			}
			// A change with this property name never starts a calculation.
			if (this.isCalculationEnabled && e.PropertyName != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(120))
			{
				this.resultsService.CalculateResults();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ChangeMethod()
		{
			this.isCalculationEnabled = false;
			base.ChangeMethod();
			this.isCalculationEnabled = true;
		}
		public ICommand WaterChangeCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Created on first read; later reads return the same command.
				if (this.waterChangeCommand == null)
				{
					this.waterChangeCommand = new GetCommand<object>(new Action<object>(this.OnWaterChange));
				}
				return this.waterChangeCommand;
			}
		}
		/// <summary>
		/// The command argument is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWaterChange(object e)
		{
			this.resultsService.ResetSoilCollectionData();
		}
		public ISoilsView CurrentView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.currentView;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Links the view back to this view model; a null value throws
				// NullReferenceException here.
				this.currentView = value;
				this.currentView.CurrentViewModel = this;
			}
		}
		/// <summary>
		/// Target of calculateResultsAction, set in SetCollections.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RecalculateResults()
		{
			this.resultsService.CalculateResults();
		}
	}
}
