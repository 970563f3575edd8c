using ResultsModule;
using TabModule.View;

namespace TabModule.ViewModel
{
    /// <summary>
    /// View model of the side menu: it pairs with its view and tells whether results exist, which the
    /// Results and Report entries ask before they open.
    /// </summary>
    public class TabViewModel : ITabViewModel
    {
        private readonly IResultsService resultsService;

        public TabViewModel(ITabView view, IResultsService resultsService)
        {
            this.resultsService = resultsService;
            CurrentView = view;
            CurrentView.CurrentViewModel = this;
        }

        public ITabView CurrentView { get; set; }

        /// <summary>True once the results service holds computed soil rows.</summary>
        public bool ResultsEnabled
        {
            get { return resultsService.CalculatedResults != null && resultsService.CalculatedResults.Count > 0; }
        }
    }
}
