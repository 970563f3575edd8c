/*
 * Starts the desktop application and configures it from a connected Robot session. The constructor
 * wires exception logging, SQLite assembly resolution and provider registration, and DataGrid
 * column DataContext propagation. OnStartup asks Robot for parameters, languages and units; it
 * shuts down when another instance is busy, nothing is selected for calculation, or the connection
 * fails. Otherwise it sets thread cultures, shows the splash screen, swaps resource managers and
 * runs the bootstrapper. A one-second timer later builds the online help menu and checks the
 * licence. Class handlers on every TextBox select text on focus and push bindings on Enter or Tab.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace QuadeLio.Desktop
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Doubles as a "stop startup" flag: the constructor sets it true and OnStartup clears it
        /// only when Robot has a pile to recalculate, so a true value makes OnStartup return before
        /// the UI is built.
        /// </summary>
        private bool isRobotRunning = false;
        /// <summary>
        /// Shared by both delayed-initialization starters so only one timer is ever created,
        /// whichever of them runs first.
        /// </summary>
        private bool isDelayedInitializationStarted;
        /// <summary>
        /// Get Robot Icon
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Icon GetIcon()
        {
            // Reads the icon from the application's resources through a relative pack URI; each
            // call builds a new Icon from a new stream.
            var officeContentStreamInfo = GetResourceStream(new Uri("RobotIcon.ico", UriKind.Relative));
            return new System.Drawing.Icon(officeContentStreamInfo.Stream);
        }
        /// <summary>
        /// Get Parent Window
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.IWin32Window GetParentWindow()
        {
            // A null owner means the updates dialog opens with no parent window.
            return null;
        }
        /// <summary>
        /// Show Window for Update
        /// </summary>
        public void UpdatesExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Passes the settings singleton and the robot icon to the shared updates dialog.
            CommunicationComponents.UpdatesHelper.ShowUpdatesControl(
                this.GetParentWindow(), CommonComponentsGeo.Configuration.Settings.Instance(), this.GetIcon());
        }
        /// <summary>
        /// Application launch
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            var projectProperties = GeoCommonUtils.ProjectProperties.GetThis;
            // Specify the context application
            projectProperties.ContextApplication = GeoCommonUtils.Enum.ContextApplicationEnum.REXPile;
            // The context is assigned on the line before, so this branch and the next condition
            // both depend only on that assignment.
            if (projectProperties.ContextApplication != GeoCommonUtils.Enum.ContextApplicationEnum.REXPile)
            {
                isRobotRunning = false;
            }

            string lang = string.Empty;
            if (projectProperties.ContextApplication == GeoCommonUtils.Enum.ContextApplicationEnum.REXPile)
            {
                try
                {
                    // Check if is already application open
                    Process[] starts = Process.GetProcessesByName(BIMCommonUtils.Constants.RobotStructuralAnalysis);
                    // At least one analysis process is assumed. For example, 0
                    // "RobotStructuralAnalysis" processes and 2 "RobotProgram" processes give 2 >
                    // 1, so the application reports that a run is in progress and stops.
                    int count = starts.Count();
                    if (count == 0)
                    {
                        count = 1;
                    }
                    Process[] programs = Process.GetProcessesByName("RobotProgram");
                    if (programs.Count() > count)
                    {
                        MessageBox.Show(GeoRobot.Resource.RobotGeoStrings.ApplicationInProgress, GeoRobot.Resource.RobotGeoStrings.PopupInformation, MessageBoxButton.OK, MessageBoxImage.Information);
                        isRobotRunning = true;
                    }
                    else
                    {
                        isRobotRunning = false;
                    }
                    if (!isRobotRunning)
                    {
                        // Loads the pile data from Robot, passing the N1/N2 calculation as the
                        // callback that the piles will use.
                        RobotGeo.AppRobot.RobotGetParameters(ResultsModule.PileDataModel.CalculateN1N2);

                        // Stays true only if no pile is selected for calculation; the first
                        // selected pile clears it and ends the scan.
                        isRobotRunning = true;
                        foreach (GeoRobot.RobotGeoPile pile in GeoRobot.RobotGeoData.GetThis.Piles)
                        {
                            if (pile.IsSelectedForCalculation)
                            {
                                // One single recalculate at least will perform.
                                isRobotRunning = false;
                                break;
                            }
                        }
                    }
                    if (isRobotRunning)
                    {
                        // Shutdown is asynchronous, so execution continues to the isRobotRunning
                        // check below, which returns before any UI is created.
                        Current.Shutdown();
                    }
                    else
                    {
                        // The manager is disposed after the languages and units are read, so every
                        // Robot query has to happen inside this block.
                        using (GeoRobot.RobotGeoManager geoManager = GeoRobot.RobotGeoManager.GetThis)
                        {
                            projectProperties.RegionalSettings = geoManager.GetLanguageAsCultureName(GeoRobot.RobotGeoManager.LanguageEnum.Regional);
                            projectProperties.WorkingLanguage = geoManager.GetLanguageAsCultureName(GeoRobot.RobotGeoManager.LanguageEnum.Working);
                            projectProperties.PrintoutLanguage = geoManager.GetLanguageAsCultureName(GeoRobot.RobotGeoManager.LanguageEnum.Printout);
                            // The regional culture name becomes the culture for the soil database
                            // and the thread, which are set later.
                            lang = projectProperties.RegionalSettings;
                            GeoRobot.RobotGeoUnit units = geoManager.GetUnits();
                            projectProperties.IsMetricAsDefault = units.IsMetricAsDefault;
                            string defaultUnit = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplayNameUnit(new BIMCommonUtils.Converters.Units.RobotUnitSettings().RobotStructureDimension);
                            // A structure dimension in "mm" or "m" is metric.
                            projectProperties.IsMetricStructureDimension = defaultUnit == "mm" || defaultUnit == "m";
                        }
                    }
                }
                catch
                {
                    // Any failure while talking to Robot falls back to a metric structure
                    // dimension, reports the connection error, and ends startup.
                    projectProperties.IsMetricStructureDimension = true;
                    MessageBox.Show(QuadeLio.Desktop.Resource.CommonStrings.RobotConnectionError, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                    Current.Shutdown();
                    return;
                }
            }
            if (isRobotRunning)
            {
                // Resets the wait cursor set in the constructor, because the normal end of
                // OnStartup is skipped.
                Mouse.OverrideCursor = Cursors.Arrow;
                return;
            }

            base.OnStartup(e);
            // The soil database language is derived from the same regional culture name that is
            // applied to the thread below.
            GeoSoilDatabase.GeoSettings.GetThis.DatabaseLanguage = GeoSoilDatabase.GeoSettings.GetEnumDBName(System.Globalization.CultureInfo.GetCultureInfo(lang));
            // Change culture of the current thread
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(lang);
            // UI culture mirrors the regional culture, so resources load in that language and not
            // in the working language.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            System.Windows.SplashScreen splash = new System.Windows.SplashScreen("Resources/Splash.png");
            // Closes itself automatically once the application has loaded, and stays topmost until
            // then.
            splash.Show(true, true);

            // Switched to Standalone only after all Robot queries are done; the Robot-specific
            // branch above has already read it.
            projectProperties.ContextApplication = GeoCommonUtils.Enum.ContextApplicationEnum.Standalone;

            // Change language of resource manager
            BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(typeof(ResultsModule.Resource.ResultsModuleStrings).Assembly);
            // The resource managers are replaced before the bootstrapper builds the UI, so the
            // views it creates pick up strings in the new culture.
            BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(typeof(QuadeLio.Desktop.Resource.CommonStrings).Assembly);
            BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(typeof(TabModule.Resource.CommonStrings).Assembly);
            BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(typeof(PilesModule.Resource.PileStrings).Assembly);
            BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(typeof(GeoSoilDatabase.Resource.Strings).Assembly);
            BIMCommonUtils.Resources.CultureInfoResourceManager.ReplaceAllResourceManagers(typeof(ReportModule.Resources.UI).Assembly);

            // application initialize component
            var bootStrapper = new Bootstrapper();
            // Builds and shows the main window; the delayed help-menu step searches that window's
            // visual tree.
            bootStrapper.Run();

            // Deferred with a timer so the help menu and licence check run after the main window
            // exists, not during startup.
            this.StartDelayedInitialization();

            // Membership to selective restore focus 
            EventManager.RegisterClassHandler(typeof(TextBox), TextBox.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(SelectivelyIgnoreMouseButton));

            // Keyboard focus and double-click both select the whole content of any TextBox in the
            // application.
            EventManager.RegisterClassHandler(typeof(TextBox), TextBox.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText));
            EventManager.RegisterClassHandler(typeof(TextBox), TextBox.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText));

            // Class handlers apply to every TextBox in the application, so these behaviours need
            // no per-control setup.
            EventManager.RegisterClassHandler(typeof(TextBox), TextBox.PreviewKeyDownEvent, new KeyEventHandler(EnterPressed));

            // Restores the normal cursor after the wait cursor set in the constructor.
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        /// <summary>
        /// Start the delayed initialization once
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStartDelayedInitialization(object sender, RoutedEventArgs e)
        {
            // Performs the same one-shot timer start as StartDelayedInitialization, guarded by the
            // same flag.
            if (!isDelayedInitializationStarted)
            {
                isDelayedInitializationStarted = true;
                var timer = new DispatcherTimer();
                // Waits one second on the dispatcher before the help menu and licence steps run.
                timer.Interval = TimeSpan.FromMilliseconds(1000d);
                timer.Tick += new EventHandler(OnDelayedInitializationTick);
                timer.Start();
            }
        }
        /// <summary>
        /// Start the delayed initialization once
        /// </summary>
        private void StartDelayedInitialization()
        {
            if (isDelayedInitializationStarted)
            {
                return;
            }
            // Set before the timer starts, so a second call returns at the guard above.
            isDelayedInitializationStarted = true;
            var timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(1000d);
            timer.Tick += new EventHandler(OnDelayedInitializationTick);
            timer.Start();
        }
        /// <summary>
        /// Initialize online help and check the licence after startup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnDelayedInitializationTick(object sender, EventArgs e)
        {
            // The tick runs on the UI thread because DispatcherTimer raises Tick through the
            // dispatcher.
            var timer = sender as DispatcherTimer;
            if (timer == null)
            {
                return;
            }
            // Stopping and unhooking make the tick one-shot, so the help menu and licence check
            // run only once.
            timer.Stop();
            timer.Tick -= new EventHandler(OnDelayedInitializationTick);
            ((App)Current).HelpOnlineConnext();
            ((App)Current).CheckLicense();
        }
        /// <summary>
        /// Application exit
        /// </summary>
        /// <param name="e"></param>
        protected override void OnExit(ExitEventArgs e)
        {
            // Adds nothing beyond the base exit processing.
            base.OnExit(e);
        }
        /// <summary>
        /// Shut down the application when the licence is not valid
        /// </summary>
        private void CheckLicense()
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            if (!QuadeLio.Licensing.LicenseChecker.CheckOut(Assembly.GetEntryAssembly().GetName().Version.ToString().Substring(0, 4), "PRODUCT_CODE", false, culture.TwoLetterISOLanguageName))
            {
                // A failed checkout ends the application after the main window has already been
                // shown.
                Current.Shutdown();
            }
        }
        /// <summary>
        /// Online Help Connexion
        /// </summary>
        private void HelpOnlineConnext()
        {
            // Help online menu
            System.Windows.Controls.Menu menu = FindVisualChildren<System.Windows.Controls.Menu>(MainWindow).FirstOrDefault();
            // Uses the first Menu found depth-first in the main window; if none exists, null is
            // passed.
            BIMCommonUtils.HelpOnlineHelper.InitializeHelpOnlineMenu(menu, Assembly.GetEntryAssembly().GetName().Version.ToString().Substring(0, 4));
        }
        /// <summary>
        /// Checked function to find the visual control in the template
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="depObj"></param>
        /// <returns></returns>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            // A null root yields an empty sequence rather than throwing.
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    // Depth-first, pre-order and lazy: each match is yielded before its own
                    // descendants, so FirstOrDefault stops the walk at the first Menu found.
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }
        #region App Domain
        /// <summary>
        /// Register the global exception handlers
        /// </summary>
        static App()
        {
            // The static constructor attaches the shared logger's handlers once per AppDomain,
            // before any instance exists, and hooks the dispatcher of the thread that creates App.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ErrorLogger.CurrentDomain_UnhandledException);
            Dispatcher.CurrentDispatcher.UnhandledException += new DispatcherUnhandledExceptionEventHandler(ErrorLogger.CurrentDispatcher_UnhandledException);
        }
        /// <summary>
        /// Global module initialization
        /// </summary>
        public App()
        {
            // Startup is treated as blocked until OnStartup confirms that Robot has work, as
            // described on the field.
            isRobotRunning = true;
            this.InitializeComponent();
            Mouse.OverrideCursor = Cursors.Wait;
            // Runs alongside the static ErrorLogger handler, so an unhandled domain exception is
            // also written to the event log.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // The resolver must be attached before TryRegisterSQLiteProvider, because that method
            // loads the SQLite type by name and may need the platform-specific folder.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
            this.TryRegisterSQLiteProvider();
            // DataGrid columns are not in the visual tree and do not inherit DataContext, so the
            // property is added to them and pushed from the grid in OnDataContextChanged.
            FrameworkElement.DataContextProperty.AddOwner(typeof(DataGridColumn));
            FrameworkElement.DataContextProperty.OverrideMetadata(
                typeof(DataGrid),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(OnDataContextChanged)));
        }
        /// <summary>
        /// Catch active Domain exceptions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            EventLog.WriteEntry("GeoPile", e.ExceptionObject.ToString(), EventLogEntryType.Error);
        }
        /// <summary>
        /// Global method to catch property change
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        public static void OnDataContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grd = d as System.Windows.Controls.DataGrid;
            if (null != grd)
            {
                foreach (var col in grd.Columns)
                {
                    // Copies the grid's new DataContext to each column, so bindings on column
                    // properties resolve against the same object as the grid.
                    col.SetValue(FrameworkElement.DataContextProperty, e.NewValue);
                }
            }
        }
        /// <summary>
        /// Register SQLite database, embedded in assembly
        /// </summary>
        protected void TryRegisterSQLiteProvider()
        {
            // Type.GetType with this overload returns null instead of throwing if the assembly
            // cannot be loaded.
            Type adonetProviderType = Type.GetType("System.Data.SQLite.SQLiteFactory, System.Data.SQLite, Version=1.0.115.5, Culture=neutral, PublicKeyToken=db937bc2d44ff139");
            DataSet systemData = (DataSet)ConfigurationManager.GetSection("system.data");
            var adonetProviderTable = systemData.Tables["DbProviderFactories"];
            foreach (DataRow row in adonetProviderTable.Rows)
            {
                // Column index 2 of the DbProviderFactories table is the invariant name; only the
                // first SQLite entry found is removed.
                string adonetInvariant = (string)row[2];
                if (!adonetInvariant.StartsWith("System.Data.SQLite"))
                {
                    continue;
                }
                // Removing the configured entry first avoids two rows with the same invariant name
                // once the new row is added.
                row.Delete();
                break;
            }
            var providerRow = adonetProviderTable.NewRow();
            providerRow["Name"] = "SQLite Data Provider";
            providerRow["Description"] = ".Net Framework Data Provider for SQLite";
            providerRow["InvariantName"] = "System.Data.SQLite";
            // Points the factory at the type that was just loaded, so DbProviderFactories creates
            // SQLite objects from that assembly.
            providerRow["AssemblyQualifiedName"] = adonetProviderType.AssemblyQualifiedName;
            adonetProviderTable.Rows.Add(providerRow);
            // Commits both the deletion and the new row, so the in-memory provider table lists
            // exactly one SQLite factory.
            adonetProviderTable.AcceptChanges();
        }
        /// <summary>
        /// To resolve assembly array applied for SQLite.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected Assembly OnAssemblyResolve(object sender, ResolveEventArgs e)
        {
            if (!e.Name.StartsWith("System.Data.SQLite"))
            {
                // Any other assembly gets null, leaving its resolution to other handlers or the
                // default failure.
                return null;
            }
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // A machine-level environment variable chooses between the "x64" subfolder and the
            // other platform folder next to the executing assembly.
            if (Environment.GetEnvironmentVariable("PLATFORM_VARIABLE", EnvironmentVariableTarget.Machine) == "PLATFORM_VALUE")
            {
                assemblyPath = Path.Combine(assemblyPath, "x64");
            }
            else
            {
                assemblyPath = Path.Combine(assemblyPath, "OTHER_PLATFORM_FOLDER");
            }
            assemblyPath = Path.Combine(assemblyPath, "System.Data.SQLite.dll");
            // The handler removes itself before loading, so it answers only the first SQLite
            // resolve request and is not re-entered by the load.
            AppDomain.CurrentDomain.AssemblyResolve -= OnAssemblyResolve;
            return Assembly.LoadFile(assemblyPath);
        }
        #endregion
        #region Visual Control
        /// <summary>
        /// Bypass mouse button to prevent text selective clearing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            // Find the TextBox
            DependencyObject parent = e.OriginalSource as UIElement;
            // Walks up from the clicked element, such as the text view inside the template, to the
            // TextBox that contains it.
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);
            if (parent != null)
            {
                var textBox = (TextBox)parent;
                if (!textBox.IsKeyboardFocusWithin)
                {
                    // If the text box is not yet focused, give it the focus and
                    // stop further processing of this click event.
                    textBox.Focus();
                    // Marking the first click handled keeps it from moving the caret, so the
                    // select-all done by SelectAllText on focus survives.
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Select all text to display into input text field
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SelectAllText(object sender, RoutedEventArgs e)
        {
            // OriginalSource is used rather than sender, so only a TextBox that is itself the
            // event source is selected.
            var textBox = e.OriginalSource as System.Windows.Controls.TextBox;
            if (textBox != null)
                textBox.SelectAll();
        }
        /// <summary>
        /// Validate and define the input text format specially for treeview model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void EnterPressed(object sender, KeyEventArgs e)
        {
            // Enter and Tab commit the text at once, which matters when a binding only updates on
            // lost focus, for example in tree views where focus may not leave the box.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                var textBox = sender as System.Windows.Controls.TextBox;
                // Sender is the TextBox because the handler is registered as a class handler for
                // TextBox.
                var binding = textBox.GetBindingExpression(TextBox.TextProperty);
                if (binding != null)
                    binding.UpdateSource();
            }
        }
        #endregion 
    }
}
