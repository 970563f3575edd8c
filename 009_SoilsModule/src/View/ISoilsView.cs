/*
 * Lets a view hold the view model it shows, through CurrentViewModel.
 */
using SoilsModule.ViewModel;
namespace SoilsModule.View
{
	public interface ISoilsView
	{
		ISoilsViewModel CurrentViewModel
		{
			get;
			set;
		}
	}
}
