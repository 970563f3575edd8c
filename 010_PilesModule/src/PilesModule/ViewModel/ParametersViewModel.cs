using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GeoCommonUtils;
using GeoCommonUtils.ControlUpdate;
using GeoCommonUtils.Enum;
using PilesModule.View;
using ResultsModule;
using ResultsModule.Resource;

namespace PilesModule.ViewModel
{
	public partial class ParametersViewModel : INotifyPropertyChanged, IParametersViewModel, IControlUpdate
	{

		/// <summary>
		/// Like the other setters here, it raises PropertyChanged only when the value actually
		/// changes, so assigning the same value again sends no update to the view.
		/// </summary>
		public bool L2IsReadonly
		{
			get { return this.l2IsReadonly; }
			set
			{
				if (value != this.l2IsReadonly)
				{
					this.l2IsReadonly = value;
					OnPropertyChanged("L2IsReadonly");
				}
			}
		}

		

		
		/// <summary>
		/// This property has no setter and raises no change event; the view re-reads it only when
		/// something raises PropertyChanged for "BackgroundCollour".
		/// </summary>
		public string BackgroundCollour
		{
			get
			{
				if (GetContextApplication() == ContextApplicationEnum.Soil)
				{
					return "White";
				}
				else
				{
					return "LightGray";
				}
			}
		}

		public string L2BackgroundColour
		{
			get { return this.l2BackgroundColour; }
			set
			{
				if (value != this.l2BackgroundColour)
				{
					this.l2BackgroundColour = value;
					OnPropertyChanged("L2BackgroundColour");
				}
			}
		}

		/// <summary>
		/// Each branch sets this property and SecoundValueAreaUnitVisibility as an opposite pair,
		/// so only one unit is shown for the second value.
		/// </summary>
		public Visibility SecoundValueLengthUnitVisibility
		{
			get { return this.secoundValueLengthUnitVisibility; }
			set
			{
				if (value != this.secoundValueLengthUnitVisibility)
				{
					this.secoundValueLengthUnitVisibility = value;
					OnPropertyChanged("SecoundValueLengthUnitVisibility");
				}
			}
		}

		public Visibility SecoundValueAreaUnitVisibility
		{
			get { return this.secoundValueAreaUnitVisibility; }
			set
			{
				if (value != this.secoundValueAreaUnitVisibility)
				{
					this.secoundValueAreaUnitVisibility = value;
					OnPropertyChanged("SecoundValueAreaUnitVisibility");
				}
			}
		}

		
		/// <summary>
		/// Only the Soil context gets pile-specific captions; every other context falls through to
		/// UpdateProfileLabels, the same split that makes BackgroundCollour white only for Soil.
		/// </summary>
		private void UpdateLabels()
		{
			if (GetContextApplication() == ContextApplicationEnum.Soil)
			{
				UpdatePileLabels();
			}
			else
			{
				UpdateProfileLabels();
			}
		}

		// The Soil context's captions, set by label kinds the pile model has not, stand in
		// ParametersViewModel.PileLabels.cs, out of the build.
		partial void UpdatePileLabels();

		private bool l2IsReadonly;
		private string l2BackgroundColour;
		private Visibility secoundValueLengthUnitVisibility;
		private Visibility secoundValueAreaUnitVisibility;
		private bool l2IsEnabled;
		private string label1;
		private string label2;
		private List<string> typesOptions;
		private List<string> technologiesOptions;
		private List<string> sectionsOptions;
		private List<string> functionsOptions = new List<string>();

		public ParametersViewModel(IParametersView view, IResultsService resultsService, IUnitService unitService)
		{
			CurrentView = view;
			UpdateByApplicationContext();
			GeoCommonUtils.ControlUpdate.ControlUpdate.Add(this);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public void OnPropertyChanged(string propertyName)
		{
			if (propertyName != null && PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public IParametersView CurrentView { get; set; }

		/// <summary>
		/// After a change of the project elsewhere the choices and captions are rebuilt and every
		/// binding reads again.
		/// </summary>
		public void ControlUpdate()
		{
			UpdateByApplicationContext();
			OnPropertyChanged(string.Empty);
		}

		/// <summary>
		/// The shared pile model; the dimension, length and cap inputs are bound to it.
		/// </summary>
		public PileDataModel DataProvider => PileDataModel.GetPileModel();

		public bool L2IsEnabled { get { return l2IsEnabled; } set { l2IsEnabled = value; OnPropertyChanged("L2IsEnabled"); } }

		public string Label1 { get { return label1; } set { label1 = value; OnPropertyChanged("Label1"); } }

		public string Label2 { get { return label2; } set { label2 = value; OnPropertyChanged("Label2"); } }

		/// <summary>
		/// The names of the model's types, technologies, sections and functions, in the order of
		/// its enums; read again each time, so they follow the current language.
		/// </summary>
		public List<string> AllTypes => Names<PileDataModel.AllTypes>("Pile_P_Type_");

		public List<string> AllTechnologies => Names<PileDataModel.AllTechnologies>("Pile_P_Technology_");

		public List<string> AllSections => Names<PileDataModel.AllSections>("Pile_P_Section_");

		public List<string> AllFunctions => Names<PileDataModel.AllFunctions>("Pile_P_Function_");

		public List<string> TypesOptions { get { return typesOptions; } set { typesOptions = value; OnPropertyChanged("TypesOptions"); } }

		public List<string> TechnologiesOptions { get { return technologiesOptions; } set { technologiesOptions = value; OnPropertyChanged("TechnologiesOptions"); } }

		public List<string> SectionsOptions { get { return sectionsOptions; } set { sectionsOptions = value; OnPropertyChanged("SectionsOptions"); } }

		public List<string> FunctionsOptions { get { return functionsOptions; } set { functionsOptions = value; OnPropertyChanged("FunctionsOptions"); } }

		/// <summary>
		/// The choices are the model's: each reads the name of the model's value and writes the
		/// value and its name; a name that is not in the list changes nothing.
		/// </summary>
		public string Type
		{
			get { return NameAt(AllTypes, (int)DataProvider.CurrentType); }
			set
			{
				int index = AllTypes.IndexOf(value);
				if (index < 0)
				{
					return;
				}
				DataProvider.CurrentType = (PileDataModel.AllTypes)index;
				DataProvider.TypeName = value;
				// The type decides the technologies and sections offered, and the pipes their captions.
				UpdateOptions();
				UpdateLabels();
				OnPropertyChanged("Type");
				OnPropertyChanged("DataProvider");
			}
		}

		public string TechnologyOfRealization
		{
			get { return NameAt(AllTechnologies, (int)DataProvider.CurrentTechnologie); }
			set
			{
				int index = AllTechnologies.IndexOf(value);
				if (index < 0)
				{
					return;
				}
				DataProvider.CurrentTechnologie = (PileDataModel.AllTechnologies)index;
				DataProvider.CurrentTechnologyOfRealizationName = value;
				OnPropertyChanged("TechnologyOfRealization");
			}
		}

		public string Section
		{
			get { return NameAt(AllSections, (int)DataProvider.CurrentSection); }
			set
			{
				int index = AllSections.IndexOf(value);
				if (index < 0)
				{
					return;
				}
				DataProvider.CurrentSection = (PileDataModel.AllSections)index;
				DataProvider.CurrentSectionName = value;
				UpdateLabels();
				OnPropertyChanged("Section");
				OnPropertyChanged("DataProvider");
			}
		}

		public string Function
		{
			get { return NameAt(AllFunctions, (int)DataProvider.CurrentFunction); }
			set
			{
				int index = AllFunctions.IndexOf(value);
				if (index < 0)
				{
					return;
				}
				DataProvider.CurrentFunction = (PileDataModel.AllFunctions)index;
				DataProvider.CurrentFunctionName = value;
				OnPropertyChanged("Function");
			}
		}

		private static List<string> Names<T>(string resourcePrefix)
		{
			return Enumerable.Range(0, Enum.GetValues(typeof(T)).Length)
				.Select(i => ResultsModuleStrings.ResourceManager.GetString(resourcePrefix + i.ToString("00"), ResultsModuleStrings.Culture))
				.ToList();
		}

		private static string NameAt(List<string> names, int index)
		{
			return index >= 0 && index < names.Count ? names[index] : null;
		}

		/// <summary>
		/// The entries at the given positions of the list, in that order; positions outside the
		/// list give none.
		/// </summary>
		private static List<string> FilterByIndices(List<string> list, List<int> indices)
		{
			return indices.Where(i => i >= 0 && i < list.Count).Select(i => list[i]).ToList();
		}

		private ContextApplicationEnum GetContextApplication()
		{
			return ProjectProperties.GetThis.ContextApplication;
		}

		/// <summary>
		/// The captions of the first and second dimension are the model's names for the current
		/// type and section; a section without a second dimension (no name) disables its input.
		/// </summary>
		private void UpdateProfileLabels()
		{
			PileDataModel pileModel = PileDataModel.GetPileModel();
			this.Label1 = pileModel.FirstValueName;
			this.Label2 = pileModel.SecondValueName;
			this.L2IsEnabled = !string.IsNullOrEmpty(this.Label2);
			this.L2IsReadonly = !this.L2IsEnabled;
			this.L2BackgroundColour = this.L2IsEnabled ? "White" : "LightGray";
			this.SecoundValueLengthUnitVisibility = Visibility.Visible;
			this.SecoundValueAreaUnitVisibility = Visibility.Collapsed;
		}

		private void UpdateTypesFromContext()
		{
			TypesOptions = AllTypes;
		}

		private void UpdateForStandaloneContext()
		{
			UpdateTypes();
			UpdateOptions();
			ValidateSection();
			UpdateLabels();
		}

		/// <summary>
		/// In the BIM host the types follow the section and the technology is the host's.
		/// </summary>
		private void UpdateForBimContext()
		{
			UpdateTypes();
			UpdateTechnology();
			UpdateLabels();
		}
	}
}
