namespace ResultsModule
{
    using System;
    using Microsoft.Practices.Composite.Modularity;
    using Microsoft.Practices.Composite.Regions;
    using Microsoft.Practices.Unity;
    using ResultsModule.View;
    using ResultsModule.ViewModel;

    /// <summary>
    /// ResultsModule represents a module exposing and implementing functionality of
    /// the tab displaying GeoRobot results.
    /// </summary>
    public class ResultsModuleLoader : IModule
    {
        #region Fields

        /// <summary>
        /// Kept for the module's lifetime because the region's view factory resolves through it
        /// after Initialize returns. RegisterType without a lifetime manager is transient in Unity,
        /// so each resolve builds a new view model.
        /// </summary>
        private readonly IUnityContainer container;
        /// <summary>
        /// Used once in Initialize to attach the results tab's view to its shell region.
        /// </summary>
        private readonly IRegionManager regionManager;

        #endregion

        #region Constructor

        /// <summary>
        /// Adapts the dependencies of the current class, over an IModule interface.
        /// </summary>
        /// <param name="regionManager">Region manager object.</param>
        /// <param name="container">Object containing the resolved dependencies.</param>
        public ResultsModuleLoader(IRegionManager regionManager, IUnityContainer container)
        {
            // No null check here, so a null container fails only when Initialize first uses it.
            this.container = container;
            // Likewise unchecked; a null region manager fails at view registration.
            this.regionManager = regionManager;
        }

        #endregion

        #region IModule Members

        /// <summary>
        /// Registers the objects in the container and defines the mapping between the interface and the implementation which is the result of registering
        /// the views in the regions as well.
        /// </summary>
        public void Initialize()
        {
            // Define the mapping between the IResultView and ResultView implementation classes
            container.RegisterType<IResultsView, ResultsView>();

            // Define the mapping between the IResultViewModel and ResultViewModel implementation classes
            container.RegisterType<IResultsViewModel, ResultsViewModel>();

            // Register the view in a Region that will hold it in the Shell
            regionManager.RegisterViewWithRegion(RegionNames.ResultTabRegion, () => container.Resolve<IResultsViewModel>().CurrentView);
        }

        #endregion
    }
}
