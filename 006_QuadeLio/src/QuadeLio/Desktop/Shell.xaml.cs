/*
 * Sets up the main application window, choosing its region name and branding from the configured
 * application context. The constructor loads the XAML and registers the tab control with the
 * composite region manager under a context-dependent name. It then sets the icon and title, and in
 * the reinforced-soil offline context also a fixed size and logo. Settings are read from window
 * resources and user settings, and ShowView shows the window through the view interface.
 */
using System;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Windows.Data;
using System.Xml.Linq;

using BIMCommonUtils.Converters.Units;
using QuadeLio.Desktop.Resource;


namespace QuadeLio.Desktop
{
  using QuadeLio.Desktop.Properties;

  public partial class Shell : Window, IShellView
  {
    #region Private variables

    #endregion

    #region Public properties

    /// <summary>
    /// Write-only: the assigned binding drives the window's Title dependency property, so the title
    /// follows its source.
    /// </summary>
    public Binding WindowTitleTextBinding
    {
      set
      {
        BindingOperations.SetBinding(this, TitleProperty, value);
      }
    }

    /// <summary>
    /// Manages the sizing option
    /// </summary>
    public static readonly RoutedEvent ResizeRoutedEvent =
      EventManager.RegisterRoutedEvent("Resize", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Shell));

    #endregion

    #region Constructor

    public Shell()
    {
      this.InitializeComponent();

      // Only RF_CONNECTION swaps the general tab region for the connection tab region; the tab
      // control is registered under whichever name ends up here.
      String tabRegionName = QuadeLio.Desktop.PresentationRegions.GeneralTabRegion;

      if (GeoCommonUtils.ProjectProperties.GetThis.ContextApplication == GeoCommonUtils.Enum.ContextApplicationEnum.RF_CONNECTION)
        tabRegionName = QuadeLio.Desktop.PresentationRegions.ConnectionTabRegion;

      Microsoft.Practices.Composite.Presentation.Regions.RegionManager.SetRegionName(this.TabRegion, tabRegionName);

      try
      {
        this.Icon = CommonImagesSources.ApplicationIcon;

        if (GeoCommonUtils.ProjectProperties.GetThis.ContextApplication == GeoCommonUtils.Enum.ContextApplicationEnum.RF_CONNECTION)
        {
          // Binds the title to the QuadeLioApplicationName path on the resource manager rather
          // than setting it once.
          Binding bindingTitle = new Binding();
          bindingTitle.Source = CommonStrings.ResourceManager;
          bindingTitle.Path = new PropertyPath("QuadeLioApplicationName");
          this.WindowTitleTextBinding = bindingTitle;
        }
        else if (GeoCommonUtils.ProjectProperties.GetThis.ContextApplication == GeoCommonUtils.Enum.ContextApplicationEnum.RS_REINFORCEDSOIL_OFFLINE)
        {
          // This context gets a plain title, a fixed 950 by 768 window and its own logo.
          this.Title = CommonStrings.ApplicationName;
          this.QuadeLioWindow.Width = 950;
          this.QuadeLioWindow.Height = 768;

          // UriSource is set between BeginInit and EndInit, so the image loads from the relative
          // path.
          BitmapImage logoImg = new BitmapImage();
          logoImg.BeginInit();
          logoImg.UriSource = new Uri(@"/Images/common/reinforcedsoilsbimware.png", UriKind.Relative);
          logoImg.EndInit();

          this.logoBIMware.Source = logoImg;

          this.logoBIMware.Margin = new Thickness(6, 0, 0, 2);
          this.logoBIMware.Stretch = Stretch.None;
        }
      }
      catch { }
    }

    #endregion

    #region Events

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
    }

    private void menuOnOff_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
    }

    #endregion

    public RobotUnitSettings ApplicationSettings
    {
      // A resource of another type yields null through the as cast.
      get { return FindResource(CommonStrings.RobotSettingKey) as RobotUnitSettings; }
      set { FindResource(CommonStrings.RobotSettingKey); }
    }

    /// <summary>
    /// Parses a named user setting as XML; an empty or undefined setting gives null.
    /// </summary>
    private XElement GetDoubleProperty(string settingName)
    {
      XElement value = null;

      try
      {
        string valueStr = Settings.Default[settingName].ToString();
        if (valueStr != string.Empty)
        {
          value = XElement.Parse(valueStr);
        }
      }
      catch (SettingsPropertyNotFoundException ex)
      {
        string message = ex.Message;
      }
      catch (System.Windows.Markup.XamlParseException ex)
      {
        string message = ex.Message;
      }
      return value;
    }

    #region IShellUserControl

    /// <summary>
    /// Shows the window non-modally for IShellView callers.
    /// </summary>
    public void ShowView()
    {
      this.Show();
    }

    #endregion
  }
}
