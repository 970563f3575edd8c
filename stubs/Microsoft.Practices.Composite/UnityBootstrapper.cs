// Stand-in for Prism 2's Unity bootstrapper: it builds the container, lets the program register
// its types, takes the module catalog, creates the shell, then creates each catalogued module
// through the container and initializes it, in catalog order.
using System;
using System.Windows;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Composite.UnityExtensions
{
    public abstract class UnityBootstrapper
    {
        public IUnityContainer Container { get; private set; }

        public void Run()
        {
            Container = new UnityContainer();
            ConfigureContainer();
            IModuleCatalog catalog = GetModuleCatalog();
            CreateShell();
            foreach (Type moduleType in catalog.Modules)
            {
                ((IModule)Container.Resolve(moduleType)).Initialize();
            }
        }

        protected virtual void ConfigureContainer()
        {
            Container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
        }

        protected virtual IModuleCatalog GetModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected abstract DependencyObject CreateShell();
    }
}
