using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using PilesModule.View;
using PilesModule.ViewModel;

namespace PilesModule
{
    public class PilesModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        public PilesModule(IRegionManager regionManager, IUnityContainer container)
        {
            _container = container;
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            // Register before the region calls below, since an existing region runs the delegate
            // at once.
            _container.RegisterType<IPositioningViewModel, PositioningViewModel>();
            _container.RegisterType<IPositioningView, PositioningView>();

            // The region hosts the view model's CurrentView, and with no lifetime manager each
            // resolve builds a new view model.
            _regionManager.RegisterViewWithRegion("ParameterStageRegion", () => _container.Resolve<IPositioningViewModel>().CurrentView);
            _regionManager.RegisterViewWithRegion("ParameterStageCommandRegion", typeof(MainCommandsView));
            _regionManager.RegisterViewWithRegion("ListOfLoadsRegion", typeof(LoadsView));
            _regionManager.RegisterViewWithRegion("PileResultsRegion", typeof(PileResultsView));
        }
    }
}
