/*
 * Loads the report module into a Composite Application shell, with the Unity container and region
 * manager injected. Initialize registers the report view and view model types, then attaches a
 * view factory to a named region. The factory, ResolveCurrentView, resolves IReportViewModel and
 * returns its CurrentView, so the type registrations must come before the region asks for content.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using ReportModule.View;
using ReportModule.ViewModel;

namespace ReportModule
{
    public partial class ReportModuleLoader : IModule
    {
        private readonly IUnityContainer
            container;

        private readonly IRegionManager
            regionManager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportModuleLoader(IRegionManager regionManager,
            IUnityContainer container)
        {
            VariableHelper();
            VariableHelper(this);
            this.regionManager = regionManager;
            this.container = container;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            this.container.RegisterType<IReportView, ReportView>();
            this.container.RegisterType<IReportViewModel, ReportViewModel>();
            RegionManagerExtensions.RegisterViewWithRegion(this.regionManager, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1940), this.ResolveCurrentView);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object ResolveCurrentView()
        {
            // Each call goes back to the container; with the registration above, which sets no
            // lifetime manager, Unity builds a new ReportViewModel every time.
            return this.container.Resolve<IReportViewModel>().CurrentView;
        }

        partial void VariableHelper(object instance);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void VariableHelper()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        }
    }
}
