/*
 * Menu user control whose view model is held as its DataContext. The constructor loads the markup,
 * then passes the stored printout and working languages to the language-check methods.
 */
using System.Windows.Controls;
using MenuModule.ViewModel;
using GeoCommonUtils;

namespace MenuModule.View
{
	public partial class MenuView : UserControl, IMenuView
	{
		//Properties

		public IMenuViewModel CurrentViewModel
		{
            // Returns null when the DataContext is not an IMenuViewModel.
            get { return this.DataContext as IMenuViewModel; }
            set { this.DataContext = value; }
		}

		//Constructors

		public MenuView()
		{
			this.InitializeComponent();
			this.PrepareMenu();
			this.CheckNoteLanguage(ProjectProperties.GetThis.PrintoutLanguage);
			this.CheckWorkingLanguage(ProjectProperties.GetThis.WorkingLanguage);
		}

		private void PrepareMenu()
		{
		}

		//Public methods

		public void CheckNoteLanguage(string languageName)
		{
		}

		public void CheckWorkingLanguage(string languageName)
		{
		}
	}
}
