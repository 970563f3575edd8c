/*
 * Links a view to its view model, and IResultsViewModel holds the reverse link.
 */
using ResultsModule.ViewModel;

namespace ResultsModule.View
{
    public interface IResultsView
    {
        IResultsViewModel CurrentViewModel { get; set; }
    }
}
