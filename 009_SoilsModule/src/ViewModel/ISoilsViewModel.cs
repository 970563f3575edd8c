/*
 * Lets a view model hold its view, the counterpart of ISoilsView.
 */
using SoilsModule.View;
namespace SoilsModule.ViewModel
{
	public interface ISoilsViewModel
	{
		ISoilsView CurrentView
		{
			get;
			set;
		}
	}
}
