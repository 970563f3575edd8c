/*
 * Registers the piles views and positioning view model in Unity when the module initializes, then
 * binds four named regions to factories that resolve their views from that container. The
 * parameter stage region shows the CurrentView of a resolved positioning view model rather than a
 * view resolved directly.
 */
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using PilesModule.View;
using PilesModule.ViewModel;

namespace PilesModule
{
    public class PilesModuleLoader : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        public PilesModuleLoader(IRegionManager regionManager, IUnityContainer container)
        {
            _container = container;
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            // These registrations must come before the region factories, which resolve from the
            // container; without a lifetime manager, each resolve builds a new instance.
            _container.RegisterType<IPositioningViewModel, PositioningViewModel>();
            _container.RegisterType<IPositioningView, PositioningView>();
            _container.RegisterType<IParametersView, ParametersView>();
            _container.RegisterType<ILocalizationView, LocalizationView>();
            _container.RegisterType<ISolveModelView, SolveModelView>();

            _regionManager.RegisterViewWithRegion("ParameterStageRegion", () => _container.Resolve<IPositioningViewModel>().CurrentView);
            // The three panels above the drawing create their own view models.
            _regionManager.RegisterViewWithRegion("ParametersRegion", () => _container.Resolve<IParametersView>());
            _regionManager.RegisterViewWithRegion("LocalizationRegion", () => _container.Resolve<ILocalizationView>());
            _regionManager.RegisterViewWithRegion("SolveModelRegion", () => _container.Resolve<ISolveModelView>());
        }
    }
}
