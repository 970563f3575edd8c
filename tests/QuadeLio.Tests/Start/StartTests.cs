/*
 * Checks that the program's bootstrapper lists a module for each side-menu screen and that a Unity
 * container can build each listed module. A nested subclass exposes the protected catalog and
 * returns no shell, so no window is created. The test then registers one shared region manager
 * before resolving each module type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Unity;
using Xunit;

namespace QuadeLio.Tests.Start
{
    public class StartTests
    {
        /// <summary>The program's bootstrapper, without its shell (a window cannot load under Mono).</summary>
        private sealed class StartWithoutShell : global::QuadeLio.Bootstrapper
        {
            public IModuleCatalog Catalog()
            {
                // GetModuleCatalog is protected, so this wrapper is how the test reads the
                // bootstrapper's catalog.
                return GetModuleCatalog();
            }

            protected override DependencyObject CreateShell()
            {
                // Returning null skips creating the shell window.
                return null;
            }
        }

        [Fact]
        public void TheCatalogHasAModuleForEachScreenOfTheSideMenuAndTheContainerCreatesEach()
        {
            List<Type> modules = new StartWithoutShell().Catalog().Modules.ToList();

            Assert.Contains(typeof(global::SoilsModule.Program), modules);
            Assert.Contains(typeof(global::PilesModule.PilesModuleLoader), modules);
            Assert.Contains(typeof(global::ResultsModule.ResultsModuleLoader), modules);
            Assert.Contains(typeof(global::ReportModule.ReportModuleLoader), modules);
            Assert.Contains(typeof(global::MenuModule.MenuLoader), modules);
            Assert.Contains(typeof(global::TabModule.MainModule), modules);

            var container = new UnityContainer();
            // A container-controlled lifetime makes this a singleton, so any module whose
            // constructor asks for an IRegionManager gets the same instance.
            container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            foreach (Type module in modules)
            {
                // Resolve builds each module with its constructor dependencies, and the assertion
                // checks that the result implements IModule.
                Assert.IsAssignableFrom<IModule>(container.Resolve(module));
            }
        }
    }
}
