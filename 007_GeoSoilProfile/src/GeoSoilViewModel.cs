/*
 * Backs a WPF grid for editing a layered soil profile. DataTest holds the profile rows, each
 * linked to the row above it through a previous-model chain, and DataTable holds the reference
 * soils whose names fill NameProvider. SetCollections has to run first: it loads both collections,
 * builds the combo sources and adds the first empty row. The last row is treated as an unfilled
 * placeholder: SortAllIds gives it G_Id -1, the move and delete guards exclude it, and filling it
 * in ChangeSoils appends a new one. Commands add, delete, move, save and load rows while keeping
 * G_Id numbering, previous-model links, the IsLastLayer flag and the last layer's height
 * consistent.
 */
namespace GeoSoilProfile
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using GeoSoilDatabase.DB;
	using System.ComponentModel;
	using System.Windows;
	using GeoSoilDatabase;
	using GeoCommonUtils;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Windows.Data;
	using System.Collections.ObjectModel;
	using System.IO;
	using System.Windows.Input;
	using GeoCommonUtils.ControlUpdate;
	using Microsoft.Win32;

	public class GeoSoilViewModel : GeoSoilViewModelBase, IControlUpdate
	{
		#region Fields

		private GetCommand<object> _addSoil;
		private RelayCommand _deleteRow;
		private RelayCommand _rowDown;
		private RelayCommand _rowUp;
		private GetCommand<object> _saveRows;
		private GetCommand<object> _loadRows;
		private GetCommand<object> _showColorPicker;

		protected IGeoDataService Data;

		/// <summary>
		/// Profile rows, taken from Data.GetCollection in SetCollections, so the grid and the data
		/// service share one collection.
		/// </summary>
		private ObservableCollection<GeoSoilDataModel> _dataTest;
		/// <summary>
		/// Reference soils for the current database language; rows are matched to entries by
		/// G_Name.
		/// </summary>
		private GeoSoilCollection _dataTable;
		private CollectionViewSource _nameProvider;
		private CollectionViewSource _symbolProvider;
		private CollectionViewSource _moistureProvider;

		/// <summary>
		/// Backing field of IsCurrentMethodB. SetCollections, LoadRows and ControlUpdate write it
		/// directly, which skips the setter's ChangeMethod pass over every row.
		/// </summary>
		protected bool _currentMethodB;
		private int _popupSelectedIndex;
		private int _selectedIndex;
		/// <summary>
		/// Working row index for ChangeSoils and AddSoil. It is SelectedIndex clamped back by one
		/// when the selection sits one past the end.
		/// </summary>
		private int _currentIndex;

		/// <summary>
		/// Set to true only while ControlUpdate runs.
		/// </summary>
		protected bool isLayoutUpdating;

		#endregion

		/// <summary>
		/// The lists the grid's combo boxes offer; SetCollections fills them.
		/// </summary>
		public GeoSoilViewModel()
		{
			// Created empty here; InitializeObjectProviders and the method switches assign their
			// Source later.
			_nameProvider = new CollectionViewSource();
			_symbolProvider = new CollectionViewSource();
			_moistureProvider = new CollectionViewSource();
		}

		#region Properties
		
		/// <summary>
		/// True when at least one row's G_Type equals the localized user-soil string.
		/// </summary>
		public bool IsUserSoilWithin
		{
			get
			{
				if (DataTest.Where(e => e.G_Type == GeoSoilDatabase.Resource.Strings.UserSoil).Count() > 0)
					return true;
				else
					return false;
			}
		}
		#region INTERFACE IMPLEMENTATION
		public System.Windows.Data.CollectionViewSource NameProvider
		{
			get { return _nameProvider; }
			set { _nameProvider = value; }
		}
		public System.Windows.Data.CollectionViewSource SymbolProvider
		{
			get { return _symbolProvider; }
			set { _symbolProvider = value; }
		}
		public System.Windows.Data.CollectionViewSource MoistureProvider
		{
			get { return _moistureProvider; }
			set { _moistureProvider = value; }
		}

		public IGeoDataService DataModel
		{
			get { return Data; }
			set { Data = value; }
		}
		public GeoSoilCollection DataTable
		{
			get
			{
				return _dataTable;
			}
			set
			{
				// Only a different reference is stored, and no change notification is raised.
				if (_dataTable != value)
				{
					_dataTable = value;
				}
			}
		}
		/// <summary>
		/// In method B, table entries whose G_CalcMet is "A" are left out, matching the names
		/// NameProvider offers.
		/// </summary>
		public List<GeoSoilEntity> DataBaseView
		{
			get
			{
				if (IsCurrentMethodB)
				{
					return DataTable.Where(e => e.G_CalcMet != "A").Select(e => e).ToList();
				}
				else return DataTable.Select(e => e).ToList();
			}
		}
		public ObservableCollection<GeoSoilDataModel> DataTest
		{
			get { return _dataTest; }
			protected set { _dataTest = value; }
		}
		public bool IsCurrentMethodB
		{
			get { return _currentMethodB; }
			set
			{
				// The field must be set before ChangeMethod runs, because ChangeMethod reads
				// _currentMethodB to choose "A" or "B" for each row.
				_currentMethodB = value;

				ChangeMethod();

				if (!value)
					NameProvider.Source = DataTable.Select(e => e.G_Name).OrderBy(e => e);
				else
					NameProvider.Source = DataTable.Where(e => e.G_CalcMet != "A").Select(e => e.G_Name).OrderBy(e => e);

				OnPropertyChanged("IsCurrentMethodB");
			}
		}
		public bool IsWaterPresent
		{
			get { return Data.IsWaterPresent; }
			set { Data.IsWaterPresent = value; }
		}
		public bool IsDrawingDisabled
		{
			get { return DataModel.IsDrawingDisabled; }
			set { DataModel.IsDrawingDisabled = value; }
		}
		/// <summary>
		/// Index into DataTable of the soil shown in the popup list; the setter notifies only on a
		/// real change.
		/// </summary>
		public int PopupSelectedIndex
		{
			get { return _popupSelectedIndex; }
			set
			{
				if (_popupSelectedIndex == value)
					return;
				else
					_popupSelectedIndex = value;

				OnPropertyChanged("PopupSelectedIndex");
			}
		}
		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				// Returning early on an equal value also skips the popup resync below.
				if (_selectedIndex == value) return;

				_selectedIndex = value;

				// The data service's selected profile follows the grid selection.
				Data.SelectedProfile = value;

				OnPropertyChanged("SelectedIndex");

				ChangePopupSelectedIndex();
			}
		}
		public double WaterLevel
		{
			get { return Data.WaterLevel; }
			set
			{
				Data.WaterLevel = value;
				OnPropertyChanged("WaterLevel");
			}
		}
		public bool IloscOsiadajacychChecked
		{
			get { return DataModel.IloscOsiadajacychChecked; }
			set
			{
				if (DataModel.IloscOsiadajacychChecked == value)
					return;

				DataModel.IloscOsiadajacychChecked = value;

				OnPropertyChanged("IloscOsiadajacychChecked");
			}
		}
		/// <summary>
		/// Visible only for the PL_048 database. Any other culture also forces method A as a side
		/// effect of reading this getter.
		/// </summary>
		public Visibility MethodChooserVisibility
		{
			get
			{
				if (GeoSettings.GetEnumDBName(System.Globalization.CultureInfo.CurrentCulture) == LocalizationNameEnum.PL_048) return System.Windows.Visibility.Visible;
				else
				{
					IsCurrentMethodB = false;
					return System.Windows.Visibility.Collapsed;
				}
			}
			private set { }
		}
		#endregion

		#endregion

		#region Methods

		/// <summary>
		/// Reacts to row property changes. A new G_Name makes the row concrete, and any other
		/// listed property is passed on only in method B.
		/// </summary>
		protected virtual void ChangeSoils(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "G_Name")
			{
				IsDrawingDisabled = true;

				_currentIndex = SelectedIndex;

				// A selection one past the end is mapped back onto the last row.
				if (SelectedIndex == DataTest.Count)
					--_currentIndex;

				// A row that has never been filled is linked to the row above it, or to null for
				// the first row.
				if (!DataTest[_currentIndex].IsInitialized)
				{
					if (_currentIndex > 0)
						DataTest[_currentIndex].SetNewPreviousModel(DataTest[_currentIndex - 1]);
					else
						DataTest[_currentIndex].SetNewPreviousModel(null);
				}

				// First throws InvalidOperationException when no reference soil carries the row's
				// name.
				GeoSoilEntity actSoil = DataTable.Where(s => s.G_Name == DataTest[_currentIndex].G_Name).First();

				DataTest[_currentIndex].SetPropertyValue("IsInitialized", true);

				// H of 0 marks a freshly filled row. It becomes the last layer, and the previous
				// row drops that flag and gets H 1.0.
				if (DataTest[_currentIndex].H == 0)
				{
					DataTest[_currentIndex].IsLastLayer = true;

					if (_currentIndex > 0)
					{
						DataTest[_currentIndex].GetPreviousModel().IsLastLayer = false;
						DataTest[_currentIndex].GetPreviousModel().H = 1.0;
						// The new bottom layer reaches ProfileScale below the previous row's Z.
						// For example, ProfileScale 10 and Z -4 give H 6, while Z -12 fails the
						// test (-10 < -12 is false) and falls back to 1.0.
						DataTest[_currentIndex].H = -GeoSoilDataModel.ProfileScale < DataTest[_currentIndex].GetPreviousModel().Z
							? GeoSoilDataModel.ProfileScale + DataTest[_currentIndex].GetPreviousModel().Z
							: 1.0;
					}
					else
						DataTest[_currentIndex].H = GeoSoilDataModel.ProfileScale;

					DataTest[_currentIndex].G_Id = DataTest.Count;
				}

				// Method B keeps the row's own parameters. Method A copies every parameter from
				// the reference soil and takes its color after drawing is re-enabled.
				if (IsCurrentMethodB)
				{
					IsDrawingDisabled = false;
					DataTest[_currentIndex].G_CalcMet = "B";
				}
				else
				{
					IsDrawingDisabled = true;

					DataTest[_currentIndex].G_IDIL = actSoil.G_IDIL;
					DataTest[_currentIndex].G_Consolid = actSoil.G_Consolid;
					DataTest[_currentIndex].G_MoistureType = actSoil.G_MoistureType;
					DataTest[_currentIndex].G_Symbol = actSoil.G_Symbol;
					DataTest[_currentIndex].G_GammaD = actSoil.G_GammaD;
					DataTest[_currentIndex].G_Eo = actSoil.G_Eo;
					DataTest[_currentIndex].G_CapacityQ = actSoil.G_CapacityQ;
					DataTest[_currentIndex].G_CapacityT = actSoil.G_CapacityT;
					DataTest[_currentIndex].G_Ni = actSoil.G_Ni;
					DataTest[_currentIndex].G_Zc = actSoil.G_Zc;
					DataTest[_currentIndex].G_IsCohesive = actSoil.G_IsCohesive;
					DataTest[_currentIndex].G_CalcMet = "A";

					IsDrawingDisabled = false;

					DataTest[_currentIndex].G_Color = actSoil.G_Color;
				}

				// Filling the last row appends a new placeholder cloned from it, so there is
				// always an empty row to type into.
				if (_currentIndex >= DataTest.Count - 1)
				{
					DataTest.Add(new GeoSoilDataModel(DataTest.Last()));
					DataTest.Last().G_CalcMet = this.IsCurrentMethodB ? "B" : "A";
				}

				ModifyParametersDBPropertyChanged.ModifyParam(DataTest[_currentIndex], e);
			}
			else if (IsCurrentMethodB)
			{
				_currentIndex = SelectedIndex;

				if (SelectedIndex == DataTest.Count)
					--_currentIndex;

				if (e.PropertyName == "G_IDIL" || e.PropertyName == "G_Consolid" || e.PropertyName == "G_MoistureType" || e.PropertyName == "SetDefaultValues")
					ModifyParametersDBPropertyChanged.ModifyParam(DataTest[_currentIndex], e);
			}
		}

		/// <summary>
		/// Points the popup at the selected row's soil in DataTable. With no selection it does
		/// nothing, and an unfilled row resets the popup to 0.
		/// </summary>
		protected void ChangePopupSelectedIndex()
		{
			GeoSoilEntity actSoil;

			if (SelectedIndex == -1)
				return;

			if (DataTest[SelectedIndex].IsInitialized)
				actSoil = DataTable.First(e => e.G_Name == DataTest[SelectedIndex].G_Name);
			else
			{
				PopupSelectedIndex = 0;
				return;
			}

			PopupSelectedIndex = DataTable.IndexOf(actSoil);
		}
		/// <summary>
		/// Expects firstId directly above secondId and must run before the physical move, because
		/// it indexes rows by their current positions. With rows r0, r1, r2, SwapRows(0, 1) sets
		/// r1.G_Id 1 and r0.G_Id 2, links r2 to r0, gives r1 r0's old previous model, and links r0
		/// to r1.
		/// </summary>
		protected void SwapRows(int firstId, int secondId)
		{
			DataTest[firstId].G_Id = secondId + 1;
			DataTest[secondId].G_Id = firstId + 1;

			if (DataTest.Count > secondId + 1)
				DataTest[secondId + 1].SetNewPreviousModel(DataTest[firstId]);

			DataTest[secondId].SetNewPreviousModel(DataTest[firstId].GetPreviousModel());
			DataTest[firstId].SetNewPreviousModel(DataTest[secondId]);
		}
		/// <summary>
		/// Renumbers rows from 1 and then gives the placeholder row -1; with 3 rows the ids become
		/// 1, 2, -1.
		/// </summary>
		protected void SortAllIds()
		{
			for (int id = 0; id < DataTest.Count; id++)
			{
				DataTest[id].G_Id = id + 1;
			}

			IsDrawingDisabled = false;

			DataTest.Last().G_Id = -1;
		}

		protected virtual void InitializeSoils()
		{
			DataTest.Add(new GeoSoilDataModel(null));
			// ProfileScale is static on GeoSoilDataModel, so this one value governs the
			// layer-height formula for every row.
			GeoSoilDataModel.ProfileScale = DataModel.MinimumScale;
		}
		protected void InitializeObjectProviders()
		{
			if (IsCurrentMethodB)
				NameProvider.Source = DataTable.Where(e => e.G_CalcMet != "A").Select(e => e.G_Name).OrderBy(e => e);
			else
				NameProvider.Source = DataTable.Select(e => e.G_Name).OrderBy(e => e);

			// The two combo lists are fixed localized strings, four for consolidation and three
			// for moisture type.
			SymbolProvider.Source = new string[4]{
												GeoSoilDatabase.Resource.Strings.Combo_DB_Consolid1, 
												GeoSoilDatabase.Resource.Strings.Combo_DB_Consolid2, 
												GeoSoilDatabase.Resource.Strings.Combo_DB_Consolid3, 
												GeoSoilDatabase.Resource.Strings.Combo_DB_Consolid4};

			MoistureProvider.Source = new string[3]{
												GeoSoilDatabase.Resource.Strings.Combo_DB_MoistureType1, 
												GeoSoilDatabase.Resource.Strings.Combo_DB_MoistureType2, 
												GeoSoilDatabase.Resource.Strings.Combo_DB_MoistureType3};
		}

		/// <summary>
		/// The order matters: the language decides the method and the database, DataTable must be
		/// loaded before InitializeObjectProviders reads it, and DataTest must exist before
		/// InitializeSoils adds a row.
		/// </summary>
		protected virtual void SetCollections()
		{
			GeoSettings.GetThis.DatabaseLanguage = GeoSettings.GetEnumDBName(System.Globalization.CultureInfo.CurrentCulture);

			if (GeoSettings.GetThis.DatabaseLanguage == LocalizationNameEnum.PL_048)
			{
				_currentMethodB = true;
				OnPropertyChanged("IsCurrentMethodB");
			}

			OnPropertyChanged("MethodChooserVisibility");

			GeoDBStore store = new GeoDBStore(LocationGeoDB.GetConnectionString(), GeoSettings.GetThis.DatabaseLanguage);

			DataTable = GeoDBGlobalSoilID.GetDefaultSoilCollection(store.EntityConnectionString, GeoSettings.GetThis.DatabaseLanguage);

			DataTest = Data.GetCollection();

			InitializeObjectProviders();
			InitializeSoils();
		}
		/// <summary>
		/// Saves the selection, rewrites every row's G_CalcMet, and in method B refreshes each row
		/// from the norm. Meanwhile the selection (and Data.SelectedProfile) steps forward with the
		/// loop, up to Count - 1, before the saved row is restored.
		/// </summary>
		protected virtual void ChangeMethod()
		{
			int row = SelectedIndex;

			SelectedIndex = 0;

			for (int id = 0; id < DataTest.Count; id++)
			{
				DataTest[id].G_CalcMet = _currentMethodB ? "B" : "A";

				if (_currentMethodB)
				{
					DataTest[id].RefreshValuesFromNorm();

					if (SelectedIndex < DataTest.Count - 1)
						SelectedIndex++;
				}
			}

			this.SelectedIndex = row;
		}

		public ICommand AddSoilCommand
		{
			// Commands are created lazily on first access and reused afterwards.
			get { if (_addSoil == null) _addSoil = new GetCommand<object>(AddSoil); return _addSoil; }
		}
		public IRelayCommand DeleteRowCommand
		{
			get { return _deleteRow ?? (_deleteRow = new RelayCommand(DeleteRow, DeleteRowCanExecute)); }
		}
		public ICommand LoadRowsCommand
		{
			get { if (_loadRows == null) _loadRows = new GetCommand<object>(LoadRows); return _loadRows; }
		}
		public IRelayCommand RowDownCommand
		{
			get { return _rowDown ?? (_rowDown = new RelayCommand(RowDown, RowDownCanExecute)); }
		}
		public IRelayCommand RowUpCommand
		{
			get { return _rowUp ?? (_rowUp = new RelayCommand(RowUp, RowUpCanExecute)); }
		}
		public ICommand SaveRowsCommand
		{
			get { if (_saveRows == null) _saveRows = new GetCommand<object>(CanSaveRows, SaveRows); return _saveRows; }
		}
		public ICommand ShowColorPickerCommand
		{
			get { if (_showColorPicker == null) _showColorPicker = new GetCommand<object>(ShowColorPicker); return _showColorPicker; }
		}
		#region Commands implementation
		/// <summary>
		/// Allows moving up only for rows 1 through Count - 2. With 4 rows (three soils plus the
		/// placeholder), only rows 1 and 2 qualify.
		/// </summary>
		private bool RowUpCanExecute()
		{
			if (DataTest.Count >= 2)
			{
				if (SelectedIndex >= 0)
				{
					if (SelectedIndex != 0)
						if (_selectedIndex < DataTest.Count - 1)
							return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Allows moving down only below Count - 2, so neither the placeholder nor the row just
		/// above it moves down; with 4 rows, rows 0 and 1 qualify.
		/// </summary>
		private bool RowDownCanExecute()
		{
			if (DataTest.Count >= 2)
			{
				if (SelectedIndex >= 0)
				{
					if (SelectedIndex < DataTest.Count - 2)
						return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Any row except the placeholder can be deleted.
		/// </summary>
		private bool DeleteRowCanExecute()
		{
			if (DataTest.Count >= 2)
			{
				if (SelectedIndex >= 0)
				{
					if (SelectedIndex < DataTest.Count - 1)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Saving needs at least one row besides the placeholder.
		/// </summary>
		protected bool CanSaveRows(object obj) 
		{
			if (DataTest.Count <= 1)
				return false;
			else
				return true;
		}
		protected void SaveRows(object obj)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = GeoSoilDatabase.Resource.Strings.FileFilter;
			dialog.Title = GeoSoilDatabase.Resource.Strings.FileSave;

			if (dialog.ShowDialog() == true)
			{
				string fileName = dialog.FileName;
				BinaryFormatter formatter = new BinaryFormatter();

				using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					// The language is stamped into the data before serializing, so LoadRows can
					// reject files made for another database.
					Data.DatabaseLanguage = GeoSettings.GetThis.DatabaseLanguage;
					formatter.Serialize(stream, Data);
				}
			}
		}
		protected virtual void LoadRows(object obj)
		{
			// Existing rows trigger a Yes/No/Cancel prompt: Cancel aborts, Yes saves first, and No
			// goes on without saving.
			if (CanSaveRows(new object()))
			{
				MessageBoxResult result = MessageBox.Show(GeoSoilDatabase.Resource.Strings.MessageBox_SaveFile, GeoSoilDatabase.Resource.Strings.FileSave, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

				if (result == MessageBoxResult.Cancel)
					return;

				if (result == MessageBoxResult.Yes)
					SaveRows(new object());
			}

			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = GeoSoilDatabase.Resource.Strings.FileFilter;
			dialog.Title = GeoSoilDatabase.Resource.Strings.FileOpen;
			// The dialog does not check that the file exists; a missing file makes File.OpenRead
			// throw, and the catch below reports it.
			dialog.CheckFileExists = false;
			dialog.CheckPathExists = false;

			if (dialog.ShowDialog() != true)
				return;

			string fileName = dialog.FileName;

			try
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Binder = new ProjectFileBinder();

				using (Stream stream = File.OpenRead(fileName))
				{
					Data.DatabaseLanguage = GeoSettings.GetThis.DatabaseLanguage;

					GeoDataService loaded = (GeoDataService)formatter.Deserialize(stream);

					// A file made for another database language is refused before anything is
					// copied.
					if (loaded.DatabaseLanguage != Data.DatabaseLanguage)
					{
						MessageBox.Show(GeoSoilDatabase.Resource.Strings.MessageBox_FileDBLanguageFault, GeoSoilDatabase.Resource.Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Asterisk);
						return;
					}

					IsDrawingDisabled = false;

					Data.CopySelected(loaded);

					OnPropertyChanged("IloscOsiadajacychChecked");
					OnPropertyChanged("IsWaterPresent");
					OnPropertyChanged("WaterLevel");

					// The method is read from the loaded first row and set through the field, so
					// rows keep their stored G_CalcMet.
					_currentMethodB = loaded.GetCollection()[0].G_CalcMet == "B";
					OnPropertyChanged("IsCurrentMethodB");

					SelectedIndex = 0;

					if (DataTest.Count > 1)
						DataTest.Last().GetPreviousModel().IsLastLayer = true;

					// A profile with only one row has no layer above it to adjust.
					if (DataTest.Last().GetPreviousModel() == null)
						return;

					DataTest.Last().GetPreviousModel().IsLastLayer = true;

					// The bottom layer's height uses the same ProfileScale-plus-Z rule as
					// ChangeSoils; a single filled layer takes the full ProfileScale.
					if (DataTest.Count > 2)
						DataTest.Last().GetPreviousModel().H = -GeoSoilDataModel.ProfileScale < DataTest.Last().GetPreviousModel().GetPreviousModel().Z
							? GeoSoilDataModel.ProfileScale + DataTest.Last().GetPreviousModel().GetPreviousModel().Z
							: 1.0;
					else if (DataTest.Count > 1)
						DataTest[0].H = GeoSoilDataModel.ProfileScale;
				}
			}
			catch (Exception ex)
			{
				string message;

				// Errors without an inner exception only show their message. Errors with one show
				// the faulty-file text and reset the grid to a single empty row.
				if (ex.InnerException == null)
					message = ex.Message;
				else
				{
					message = GeoSoilDatabase.Resource.Strings.MessageBox_FaultFile;
					DataTest.Clear();
					DataTest.Add(new GeoSoilDataModel(null));
					SelectedIndex = 0;
				}

				MessageBox.Show(message, GeoSoilDatabase.Resource.Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
		}
		
		protected virtual void AddSoil(object test)
		{
			_currentIndex = SelectedIndex;

			IsDrawingDisabled = true;

			// A selection one past the end first gets a new row cloned from the last one.
			if (_currentIndex == DataTest.Count)
				DataTest.Add(new GeoSoilDataModel(DataTest.Last()));

			ExitPopup(null);

			DataTest[_currentIndex].G_CalcMet = IsCurrentMethodB ? "B" : "A";
			// The soil name comes from the popup's current index into DataTable.
			DataTest[_currentIndex].SetPropertyValue("G_Soil_Name", DataTable[PopupSelectedIndex].G_Name);
		}
		/// <summary>
		/// Relinks the row below to the deleted row's predecessor before removing it, so the
		/// previous-model chain stays unbroken.
		/// </summary>
		protected virtual void DeleteRow()
		{
			IsDrawingDisabled = true;

			int id = SelectedIndex;

			if (id < DataTest.Count - 1)
				DataTest[id + 1].SetNewPreviousModel(DataTest[id].GetPreviousModel());

			DataTest[id].Dispose();
			DataTest.RemoveAt(id);

			if (id < DataTest.Count - 1)
				DataTest[id].H = DataTest[id].H;

			SortAllIds();

			// Selection moves to the row above, or stays at 0 when the first row was deleted.
			if (id > 0)
				SelectedIndex = id - 1;
			else
				SelectedIndex = id;

			// The row above the placeholder becomes the last layer and gets its height recomputed.
			if (DataTest.Last().GetPreviousModel() != null)
			{
				DataTest.Last().GetPreviousModel().IsLastLayer = true;

				if (DataTest.Count > 2)
					DataTest.Last().GetPreviousModel().H = -GeoSoilDataModel.ProfileScale < DataTest.Last().GetPreviousModel().GetPreviousModel().Z
						? GeoSoilDataModel.ProfileScale + DataTest.Last().GetPreviousModel().GetPreviousModel().Z
						: 1.0;
				else if (DataTest.Count > 1)
					DataTest[0].H = GeoSoilDataModel.ProfileScale;
			}

			// These guards depend on Count and SelectedIndex, both of which just changed.
			RowDownCommand.RaiseCanExecuteChanged();
			RowUpCommand.RaiseCanExecuteChanged();
			DeleteRowCommand.RaiseCanExecuteChanged();
		}

		protected virtual void RowUp()
		{
			IsDrawingDisabled = true;

			int id = SelectedIndex;

			bool flag = false;

			// When the bottom layer moves up, it takes the height of the row above it and hands
			// the last-layer flag to that row.
			if (DataTest[id].IsLastLayer)
			{
				flag = true;
				DataTest[id].IsLastLayer = false;
				DataTest[id].H = DataTest[id].GetPreviousModel().H;
				DataTest[id].GetPreviousModel().IsLastLayer = true;
			}

			SwapRows(id - 1, id);

			var model = DataTest[id];

			// The flag brackets the remove-and-insert pair that performs the move in the shared
			// collection.
			DataModel.ObColl_Move_SLWorkaround = true;

			DataTest.RemoveAt(id);
			DataTest.Insert(id - 1, model);

			DataModel.ObColl_Move_SLWorkaround = false;

			SelectedIndex = id - 1;

			IsDrawingDisabled = false;

			// After a bottom-layer swap, the new bottom layer's height is recomputed from the row
			// above it.
			if (flag)
				DataTest.Last().GetPreviousModel().H = -GeoSoilDataModel.ProfileScale < DataTest.Last().GetPreviousModel().GetPreviousModel().Z
					? GeoSoilDataModel.ProfileScale + DataTest.Last().GetPreviousModel().GetPreviousModel().Z
					: 1.0;

			DataTest[id - 1].H = DataTest[id - 1].H;
		}
		protected virtual void RowDown()
		{
			IsDrawingDisabled = true;

			int id = SelectedIndex;
			bool flag = false;

			// When the row below is the bottom layer, it takes the height of the row above it (or
			// 1.0 when there is none) and hands the last-layer flag back.
			if (DataTest[id + 1].IsLastLayer)
			{
				flag = true;
				DataTest[id + 1].IsLastLayer = false;

				if (DataTest[id + 1].GetPreviousModel() != null)
					DataTest[id + 1].H = DataTest[id + 1].GetPreviousModel().H;
				else
					DataTest[id + 1].H = 1.0;

				DataTest[id + 1].GetPreviousModel().IsLastLayer = true;
			}

			SwapRows(id, id + 1);

			var model = DataTest[id];

			DataModel.ObColl_Move_SLWorkaround = true;

			DataTest.RemoveAt(id);
			DataTest.Insert(id + 1, model);

			DataModel.ObColl_Move_SLWorkaround = false;

			SelectedIndex = id + 1;

			IsDrawingDisabled = false;

			if (flag)
				DataTest.Last().GetPreviousModel().H = -GeoSoilDataModel.ProfileScale < DataTest.Last().GetPreviousModel().GetPreviousModel().Z
					? GeoSoilDataModel.ProfileScale + DataTest.Last().GetPreviousModel().GetPreviousModel().Z
					: 1.0;

			DataTest[id].H = DataTest[id].H;
		}
		protected virtual void ShowColorPicker(object test)
		{
			if (colorPicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Packs the color as 0xRRGGBB; for example, R 255, G 128, B 0 gives 0xFF8000,
				// which is 16744448.
				var newColor = (Int64)(colorPicker.Color.R << 16 | colorPicker.Color.G << 8) | colorPicker.Color.B;
				DataTest[SelectedIndex].G_Color_Long = newColor;
			}
		}
		#endregion

		#region IControlUpdate Members

		/// <summary>
		/// Refreshes the view after the data service changes from outside. It resets the selection,
		/// re-reads the method from the first row without running ChangeMethod, and rebuilds the
		/// name list.
		/// </summary>
		public void ControlUpdate()
		{
			isLayoutUpdating = true;

			IsDrawingDisabled = true;

			SelectedIndex = 0;

			OnPropertyChanged("WaterLevel");
			OnPropertyChanged("IloscOsiadajacychChecked");

			_currentMethodB = DataModel.GetCollection()[0].G_CalcMet == "B";

			if (_currentMethodB)
				NameProvider.Source = DataTable.Where(e => e.G_CalcMet != "A").Select(e => e.G_Name).OrderBy(e => e);
			else
				NameProvider.Source = DataTable.Select(e => e.G_Name).OrderBy(e => e);

			OnPropertyChanged("IsCurrentMethodB");

			// The row above the placeholder is flagged again as the last layer.
			if (DataTest.Count > 1)
				DataTest.Last().GetPreviousModel().IsLastLayer = true;

			isLayoutUpdating = false;

			IsDrawingDisabled = false;
		} 
		#endregion

		#endregion
	}
}
