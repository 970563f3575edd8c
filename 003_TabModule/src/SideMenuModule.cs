/*
 * Module that fills the side menu region: Initialize maps the tab view and view model interfaces
 * to concrete types in the Unity container, then registers the region's view.
 */
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using TabModule.View;
using TabModule.View.SideMenu;
using TabModule.ViewModel;

namespace TabModule
{
    public class MainModule : IModule
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;

        public MainModule(IRegionManager regionManager, IUnityContainer container)
        {
            _regionManager = regionManager;
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterType<ITabView, SideMenuView>();
            _container.RegisterType<ITabViewModel, TabViewModel>();
            // Resolving inside the lambda defers creation until the region asks for content, and
            // it relies on the two registrations above.
            _regionManager.RegisterViewWithRegion(RegionNames.SideMenuRegion, () => _container.Resolve<ITabViewModel>().CurrentView);
        }
    }
}
