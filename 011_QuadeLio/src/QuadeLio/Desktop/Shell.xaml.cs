namespace QuadeLio.Desktop
{
    using Resource;
    using System;
    using System.Windows;

    using System.Windows.Media;
    using Microsoft.Practices.Composite.Presentation.Regions;

    /// <summary>
    /// Interaction logic for Shell.xaml
    /// This class provides equivalent functionality to the Shell class.
    /// The Shell contains the layout regions and provides methods for getting references to those regions. 
    /// </summary>
    public partial class Shell : Window, IShellView
    {
        public static readonly RoutedEvent ResizeRoutedEvent;

        #region initialization

        /// <summary>
        /// Registering this window as the application's main window here means it must be
        /// constructed once, before other windows rely on MainWindow.
        /// </summary>
        public Shell()
        {
            this.InitializeComponent();
            //Is called only once
            Application.Current.MainWindow = this;
            //// Configure region manager
            //// Define region into Shell content
            string tabRegionName = RegionNames.Tab;
            // The tab region name depends on the run mode, so views registered under
            // RegionNames.Tab only appear when the application is not compiled.
            if (GeoCommonUtils.ProjectProperties.GetThis.ContextApplication == GeoCommonUtils.Enum.ContextApplicationEnum.CompiledApplication)
            {
                tabRegionName = RegionNames.CompiledTab;
            }
            // The name must be set before the region manager scans the window; a region named
            // later is not picked up.
            RegionManager.SetRegionName(TabRegion, tabRegionName);
            // The menu module registers its view under this hidden name; the shell names its menu
            // region through the same call.
            RegionManager.SetRegionName(MenuRegion, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(290));

            // A failure to load the icon or title string is swallowed, so the window still opens
            // without them.
            try
            {
                //Add window icon
                this.Icon = CommonImagesSources.ApplicationIcon;
                this.Title = CommonStrings.ApplicationName;
            }
            catch
            {
            }
        }


        /// <summary>
        /// ApplicationSettings.
        /// </summary>
        public BIMCommonUtils.Converters.Units.RobotUnitSettings ApplicationSettings
        { get { return this.FindResource("ApplicationSettings") as BIMCommonUtils.Converters.Units.RobotUnitSettings; } set { this.FindResource("ApplicationSettings"); } }

        /// <summary>
        /// Reads the XML stored in the given application setting.
        /// </summary>
        /// <param name="nodeName">name of the setting</param>
        private System.Xml.Linq.XElement GetXmlFromNode(string nodeName)
        {
            System.Xml.Linq.XElement xm = null;

            try
            {
                string nodeValue = Properties.Settings.Default[nodeName].ToString();
                // An empty setting yields null rather than a parse error.
                if (nodeValue != string.Empty)
                {
                    xm = System.Xml.Linq.XElement.Parse(nodeValue);
                }
            }
            catch (System.Configuration.SettingsPropertyNotFoundException e)
            {
                _ = e.Message;
            }
            catch (System.Windows.Markup.XamlParseException e)
            {
                _ = e.Message;
            }
            // Null is returned when the setting is missing, empty, or one of the caught exceptions
            // is thrown; callers must check for it.
            return xm;
        }

        #endregion initialization

        #region handlers

        private void QuadeLioWindow_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        #endregion handlers

        #region IShellView Members

        /// <summary>
        /// Displays the view.
        /// </summary>
        public void ShowView()
        {
            this.Show();
        }
        #endregion
    }



}
