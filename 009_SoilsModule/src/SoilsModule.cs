/*
 * Registers the soils view and view model types with the Unity container, then gives the
 * SoilRegion a factory that resolves a view model and shows its CurrentView. The region manager
 * and container arrive through the constructor, and Initialize must run before the region asks for
 * content so that the resolve succeeds.
 */
#region

using System.Runtime.CompilerServices;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using SoilsModule.View;
using SoilsModule.ViewModel;

#endregion

namespace SoilsModule
{
    public class Program : IModule
    {
        private readonly IRegionManager regionManager;
        private readonly IUnityContainer container;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Program(IRegionManager regionManager, IUnityContainer container)
        {
            this.regionManager = regionManager;
            this.container = container;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            this.container.RegisterType<ISoilsView, SoilsView>();
            this.container.RegisterType<ISoilsViewModel, SoilsViewModel>();

            // The lambda is deferred until the region requests content, and each call resolves a
            // new view model because RegisterType uses a transient lifetime by default.
            this.regionManager.RegisterViewWithRegion("SoilRegion", () => this.container.Resolve<ISoilsViewModel>().CurrentView);
        }
    }
}
