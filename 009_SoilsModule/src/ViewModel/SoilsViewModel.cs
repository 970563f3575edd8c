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
		public double FormationLevel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.ENMKLKPEHMGEDMICMGNPKGKDIDONMGMMNEBM;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.ENMKLKPEHMGEDMICMGNPKGKDIDONMGMMNEBM = value;
				this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0));
			}
		}
		public bool IsFormationEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.AACDPKJGCILFEHHIGBNPCCKLJBDFLHECMEAB;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.AACDPKJGCILFEHHIGBNPCCKLJBDFLHECMEAB = value;
				this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(32));
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void SetCollections()
		{
			this.JJHPJANJGNCDECIHMCIAEIGPGHJAHIFOFNNI = new Action(this.RecalculateResults);
			base.SetCollections();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void LoadRows(object test)
		{
			// The flag is held false while the base reloads rows, so ChangeSoils events raised
			// during the load start no calculation; one calculation runs after the load ends.
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = false;
			base.LoadRows(null);
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = true;
			this.AIDGGBFHPFCBDGDHPPEOEGFKICGHNDEHOHBE.CalculateResults();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void RowDown()
		{
			// Held false so a move does not trigger recalculation through ChangeSoils; nothing
			// recalculates after the move here.
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = false;
			base.RowDown();
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void RowUp()
		{
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = false;
			base.RowUp();
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void DeleteRow()
		{
			// Held false during deletion so ChangeSoils raised by the removal does not
			// recalculate.
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = false;
			base.DeleteRow();
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InitializeSoils()
		{
			// Held false while the base builds the soils, so setup changes start no calculation.
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = false;
			base.InitializeSoils();
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ChangeSoils(object sender, PropertyChangedEventArgs e)
		{
			// Without the results service there is nothing to recalculate, and the base handler is
			// also skipped.
			if (this.AIDGGBFHPFCBDGDHPPEOEGFKICGHNDEHOHBE == null)
			{
				return;
			}
			// Two property names switch the flag off and on before the base handler runs, so later
			// changes follow the last of them.
			if (e.PropertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(72))
			{
				this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = false;
			}
			else if (e.PropertyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(88))
			{
				this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = true;
			}
			base.ChangeSoils(sender, e);
			// While the layout is updating, the base handler still runs but no calculation starts.
			if (isLayoutUpdating)
			{
				return;
			}
			// Recalculates only when the flag is set and the changed property is not the one
			// excluded here.
			if (this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ && e.PropertyName != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(120))
			{
				this.AIDGGBFHPFCBDGDHPPEOEGFKICGHNDEHOHBE.CalculateResults();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ChangeMethod()
		{
			// Held false while the base changes method so its soil events start no calculation.
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = false;
			base.ChangeMethod();
			this.MPODIIFFEJCDPMBBFNJNBPHDIKPJAPMFOIAJ = true;
		}
		public ICommand WaterChangeCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Created on first access and then reused, so bindings always get the same
				// command.
				if (this.DPIKOAONHDBNMCLNGAMIGGHAMOMNNDKJJGJE == null)
				{
					this.DPIKOAONHDBNMCLNGAMIGGHAMOMNNDKJJGJE = new GetCommand<object>(new Action<object>(this.OnWaterChange));
				}
				return this.DPIKOAONHDBNMCLNGAMIGGHAMOMNNDKJJGJE;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWaterChange(object e)
		{
			this.AIDGGBFHPFCBDGDHPPEOEGFKICGHNDEHOHBE.ResetSoilCollectionData();
		}
		public ISoilsView CurrentView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.AMMPGAGNHBLMIJKKNHHKGCFNNENPPECCBFBJ;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.AMMPGAGNHBLMIJKKNHHKGCFNNENPPECCBFBJ = value;
				// Setting a null view throws here, since the back reference is written without a
				// check.
				this.AMMPGAGNHBLMIJKKNHHKGCFNNENPPECCBFBJ.CurrentViewModel = this;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RecalculateResults()
		{
			this.AIDGGBFHPFCBDGDHPPEOEGFKICGHNDEHOHBE.CalculateResults();
		}
	}
}
