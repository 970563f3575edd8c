using System.Windows;
using System.Windows.Input;
using QuadeLio.Desktop;
using GeoSoilProfile;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.UnityExtensions;
using Microsoft.Practices.Unity;
using PilesModule;
using ReportModule;
using ResultsModule;
using GeoCommonUtils;
using GeoCommonUtils.Enum;

namespace QuadeLio
{
    /// <summary>
    /// Prism bootstrapper: registers services, builds the shell and supplies the module catalog
    /// that decides which modules load.
    /// </summary>
    public class Bootstrapper : UnityBootstrapper
    {
        protected override DependencyObject CreateShell()
        {
            ShellPresenter presenter;
            // The wait cursor is set here and stays until other code clears it, so startup shows
            // busy while modules load.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            //Ustawiam cetek widoku na zasadzeniu wzorca MVP
            presenter = this.Container.Resolve<ShellPresenter>();

            //Rejestruje dany wzorzec w UnitContainer
            this.Container.RegisterInstance(presenter);

            // Prism 2 shows the shell here, before the modules fill its regions.
            presenter.View.ShowView();

            //Zwraca instancję widoku
            return presenter.View as DependencyObject;
        }
        protected override IModuleCatalog GetModuleCatalog()
        {
            ModuleCatalog moduleCatalog = new ModuleCatalog();

            // Modules load in the order added unless dependencies say otherwise; piles come first.
            moduleCatalog.AddModule(typeof(PilesModuleLoader));
            moduleCatalog.AddModule(typeof(SoilsModule.Program))
                         .AddModule(typeof(MenuModule.MenuLoader))
                         .AddModule(typeof(TabModule.MainModule))
                         .AddModule(typeof(GeoSoilProfileModule));

            // The results and the report module both load: the side menu offers both screens, and
            // the report draws its charts from the results view.
            moduleCatalog.AddModule(typeof(ResultsModuleLoader));
            //Moduł raportu
            moduleCatalog.AddModule(typeof(ReportModuleLoader));
            return moduleCatalog;
        }

        protected override void ConfigureContainer()
        {
            Container.RegisterType<IShellView, Shell>();

            // Container-controlled lifetime makes each service a single shared instance for every
            // module.
            Container.RegisterType<IResultsService, ResultsService>(new ContainerControlledLifetimeManager());

            Container.RegisterType<IReportService, ReportService>(new ContainerControlledLifetimeManager());

            Container.RegisterType<IGeoDataService, GeoDataService>(new ContainerControlledLifetimeManager());

            Container.RegisterType<IResultsService, ResultsService>(new ContainerControlledLifetimeManager());
            
            Container.RegisterType<IUnitService, UnitService>(new ContainerControlledLifetimeManager());

            // Base registrations run after these, so the types registered above are already in
            // place.
            base.ConfigureContainer();
        }
    }
}
