/*
 * Composite-application module that the module loader initializes to contribute the menu.
 * Initialize registers the menu view and view-model interfaces in the shared Unity container, then
 * attaches the menu to a named region.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using MenuModule.View;
using MenuModule.ViewModel;

namespace MenuModule
{
    public class MenuLoader : IModule
    {
        private readonly IRegionManager regionManager;
        private readonly IUnityContainer container;

        /// <summary>
        /// MenuModule
        /// </summary>
        /// <param name="regionManager"></param>
        /// <param name="container"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MenuLoader(IRegionManager regionManager, IUnityContainer container)
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            this.regionManager = regionManager;
            this.container = container;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            // For Views  
            container.RegisterType<IMenuView, MenuView>();

            // For ViewModels  
            container.RegisterType<IMenuViewModel, MenuViewModel>();

            // The region gets a factory rather than a built view: when the region is created the
            // delegate resolves a new view model (RegisterType without a lifetime is transient)
            // and shows its CurrentView. The registrations above must therefore come first.
            this.regionManager.RegisterViewWithRegion(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(290), () => container.Resolve<IMenuViewModel>().CurrentView);
        }
    }
}
