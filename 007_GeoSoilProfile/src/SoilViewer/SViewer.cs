using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BIMCommonUtils.Converters.Units;
using GeoCommonUtils;
using GeoSoilProfile.Extensions.ExtensionBase;
using GeoSoilProfile.SoilViewer.Resource;
using Strings = GeoSoilDatabase.Resource.Strings;

namespace GeoSoilProfile.SoilViewer
{
  /// <summary>
  /// Canvas that draws a soil profile with its layers, levels and charts.
  /// </summary>
  public partial class SViewer : Canvas
  {
    #region DependencyProperties

    /// <summary>
    /// Identifies the <see cref="ItemsSourceProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty =
      DependencyProperty.Register("SV_ItemsSource",
        typeof (IGeoDataService),
        typeof (SViewer),
        new PropertyMetadata(ItemsSourceProject_Changed));

    /// <summary>
    /// Identifies the <see cref="FormationSourceProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty FormationSourceProperty =
      DependencyProperty.Register("SV_FormationSource",
        typeof (double),
        typeof (SViewer),
        new PropertyMetadata(FormationSourceProject_Changed));

    /// <summary>
    /// Identifies the <see cref="WaterSourceProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty WaterSourceProperty =
      DependencyProperty.Register("SV_WaterSource",
        typeof (double),
        typeof (SViewer),
        new PropertyMetadata(WaterSourceProject_Changed));

    /// <summary>
    /// Identifies the <see cref="IdProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty IdProperty =
      DependencyProperty.Register("SV_Id",
        typeof (int),
        typeof (SViewer),
        new PropertyMetadata(0));

    /// <summary>
    /// Identifies the <see cref="SelectedProfileProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty SelectedProfileProperty =
      DependencyProperty.Register("SV_SelectedProfile",
        typeof (int),
        typeof (SViewer),
        new PropertyMetadata(-1));

    /// <summary>
    /// Identifies the <see cref="WaterLineVisibilityProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty WaterLineVisibilityProperty =
      DependencyProperty.Register("SV_WaterLineVisibility",
        typeof (Visibility),
        typeof (SViewer),
        new PropertyMetadata(Visibility.Collapsed,
          WaterLineVisibility_Changed));

    /// <summary>
    /// Identifies the <see cref="FormationLineVisibilityProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty FormationLineVisibilityProperty =
      DependencyProperty.Register("SV_FormationLineVisibility",
        typeof (Visibility),
        typeof (SViewer),
        new PropertyMetadata(Visibility.Collapsed,
          FormationLineVisibility_Changed));

    /// <summary>
    /// Identifies the <see cref="SectionDescriptionVisibilityProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty SectionDescriptionVisibilityProperty =
      DependencyProperty.Register("SV_SectionDescriptionVisibility",
        typeof (Visibility),
        typeof (SViewer),
        new PropertyMetadata(Visibility.Visible));

    /// <summary>
    /// Identifies the <see cref="KxChartSourceProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty KxChartSourceProperty =
      DependencyProperty.Register("SV_KxChartSource",
        typeof (ObservableCollection<KResults>),
        typeof (SViewer),
        new PropertyMetadata(KxChartPropertiesSource_Changed));

    /// <summary>
    /// Identifies the <see cref="kxChartSourceProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty kxChartSourceProperty =
      DependencyProperty.Register("SV_kxChartSource",
        typeof (ObservableCollection<kResults>),
        typeof (SViewer),
        new PropertyMetadata(null, KxChartPropertiesSource_Changed));

    /// <summary>
    /// Identifies the <see cref="KxChartRefreshProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty KxChartRefreshProperty =
      DependencyProperty.Register("SV_KxChartRefresh",
        typeof (bool),
        typeof (SViewer),
        new PropertyMetadata(false,
          KxChartPropertiesSource_Changed));

    /// <summary>
    /// Identifies the <see cref="KtChartSourceProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty KtChartSourceProperty =
      DependencyProperty.Register("SV_KtChartSource",
        typeof (ObservableCollection<KResults>),
        typeof (SViewer),
        new PropertyMetadata(KtChartSource_Changed));

    /// <summary>
    /// Identifies the <see cref="ktChartSourceProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty ktChartSourceProperty =
      DependencyProperty.Register("SV_ktChartSource",
        typeof (ObservableCollection<kResults>),
        typeof (SViewer),
        new PropertyMetadata(null, KtChartSource_Changed));

    /// <summary>
    /// Identifies the <see cref="KtChartRefreshProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty KtChartRefreshProperty =
      DependencyProperty.Register("SV_KtChartRefresh",
        typeof (bool),
        typeof (SViewer),
        new PropertyMetadata(false,
          KtChartSource_Changed));

    /// <summary>
    /// Identifies the <see cref="TopOffsetProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty TopOffsetProperty =
      DependencyProperty.Register("SV_TopOffset",
        typeof (double),
        typeof (SViewer),
        new PropertyMetadata(0.0,
          LayoutProperty_Changed));

    /// <summary>
    /// Identifies the <see cref="MinScaleProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty MinScaleProperty =
      DependencyProperty.Register("SV_MinScale",
        typeof (double),
        typeof (SViewer),
        new PropertyMetadata(1.0,
          LayoutProperty_Changed));

    /// <summary>
    /// Identifies the <see cref="SV_ChartModeProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty SV_ChartModeProperty =
      DependencyProperty.Register("SV_ChartMode",
        typeof (ChartMode),
        typeof (SViewer),
        new PropertyMetadata(ChartMode.Kxx,
          ChartMode_Changed));

    /// <summary>
    /// Identifies the <see cref="ExtensionProperty"/> dependency property
    /// </summary>
    public static readonly DependencyProperty ExtensionProperty =
      DependencyProperty.Register("Extension",
        typeof (IViewerExtension),
        typeof (SViewer),
        new PropertyMetadata(Extension_Changed));

    // ReSharper disable UnusedMember.Local
    // ReSharper disable UnusedParameter.Local
    /// <summary>
    /// Handles Extension Property Changed
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void Extension_Changed(object d, DependencyPropertyChangedEventArgs e)
    {
      if (((SViewer) d).viewerRendered)
      {
        Draw((SViewer) d, ViewerMode.DrawEverything);
      }
    }

    /// <summary>
    /// Handles KtChartSourceProperty, ktChartSourceProperty and KtChartRefreshProperty Changed
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void KtChartSource_Changed(object d, DependencyPropertyChangedEventArgs e)
    {
      // Chart changes redraw only a rendered viewer that the data service marks as active.
      if (!((SViewer) d).viewerRendered)
      {
        return;
      }
      if (((SViewer) d).SV_ItemsSource == null)
      {
        return;
      }
      if (((SViewer) d).SV_ItemsSource.ActiveViewerId != ((SViewer) d).SV_Id)
      {
        return;
      }
      Draw((SViewer) d, ViewerMode.DrawEverything);
    }

    /// <summary>
    /// Handles KxChartSourceProperty, kxChartSourceProperty and KxChartRefreshProperty Changed
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void KxChartPropertiesSource_Changed(object d, DependencyPropertyChangedEventArgs e)
    {
      if (!((SViewer) d).viewerRendered)
      {
        return;
      }
      if (((SViewer) d).SV_ItemsSource == null)
      {
        return;
      }
      if (((SViewer) d).SV_ItemsSource.ActiveViewerId != ((SViewer) d).SV_Id)
      {
        return;
      }
      Draw((SViewer) d, ViewerMode.DrawEverything);
    }

    /// <summary>
    /// Handles ItemsSourceProperty Changed
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void ItemsSourceProject_Changed(object d, DependencyPropertyChangedEventArgs e)
    {
      ((SViewer) d).AttachEventHandlers(ItemsSourceKey);
      // Handlers are attached even before the first render, so later data changes are not missed.
      if (!((SViewer) d).viewerRendered)
      {
        return;
      }
      Draw((SViewer) d, ViewerMode.DrawEverything);
    }

    /// <summary>
    /// Handles FormationSourceProperty Changed
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void FormationSourceProject_Changed(object d, DependencyPropertyChangedEventArgs e)
    {
      if (!((SViewer) d).viewerRendered)
      {
        return;
      }
      if (((SViewer) d).SV_ItemsSource == null)
      {
        return;
      }
      if (((SViewer) d).SV_ItemsSource.ActiveViewerId != ((SViewer) d).SV_Id)
      {
        return;
      }
      Draw((SViewer) d, ViewerMode.DrawEverything);
    }

    /// <summary>
    /// Handles WaterSourceProperty Changed
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void WaterSourceProject_Changed(object d, DependencyPropertyChangedEventArgs e)
    {
      ((SViewer) d).AttachEventHandlers(WaterSourceKey);
      // The old water shapes are removed before the new ones are appended.
      RemoveChildren((SViewer) d, ViewerMode.Water);
      Draw((SViewer) d, ViewerMode.Water);
    }

    /// <summary>
    /// Handles WaterLineVisibilityProperty Changed
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void WaterLineVisibility_Changed(object d, DependencyPropertyChangedEventArgs e)
    {
      // Hidden neither draws nor removes the water line. Only Visible and Collapsed act.
      if ((Visibility) e.NewValue == Visibility.Visible)
      {
        Draw((SViewer) d, ViewerMode.Water);
      }
      else
      {
        if ((Visibility) e.NewValue == Visibility.Collapsed)
        {
          RemoveChildren((SViewer) d, ViewerMode.Water);
        }
      }
    }

    /// <summary>
    /// Handles FormationLineVisibilityProperty Changed
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void FormationLineVisibility_Changed(object d, DependencyPropertyChangedEventArgs e)
    {
      Draw((SViewer) d, ViewerMode.DrawEverything);
    }

    /// <summary>
    /// Handles TopOffsetProperty and MinScaleProperty Changed
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void LayoutProperty_Changed(object d, DependencyPropertyChangedEventArgs e)
    {
    }

    /// <summary>
    /// Handles SV_ChartModeProperty Changed
    /// </summary>
    /// <param name="d"></param>
    /// <param name="e"></param>
    private static void ChartMode_Changed(object d, DependencyPropertyChangedEventArgs e)
    {
      if (((SViewer) d).SV_ItemsSource == null)
      {
        return;
      }
      if (((SViewer) d).SV_ItemsSource.ActiveViewerId != ((SViewer) d).SV_Id)
      {
        return;
      }
      Draw((SViewer) d, ViewerMode.DrawEverything);
    }

    // ReSharper restore UnusedParameter.Local
    // ReSharper restore UnusedMember.Local

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the SV_ItemsSource. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public IGeoDataService SV_ItemsSource
    {
      get { return (IGeoDataService) GetValue(ItemsSourceProperty); }
      set { SetValue(ItemsSourceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_FormationSource. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public double SV_FormationSource
    {
      get { return (double) GetValue(FormationSourceProperty); }
      set { SetValue(FormationSourceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_WaterSource. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public double SV_WaterSource
    {
      get { return (double) GetValue(WaterSourceProperty); }
      set { SetValue(WaterSourceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_Id. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public int SV_Id
    {
      get { return (int) GetValue(IdProperty); }
      set { SetValue(IdProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_SelectedProfile. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public int SV_SelectedProfile
    {
      get { return (int) GetValue(SelectedProfileProperty); }
      set { SetValue(SelectedProfileProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_WaterLineVisibility. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public Visibility SV_WaterLineVisibility
    {
      get { return (Visibility) GetValue(WaterLineVisibilityProperty); }
      set { SetValue(WaterLineVisibilityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_FormationLineVisibility. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public Visibility SV_FormationLineVisibility
    {
      get { return (Visibility) GetValue(FormationLineVisibilityProperty); }
      set { SetValue(FormationLineVisibilityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_SectionDescriptionVisibility. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public Visibility SV_SectionDescriptionVisibility
    {
      get { return (Visibility) GetValue(SectionDescriptionVisibilityProperty); }
      set { SetValue(SectionDescriptionVisibilityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_KxChartSource. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public ObservableCollection<KResults> SV_KxChartSource
    {
      get { return (ObservableCollection<KResults>) GetValue(KxChartSourceProperty); }
      set { SetValue(KxChartSourceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_kxChartSource. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public ObservableCollection<kResults> SV_kxChartSource
    {
      get { return (ObservableCollection<kResults>) GetValue(kxChartSourceProperty); }
      set { SetValue(kxChartSourceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_KxChartRefresh. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public bool SV_KxChartRefresh
    {
      get { return (bool) GetValue(KxChartRefreshProperty); }
      set { SetValue(KxChartRefreshProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_KtChartSource. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public ObservableCollection<KResults> SV_KtChartSource
    {
      get { return (ObservableCollection<KResults>) GetValue(KtChartSourceProperty); }
      set { SetValue(KtChartSourceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_ktChartSource. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public ObservableCollection<kResults> SV_ktChartSource
    {
      get { return (ObservableCollection<kResults>) GetValue(ktChartSourceProperty); }
      set { SetValue(ktChartSourceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_KtChartRefresh. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public bool SV_KtChartRefresh
    {
      get { return (bool) GetValue(KtChartRefreshProperty); }
      set { SetValue(KtChartRefreshProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_TopOffset. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public double SV_TopOffset
    {
      get { return (double) GetValue(TopOffsetProperty); }
      set { SetValue(TopOffsetProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_MinScale. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public double SV_MinScale
    {
      get { return (double) GetValue(MinScaleProperty); }
      set { SetValue(MinScaleProperty, value); }
    }

    /// <summary>
    /// Gets or sets the SV_ChartMode. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public ChartMode SV_ChartMode
    {
      get { return (ChartMode) GetValue(SV_ChartModeProperty); }
      set { SetValue(SV_ChartModeProperty, value); }
    }

    /// <summary>
    /// Gets or sets the Extension. This is a dependency property.
    /// </summary>
    /// <value></value>
    /// <returns>The <see cref="DependencyProperty"/> value of the property.</returns>
    public IViewerExtension Extension
    {
      get { return (IViewerExtension) GetValue(ExtensionProperty); }
      set { SetValue(ExtensionProperty, value); }
    }

    #endregion

    #region Private fields

    private const string ItemsSourceKey = "ItemsSource";

    private const string WaterSourceKey = "WaterSource";

    private const string ActiveViewerIdPropertyName = "ActiveViewerId";

    private const string CohesiveIndexLabel = "";

    private const string NonCohesiveIndexLabel = "";

    private const string MetricUnitText = "";

    private const string ImperialUnitText = "";

    private event PropertyChangedEventHandler WaterChangedEventHandler;

    private ChartLine chartLine;

    private List<LevelLine> lstLevelLines;

    private List<SoilSection> lstSoilSections;

    private List<VerticalArrow> lstVerticalArrows;

    private KxChart kxChart;

    private KxChart ktChart;

    /// <summary>
    /// Additional line - water level
    /// </summary>
    protected AdditionalLine waterLine;

    /// <summary>
    /// Additional line - formation level
    /// </summary>
    protected AdditionalLine formationLine;

    private ChartTip chartTip;

    private double scale;

    private bool isDrawingDisabled;

    private SolidColorBrush grayBrush;

    private SolidColorBrush blackBrush;

    private SolidColorBrush blueBrush;

    private ViewerSettings vSettings;

    private RobotUnitSettings robotUnitSettings;

    /// <summary>
    /// Tells whether the viewer content has been drawn
    /// </summary>
    public bool viewerRendered;

    private Border messageBarrier;

    private TextBlock textBlock;

    private bool isViewerInactive;

    private int counter;

    partial void InitializeViewer(SViewer viewer);

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public SViewer()
    {
      lstLevelLines = new List<LevelLine>();
      lstSoilSections = new List<SoilSection>();
      lstVerticalArrows = new List<VerticalArrow>();
      grayBrush = new SolidColorBrush(Colors.Gray);
      blackBrush = new SolidColorBrush(Colors.Black);
      blueBrush = new SolidColorBrush(Colors.Blue);
      vSettings = new ViewerSettings();
      robotUnitSettings = new RobotUnitSettings();
      isViewerInactive = true;
      InitializeViewer(this);
      // SV_Id still holds its default of 0 here, so a newly constructed viewer starts active.
      if (SV_Id == 0)
      {
        isViewerInactive = false;
      }

      Initialize();

      SizeChanged += SV_SizeChanged;
      MouseMove += SV_MouseMove;
      MouseLeave += SV_MouseLeave;
      PreviewMouseLeftButtonDown += SV_PreviewMouseLeftButtonDown;
    }

    #endregion

    #region Methods

    private void Initialize()
    {
      // The brushes are frozen before they are shared across the settings used by every shape.
      grayBrush.Freeze();
      blackBrush.Freeze();
      blueBrush.Freeze();
      vSettings.arrowBrush = grayBrush;
      vSettings.chartBrush = grayBrush;
      vSettings.strokeBrush = grayBrush;
      vSettings.mainTextBrush = blackBrush;
      vSettings.levelLineBrush = blackBrush;
      vSettings.chartTextBrush = blueBrush;
      vSettings.BottomInternalOffset = 10;
      vSettings.RightInternalOffset = 15;
    }

    /// <summary>
    /// Draws the viewer in the given mode
    /// </summary>
    /// <param name="viewer"></param>
    /// <param name="viewerMode"></param>
    public static void Draw(SViewer viewer, ViewerMode viewerMode)
    {
      viewer.Redraw(viewerMode);
    }

    /// <summary>
    /// Enables or disables drawing
    /// </summary>
    /// <param name="isDisabled"></param>
    public void ChangeIsDrawingDisabled(bool isDisabled)
    {
      isDrawingDisabled = isDisabled;
    }

    /// <summary>
    /// Renders the viewer; draws everything when not rendered yet
    /// </summary>
    /// <param name="dc"></param>
    protected override void OnRender(DrawingContext dc)
    {
      // The first render performs the full draw, because ActualHeight is known only after layout.
      // Later renders just use the base rendering.
      if (viewerRendered)
      {
        base.OnRender(dc);
        return;
      }
      Redraw(ViewerMode.DrawEverything);
    }

    private bool SetChildren(ViewerMode e)
    {
      if (SV_ItemsSource == null)
      {
        return false;
      }
      var collection = SV_ItemsSource.GetCollection();
      if (collection.Count <= 0)
      {
        return false;
      }

      // A collection with one entry has no layers. Only the zero level line, the chart axis, the
      // extension shapes and the "lack of layering" notice are drawn, and false is returned so
      // that Redraw adds nothing more.
      if (collection.Count == 1)
      {
        // A height of 0 means the panel has not been laid out yet. viewerRendered stays false so
        // that OnRender redraws once a size is known.
        if (ActualHeight == 0.0)
        {
          viewerRendered = false;
          return false;
        }
        viewerRendered = true;
        if (InternalChildren.Count > 0)
        {
          RemoveChildren(ViewerMode.DrawEverything);
        }
        lstLevelLines.Clear();
        waterLine = null;
        // This has the same sign convention as the layered case. With no depth to fit, the height
        // is spread over SV_MinScale: 400 px with SV_MinScale 20 gives a scale of -20.
        scale = (ActualHeight - SV_TopOffset - vSettings.BottomInternalOffset) / -SV_MinScale;
        chartLine = new ChartLine(ActualHeight - vSettings.BottomInternalOffset,
          ActualWidth, SV_TopOffset, -scale, vSettings);
        if (Extension != null)
        {
          Extension.Initialize(ActualWidth, SV_TopOffset, scale);
        }

        messageBarrier = new Border
        {
          Background = new SolidColorBrush(Color.FromArgb(160, 145, 145, 145)),
          Width = ActualWidth - 60.0,
          Height = 40.0,
          BorderThickness = new Thickness(0.0)
        };
        textBlock = new TextBlock
        {
          Text = Strings.GeoSoilProfile_LackLayeringSoil,
          FontSize = 16.0,
          Foreground = new SolidColorBrush(Colors.White),
          Width = ActualWidth - 60.0,
          TextAlignment = TextAlignment.Center,
          HorizontalAlignment = HorizontalAlignment.Center,
          VerticalAlignment = VerticalAlignment.Center
        };
        messageBarrier.Child = textBlock;
        // A high Z index keeps the notice above the level lines and charts added after it.
        messageBarrier.SetValue(Panel.ZIndexProperty, 300);
        textBlock.SetValue(Panel.ZIndexProperty, 300);
        messageBarrier.SetValue(Canvas.TopProperty, ActualHeight * 0.45);
        // This centres the notice and shifts it 18 px right. Example: with ActualWidth 400 the
        // notice is 340 wide, so Left = 200 - 170 + 18 = 48.
        messageBarrier.SetValue(Canvas.LeftProperty, ActualWidth / 2.0 - (ActualWidth - 60.0) / 2.0 + 18.0);
        InternalChildren.Add(messageBarrier);

        lstLevelLines.Add(new LevelLine(this, 30.0,
          SV_TopOffset, 0.0.ToString(CultureInfo.CurrentCulture.NumberFormat),
          vSettings, false));
        foreach (var levelLineShape in lstLevelLines[0].GetLevelLineShapes())
        {
          InternalChildren.Add(levelLineShape);
        }
        foreach (var chartShape in chartLine.GetChartShapes())
        {
          InternalChildren.Add(chartShape);
        }
        if (Extension != null)
        {
          foreach (var extensionShape in Extension.GetShapes())
          {
            InternalChildren.Add(extensionShape);
          }
        }
        return false;
      }

      var drawingHeight = ActualHeight - SV_TopOffset - vSettings.BottomInternalOffset;
      if (ActualHeight == 0.0)
      {
        scale = double.PositiveInfinity;
      }
      else
      {
        // The deepest drawn boundary is the entry at Count - 2, because the last entry of the
        // collection is never drawn as a layer.
        scale = drawingHeight / collection[collection.Count - 2].Z;
        // Depths are negative, so scale is negative and -scale is the number of pixels per unit of
        // depth. The scale is capped so that a profile shallower than SV_MinScale still fills only
        // its share of the height. Example: drawingHeight 400, last drawn depth Z = -10 and
        // SV_MinScale 20. Unclamped this gives -40, but 40 is not below 400/20 = 20, so scale
        // becomes -20 and the profile is drawn as if it were 20 deep.
        scale = -scale < drawingHeight / SV_MinScale ? scale : drawingHeight / -SV_MinScale;
      }
      // If the deepest Z is 0, the division gives infinity. If the height is 0, scale is set to
      // infinity on purpose. Either way nothing is drawn, and viewerRendered stays false so a
      // later OnRender tries again.
      if (double.IsInfinity(scale) || scale == 0.0)
      {
        viewerRendered = false;
        return false;
      }

      // Water mode only rebuilds the water line object and leaves the existing children in place.
      // The return value tells Redraw whether there is a line to add.
      if (e != ViewerMode.DrawEverything)
      {
        if (e != ViewerMode.Water)
        {
          return false;
        }
        AddWaterLine(scale);
        return waterLine != null;
      }

      viewerRendered = true;
      if (InternalChildren.Count > 0)
      {
        RemoveChildren(e);
      }
      waterLine = null;
      formationLine = null;
      kxChart = null;
      ktChart = null;
      lstLevelLines.Clear();
      lstSoilSections.Clear();
      lstVerticalArrows.Clear();
      chartTip = new ChartTip(ActualWidth);
      lstLevelLines.Add(new LevelLine(this, 30.0,
        SV_TopOffset, 0.0.ToString(CultureInfo.CurrentCulture.NumberFormat),
        vSettings, false));

      // Every layer except the last is built here. The last layer is built by AddSoilLayer, which
      // passes true as the final flag to LevelLine and VerticalArrow.
      for (var i = 0; i < collection.Count - 2; i++)
      {
        // A layer boundary lies at y = scale * Z + SV_TopOffset. Example: Z = -10, scale = -20 and
        // a top offset of 30 give y = 230.
        lstLevelLines.Add(new LevelLine(this,
          lstLevelLines[0].X1,
          scale * collection[i].Z + SV_TopOffset,
          FormatLength(collection[i].Z), vSettings,
          false));
        // Section i lies between level lines i and i + 1. Level line 0 is the surface, so this
        // needs the surface line to be added before the loop.
        lstSoilSections.Add(new SoilSection(lstLevelLines[i],
          lstLevelLines[i + 1],
          ConvertToColor(collection[i].G_Color),
          SV_SectionDescriptionVisibility,
          Strings.msg_CDC_FormationGene + collection[i].G_Name + GetIndexLabel(i) +
          collection[i].G_IDIL.ToString(CultureInfo.CurrentUICulture.NumberFormat),
          collection[i].G_Symbol,
          (i + 1).ToString(), 20.0,
          vSettings));
        lstVerticalArrows.Add(new VerticalArrow(lstLevelLines[i],
          lstLevelLines[i + 1],
          5.0,
          FormatLength(collection[i].H),
          vSettings, false));
      }
      AddSoilLayer(collection.Count - 2);

      chartLine = new ChartLine(ActualHeight - vSettings.BottomInternalOffset,
        ActualWidth, SV_TopOffset, -scale, vSettings);
      if (Extension != null)
      {
        Extension.Initialize(ActualWidth, SV_TopOffset, scale);
      }

      // Only one chart exists at a time. Kxx and Kxy use the Kx sources, and every other mode uses
      // the Kt sources. Both collections of the pair must be non-empty, otherwise no chart is
      // built.
      if (SV_ChartMode == ChartMode.Kxx || SV_ChartMode == ChartMode.Kxy)
      {
        if (SV_KxChartSource != null && SV_kxChartSource != null &&
            SV_KxChartSource.Count > 0 && SV_kxChartSource.Count > 0)
        {
          kxChart = new KxChart(SV_KxChartSource, SV_kxChartSource,
            lstLevelLines, SV_ChartMode, SV_TopOffset,
            90.0,
            ActualWidth / 3.0, -scale, vSettings);
        }
      }
      else
      {
        if (SV_KtChartSource != null && SV_ktChartSource != null &&
            SV_KtChartSource.Count > 0 && SV_ktChartSource.Count > 0)
        {
          ktChart = new KxChart(SV_KtChartSource, SV_ktChartSource,
            lstLevelLines, SV_ChartMode, SV_TopOffset,
            90.0,
            ActualWidth / 3.0, -scale, vSettings);
        }
      }

      AddFormationLine(scale);
      AddWaterLine(scale);
      return true;
    }

    /// <summary>
    /// Adds the level line, soil section and vertical arrow of the last layer
    /// </summary>
    /// <param name="index"></param>
    private void AddSoilLayer(int index)
    {
      var collection = SV_ItemsSource.GetCollection();
      lstLevelLines.Add(new LevelLine(this,
        lstLevelLines[0].X1,
        scale * collection[index].Z + SV_TopOffset,
        FormatLength(collection[index].Z), vSettings,
        true));
      lstSoilSections.Add(new SoilSection(lstLevelLines[index],
        lstLevelLines[index + 1],
        ConvertToColor(collection[index].G_Color),
        SV_SectionDescriptionVisibility,
        Strings.msg_CDC_FormationGene + collection[index].G_Name + GetIndexLabel(index) +
        collection[index].G_IDIL.ToString(CultureInfo.CurrentUICulture.NumberFormat),
        collection[index].G_Symbol,
        (index + 1).ToString(), 20.0,
        vSettings));
      lstVerticalArrows.Add(new VerticalArrow(lstLevelLines[index],
        lstLevelLines[index + 1],
        5.0,
        FormatLength(collection[index].H),
        vSettings, true));
    }

    /// <summary>
    /// AddFormationLine
    /// </summary>
    /// <param name="lineScale"></param>
    private void AddFormationLine(double lineScale)
    {
      // Levels above zero are drawn at the surface (0). The line is skipped when it lies below the
      // deepest drawn boundary or when it is not visible.
      var level = SV_FormationSource > 0.0 ? 0.0 : SV_FormationSource;
      var collection = SV_ItemsSource.GetCollection();
      if (lstLevelLines.Count <= 0 ||
          !(level >= collection[collection.Count - 2].Z) ||
          SV_FormationLineVisibility != Visibility.Visible)
      {
        formationLine = null;
        return;
      }
      var lineSettings = new ViewerSettings();
      lineSettings.levelLineBrush = new SolidColorBrush(Colors.DarkRed);
      formationLine = new AdditionalLine(lstLevelLines[0], lineScale * level + SV_TopOffset,
        FormatLength(level), lineSettings, true);
    }

    /// <summary>
    /// AddWaterLine
    /// </summary>
    /// <param name="lineScale"></param>
    private void AddWaterLine(double lineScale)
    {
      // This follows the same rule as the formation line: positive levels are drawn at 0, and no
      // line is drawn below the deepest boundary or while the line is hidden.
      var level = SV_WaterSource > 0.0 ? 0.0 : SV_WaterSource;
      var collection = SV_ItemsSource.GetCollection();
      if (lstLevelLines.Count <= 0 ||
          !(level >= collection[collection.Count - 2].Z) ||
          SV_WaterLineVisibility != Visibility.Visible)
      {
        waterLine = null;
        return;
      }
      var lineSettings = new ViewerSettings();
      lineSettings.levelLineBrush = new SolidColorBrush(Colors.Blue);
      waterLine = new AdditionalLine(lstLevelLines[0], lineScale * level + SV_TopOffset,
        FormatLength(level), lineSettings, true);
    }

    /// <summary>
    /// Draws, redraws or resizes the viewer content
    /// </summary>
    /// <param name="e"></param>
    private void Redraw(ViewerMode e)
    {
      counter++;
      if (e == ViewerMode.ResizeContent && SV_ItemsSource != null)
      {
        ResizeContent();
        return;
      }
      // If SetChildren fails in DrawEverything mode, the method falls through and returns at the
      // next check without adding anything.
      if (e == ViewerMode.DrawEverything && SetChildren(e))
      {
        AddChildren();
        return;
      }
      if (e != ViewerMode.Water)
      {
        return;
      }
      if (!SetChildren(e))
      {
        return;
      }
      // waterLine is not null here because SetChildren returns true in Water mode only when it
      // created a water line.
      foreach (var waterLineShape in waterLine.GetLevelLineShapes())
      {
        InternalChildren.Add(waterLineShape);
      }
    }

    /// <summary>
    /// Resizes the already drawn content to the current size
    /// </summary>
    private void ResizeContent()
    {
      var collection = SV_ItemsSource.GetCollection();
      // Changes skipped while the data service had drawing disabled leave lists built for another
      // collection (one level line per entry); those are drawn anew instead of resized.
      if (lstLevelLines.Count != collection.Count)
      {
        Redraw(ViewerMode.DrawEverything);
        return;
      }
      var drawingHeight = ActualHeight - SV_TopOffset - vSettings.BottomInternalOffset;
      scale = drawingHeight / -SV_MinScale;
      if (collection.Count > 1)
      {
        // Resizing moves the existing shapes and creates none. This needs the lists built by a
        // full draw to match the current collection.
        scale = drawingHeight / collection[collection.Count - 2].Z;
        scale = -scale < drawingHeight / SV_MinScale ? scale : drawingHeight / -SV_MinScale;
        chartLine.Resize(ActualWidth, ActualHeight - vSettings.BottomInternalOffset, scale, SV_TopOffset);
        if (lstLevelLines.Count > 0)
        {
          lstLevelLines[0].Resize(ActualWidth, SV_TopOffset);
        }
        // This runs to Count - 1, so it includes the last layer added by AddSoilLayer. Level line
        // i + 1 is the lower boundary of layer i.
        for (var i = 0; i < collection.Count - 1; i++)
        {
          lstLevelLines[i + 1].Resize(ActualWidth, scale * collection[i].Z + SV_TopOffset);
          lstVerticalArrows[i].Resize();
          lstSoilSections[i].Resize(20.0);
        }
        if (Extension != null)
        {
          Extension.Resize(ActualWidth, SV_TopOffset, scale);
        }
        if (kxChart != null)
        {
          kxChart.Resize(ActualWidth / 3.0, scale, lstLevelLines);
        }
        if (ktChart != null)
        {
          ktChart.Resize(ActualWidth / 3.0, scale, lstLevelLines);
        }
        if (formationLine != null && SV_FormationLineVisibility == Visibility.Visible)
        {
          // The additional lines are resized from the raw source value, not the value clamped to 0
          // used when they were created.
          formationLine.Resize(ActualWidth, scale * SV_FormationSource + SV_TopOffset);
        }
        if (waterLine != null && SV_WaterLineVisibility == Visibility.Visible)
        {
          waterLine.Resize(ActualWidth, scale * SV_WaterSource + SV_TopOffset);
        }
        return;
      }

      // This is the single-entry case, where only the zero level line, the chart axis, the
      // extension and the notice exist.
      chartLine.Resize(ActualWidth, ActualHeight - vSettings.BottomInternalOffset, scale, SV_TopOffset);
      if (Extension != null)
      {
        Extension.Resize(ActualWidth, SV_TopOffset, scale);
      }
      if (messageBarrier != null)
      {
        messageBarrier.Width = ActualWidth - 60.0;
        messageBarrier.SetValue(Canvas.LeftProperty, ActualWidth / 2.0 - messageBarrier.Width / 2.0 + 18.0);
        messageBarrier.SetValue(Canvas.TopProperty, ActualHeight * 0.45);
      }
      lstLevelLines[0].Resize(ActualWidth, SV_TopOffset);
    }

    /// <summary>
    /// Adds all drawn shapes to the children collection
    /// </summary>
    private void AddChildren()
    {
      var unitText = new TextBlock();
      unitText.Text = ProjectProperties.GetThis.IsMetricStructureDimension ? MetricUnitText : ImperialUnitText;
      unitText.SetValue(Canvas.TopProperty, 0.0);
      unitText.SetValue(Canvas.LeftProperty, 10.0);
      InternalChildren.Add(unitText);

      foreach (var tipShape in chartTip.GetShapes())
      {
        InternalChildren.Add(tipShape);
      }
      foreach (var levelLine in lstLevelLines)
      {
        foreach (var levelLineShape in levelLine.GetLevelLineShapes())
        {
          InternalChildren.Add(levelLineShape);
        }
      }
      foreach (var soilSection in lstSoilSections)
      {
        foreach (var soilSectionShape in soilSection.GetSoilSectionShapes())
        {
          InternalChildren.Add(soilSectionShape);
        }
      }
      foreach (var verticalArrow in lstVerticalArrows)
      {
        foreach (var arrowShape in verticalArrow.GetArrowShapes())
        {
          InternalChildren.Add(arrowShape);
        }
      }
      foreach (var chartShape in chartLine.GetChartShapes())
      {
        InternalChildren.Add(chartShape);
      }
      if (Extension != null)
      {
        foreach (var extensionShape in Extension.GetShapes())
        {
          InternalChildren.Add(extensionShape);
        }
      }
      if (kxChart != null)
      {
        foreach (var chartShape in kxChart.GetShapes())
        {
          InternalChildren.Add(chartShape);
        }
      }
      if (ktChart != null)
      {
        foreach (var chartShape in ktChart.GetShapes())
        {
          InternalChildren.Add(chartShape);
        }
      }
      if (formationLine != null)
      {
        foreach (var levelLineShape in formationLine.GetLevelLineShapes())
        {
          InternalChildren.Add(levelLineShape);
        }
      }
      if (waterLine != null)
      {
        foreach (var waterLineShape in waterLine.GetLevelLineShapes())
        {
          InternalChildren.Add(waterLineShape);
        }
      }
    }

    private static void RemoveChildren(SViewer viewer, ViewerMode mode)
    {
      viewer.RemoveChildren(mode);
    }

    /// <summary>
    /// Removes all children, or only the water line shapes
    /// </summary>
    /// <param name="e"></param>
    private void RemoveChildren(ViewerMode e)
    {
      if (e == ViewerMode.DrawEverything)
      {
        // Children are removed from the end so that the remaining indices do not shift while
        // looping.
        for (var i = InternalChildren.Count; i > 0; i--)
        {
          InternalChildren.RemoveAt(i - 1);
        }
        return;
      }
      if (waterLine == null || InternalChildren.Count <= 0)
      {
        return;
      }
      // The water line is always the last thing added: AddChildren adds its shapes last, and the
      // Water path in Redraw appends them at the end. So the two children at the end of the list
      // are taken as the water line shapes. Anything added to the canvas after the water line
      // would be removed here in its place.
      InternalChildren.RemoveAt(InternalChildren.Count - 1);
      // This relies on the water line contributing exactly two shapes from GetLevelLineShapes.
      InternalChildren.RemoveAt(InternalChildren.Count - 1);
    }

    private Color ConvertToColor(long color)
    {
      // The colour is read as 0xRRGGBB. Bits above the low 24 are ignored. Example: 0x336699 gives
      // R 0x33, G 0x66, B 0x99.
      return Color.FromRgb((byte) ((color & 0xFF0000L) >> 16), (byte) ((color & 0xFF00L) >> 8),
        (byte) (color & 0xFFL));
    }

    private string GetIndexLabel(int index)
    {
      if (SV_ItemsSource.GetCollection()[index].G_IsCohesive)
      {
        return CohesiveIndexLabel;
      }
      return NonCohesiveIndexLabel;
    }

    private static string FormatLength(double value)
    {
      // Imperial projects show lengths divided by 0.30487. Metric projects show the value
      // unchanged. Both use the current culture's number format.
      return !ProjectProperties.GetThis.IsMetricStructureDimension
        ? (value / 0.30487).ToString(CultureInfo.CurrentCulture.NumberFormat)
        : value.ToString(CultureInfo.CurrentCulture.NumberFormat);
    }

    private void AttachEventHandlers(string propertyName)
    {
      if (propertyName == ItemsSourceKey && SV_ItemsSource != null)
      {
        ((INotifyPropertyChanged) SV_ItemsSource).PropertyChanged += ItemsSource_PropertyChanged;
      }
      if (propertyName == WaterSourceKey)
      {
        // The handler is removed before it is added, so repeated water source changes never
        // subscribe it twice.
        if (WaterChangedEventHandler != null)
        {
          WaterChangedEventHandler -= Water_Changed;
        }
        WaterChangedEventHandler += Water_Changed;
      }
    }

    private void ItemsSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The active flag changes only on ActiveViewerId notifications. Other property changes use
      // the last known state.
      if (e.PropertyName == ActiveViewerIdPropertyName)
      {
        isViewerInactive = SV_ItemsSource.ActiveViewerId != SV_Id;
      }
      if (isViewerInactive)
      {
        return;
      }
      // While the data service reports drawing as disabled, property changes cause no redraw.
      if (SV_ItemsSource.IsDrawingDisabled)
      {
        return;
      }
      Redraw(ViewerMode.DrawEverything);
    }

    private void Water_Changed(object sender, PropertyChangedEventArgs e)
    {
      Redraw(ViewerMode.Water);
    }

    private void SV_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      if (isViewerInactive)
      {
        return;
      }
      if (!viewerRendered)
      {
        return;
      }
      Redraw(ViewerMode.ResizeContent);
    }

    private void SV_MouseMove(object sender, MouseEventArgs e)
    {
      var y = e.GetPosition(this).Y;
      var x = e.GetPosition(this).X;
      if (SV_ChartMode == ChartMode.Kxx || SV_ChartMode == ChartMode.Kxy)
      {
        UpdateChartTip(kxChart, SV_KxChartSource, SV_kxChartSource, x, y, e);
      }
      else
      {
        UpdateChartTip(ktChart, SV_KtChartSource, SV_ktChartSource, x, y, e);
      }
    }

    private void UpdateChartTip(KxChart chart, ObservableCollection<KResults> KSource,
      ObservableCollection<kResults> kSource, double x, double y, MouseEventArgs e)
    {
      if (chart != null && KSource != null && kSource != null)
      {
        if (KSource.Count > 0 && kSource.Count > 0)
        {
          // The tip is shown only between the depths of the first and last chart results. Above or
          // below that range it is hidden.
          if (y > scale * KSource[KSource.Count - 1].Z + SV_TopOffset)
          {
            chartTip.DisableTip();
            return;
          }
          if (y < scale * KSource[0].Z + SV_TopOffset)
          {
            chartTip.DisableTip();
            return;
          }
          // Tips and the hand cursor react only between 50 px from the left edge and 35 px from
          // the right edge.
          if (x > 50.0 && x < ActualWidth - 35.0)
          {
            chartTip.CreateTip(ActualWidth / 2.0 - 15.0, y, ActualWidth, chart.GenerateTip(y - SV_TopOffset));
            return;
          }
          chartTip.DisableTip();
        }
      }
      else if (Extension == null && SV_ItemsSource != null && SV_ItemsSource.GetCollection().Count > 1)
      {
        var collection = SV_ItemsSource.GetCollection();
        if (y > scale * collection[collection.Count - 2].Z + SV_TopOffset)
        {
          e.MouseDevice.OverrideCursor = null;
          return;
        }
        if (y < SV_TopOffset)
        {
          e.MouseDevice.OverrideCursor = null;
          return;
        }
        if (x > 50.0 && x < ActualWidth - 35.0)
        {
          e.MouseDevice.OverrideCursor = Cursors.Hand;
          return;
        }
        e.MouseDevice.OverrideCursor = null;
      }
    }

    private void SV_MouseLeave(object sender, MouseEventArgs e)
    {
      if (chartTip != null)
      {
        // OverrideCursor applies to the whole application, so it is reset when the pointer leaves
        // the panel.
        e.MouseDevice.OverrideCursor = null;
        chartTip.DisableTip();
      }
    }

    private void SV_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (SV_ItemsSource == null || SV_ItemsSource.GetCollection().Count == 0)
      {
        return;
      }
      var y = e.GetPosition(this).Y;
      var collection = SV_ItemsSource.GetCollection();
      if (y < collection[0].Z * scale + SV_TopOffset)
      {
        SV_SelectedProfile = 0;
      }
      else
      {
        // The first boundary lying below the click selects its layer. If no boundary lies below
        // the click, the selection is left unchanged.
        for (var i = 0; i < collection.Count; i++)
        {
          if (collection[i].Z * scale + SV_TopOffset > y)
          {
            SV_SelectedProfile = i;
            break;
          }
        }
      }
      // The click is marked handled so that it does not reach elements further along the route.
      e.Handled = true;
    }

    #endregion
  }
}
