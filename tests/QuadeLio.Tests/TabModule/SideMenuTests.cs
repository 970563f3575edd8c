using System.ComponentModel;
using QuadeLio.Tests.MenuModule;
using ResultsModule;
using TabModule.View;
using TabModule.ViewModel;
using Xunit;

namespace QuadeLio.Tests.TabModule
{
    /// <summary>
    /// The side menu's gate on Results and Report: their click handlers (BaseConnection) open the
    /// panel only when the side menu's view model says results exist, else warn and go to Piles. The
    /// handlers and the view name WPF types and cannot run under Mono: the test runs the view model
    /// the module resolves, paired with a plain view.
    /// </summary>
    [Collection("Robot session")]
    public class SideMenuTests
    {
        private class PlainView : ITabView
        {
            public ITabViewModel CurrentViewModel { get; set; }
            public int TabControlIndex { get; set; }
            public ICollectionView TabControlItems { get; set; }
            public void RefreshItems() { }
        }

        [Fact]
        public void ResultsAndReportAreRefusedWithoutResultsAndAllowedWithThem()
        {
            ResultsService results = Project.ClayOverSand(out PileDataModel pile);
            var view = new PlainView();
            var menu = new TabViewModel(view, results);

            Assert.Same(menu, view.CurrentViewModel);
            Assert.False(menu.ResultsEnabled);

            results.CalculateResults();

            Assert.True(menu.ResultsEnabled);
        }
    }
}
