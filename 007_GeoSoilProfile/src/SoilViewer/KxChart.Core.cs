using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using BIMCommonUtils.Controls;
using BIMCommonUtils.Converters.Units;
using GeoSoilProfile.SoilViewer.Resource;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// The stiffness chart drawn over the soil profile. The results come in pairs, the top and the
    /// bottom of a layer; a result at depth Z (negative downwards) with value v is drawn as a point
    /// at y = -Z * pixels per metre + top offset and x = value axis + v / values per pixel. Each
    /// pair is joined by a segment, each point by a line to the value axis; a grey bar runs along
    /// the axis from the first to the last point, and level lines, value labels, point labels,
    /// markers and the axis labels go with them.
    /// </summary>
    public partial class KxChart
    {
        // The results charted and the support springs that go with them.
        private ObservableCollection<KResults> results;
        private ObservableCollection<kResults> springResults;

        // One point per result, one segment per pair, one line from the axis per result but the last.
        private List<Ellipse> points = new List<Ellipse>();
        private List<Line> segments = new List<Line>();
        private List<Line> gridLines = new List<Line>();
        private List<Line> guideLines = new List<Line>();
        private List<Line> valueLines = new List<Line>();
        private List<LevelLine> levelLines = new List<LevelLine>();
        private List<TextBlock> topValueLabels = new List<TextBlock>();
        private List<TextBlock> bottomValueLabels = new List<TextBlock>();
        private List<TextBlock> pointLabels = new List<TextBlock>();
        private List<Polygon> markerHeads = new List<Polygon>();
        private List<Polygon> scaleMarkerHeads = new List<Polygon>();
        private List<Polyline> markerLines = new List<Polyline>();
        private List<Polyline> scaleTicks = new List<Polyline>();
        private Dictionary<int, double> valueLineValues = new Dictionary<int, double>();
        private Dictionary<int, double> labelLineValues = new Dictionary<int, double>();

        // The marker templates, the end symbol, the range bar, the axes, their labels and the legends.
        private Polygon markerHeadTemplate;
        private Polyline markerLineTemplate;
        private Polyline tickTemplate;
        private Path endSymbol = new Path();
        private Rectangle rangeBar = new Rectangle();
        private Line valueAxis = new Line();
        private Line topAxis = new Line();
        private LightweightParameterTextBlock valueAxisLabel = new LightweightParameterTextBlock();
        private LightweightParameterTextBlock topAxisLabel = new LightweightParameterTextBlock();
        private TextBlock[] tipBlocks = { new TextBlock(), new TextBlock(), new TextBlock() };

        private ViewerSettings viewerSettings;
        private RobotUnitSettings robotUnitSettings = new RobotUnitSettings();

        // Values per pixel, pixels per metre of depth, the chart's width, the x of the value axis and
        // the top offset.
        private double valuesPerPixel;
        private double pixelsPerMetre;
        private double chartWidth;
        private double valueAxisX;
        private double chartTop;

        public ChartMode ChartMode { get; private set; }

        /// <summary>
        /// Builds the chart and places it: the value axis at leftOffset, the chart pixelWidth wide,
        /// segmentation pixels per metre of depth.
        /// </summary>
        public KxChart(ObservableCollection<KResults> KResults, ObservableCollection<kResults> kResults, List<LevelLine> mainLevelLines, ChartMode chartMode, double topOffset, double leftOffset, double pixelWidth, double segmentation, ViewerSettings vSettings)
        {
            results = KResults;
            springResults = kResults;
            ChartMode = chartMode;
            chartTop = topOffset;
            valueAxisX = leftOffset;
            chartWidth = pixelWidth;
            pixelsPerMetre = segmentation;
            viewerSettings = vSettings;

            markerHeadTemplate = new Polygon { Points = new PointCollection { new Point(0d, 0d), new Point(6d, -3d), new Point(6d, 3d) }, Fill = vSettings.chartTextBrush, Stroke = vSettings.chartTextBrush, StrokeThickness = 0d };
            markerLineTemplate = new Polyline { Points = new PointCollection { new Point(6d, 0d), new Point(25d, 0d) }, Stroke = vSettings.chartTextBrush, StrokeThickness = 1d };
            tickTemplate = new Polyline { Points = new PointCollection { new Point(0d, 0d), new Point(0d, 6d) }, Stroke = vSettings.chartTextBrush, StrokeThickness = 1d };
            foreach (Line axis in new[] { valueAxis, topAxis })
            {
                axis.Stroke = vSettings.chartBrush;
                axis.StrokeThickness = 1d;
                axis.SetValue(Panel.ZIndexProperty, 90);
            }
            valueAxisLabel.Foreground = vSettings.chartTextBrush;
            topAxisLabel.Foreground = vSettings.chartTextBrush;

            for (int i = 0; i < KResults.Count; i++)
            {
                var point = new Ellipse { Width = 5d, Height = 5d, Fill = vSettings.chartTextBrush };
                point.SetValue(Panel.ZIndexProperty, 100);
                points.Add(point);
                if (i < KResults.Count - 1)
                {
                    gridLines.Add(new Line { Stroke = vSettings.chartBrush, StrokeThickness = 1d });
                }
                if (i % 2 == 1)
                {
                    var segment = new Line { Stroke = vSettings.chartTextBrush, StrokeThickness = 1.5 };
                    segment.SetValue(Panel.ZIndexProperty, 95);
                    segments.Add(segment);
                }
            }

            // The shapes made next are placed from the points and segments, and the segments'
            // depths decide which of them get a level line of their own.
            ApplySegments();
            SetRound();
            SetTopFlat();
            SetAxisY();
            SetAxisX();
            ApplyGridLines();
            DrawChartContent();
            CreateValueLabels();
            CreateLevelLines(mainLevelLines);
            CreatePointLabels();
            ArrangeRangeBar();
            Resize(pixelWidth, -segmentation, mainLevelLines);
        }

        private double ValueToX(double value)
        {
            return valuesPerPixel > 0 ? valueAxisX + value / valuesPerPixel : valueAxisX;
        }

        private double DepthToY(int index)
        {
            return -pixelsPerMetre * results[index].Z + chartTop;
        }

        /// <summary>The largest value reaches the chart's right edge.</summary>
        private void ApplySegments()
        {
            valuesPerPixel = GetMaxKx() / chartWidth;
        }

        /// <summary>Places the points.</summary>
        private void SetRound()
        {
            for (int i = 0; i < points.Count; i++)
            {
                Ellipse point = points[i];
                point.SetValue(Canvas.TopProperty, DepthToY(i) - point.Height / 2d);
                point.SetValue(Canvas.LeftProperty, ValueToX(getkx(i)) - point.Width / 2d);
            }
        }

        /// <summary>Places the segment of each pair, from its top result to its bottom result.</summary>
        private void SetTopFlat()
        {
            for (int i = 0; i < segments.Count; i++)
            {
                Line segment = segments[i];
                segment.X1 = ValueToX(getkx(2 * i));
                segment.Y1 = DepthToY(2 * i);
                segment.X2 = ValueToX(getkx(2 * i + 1));
                segment.Y2 = DepthToY(2 * i + 1);
            }
        }

        /// <summary>The value axis runs down from the top offset to the last point.</summary>
        private void SetAxisY()
        {
            valueAxis.X1 = valueAxisX;
            valueAxis.X2 = valueAxisX;
            valueAxis.Y1 = chartTop;
            valueAxis.Y2 = DepthToY(results.Count - 1);
        }

        /// <summary>The top axis runs along the top offset, from the chart's right edge back to the value axis.</summary>
        private void SetAxisX()
        {
            topAxis.X1 = valueAxisX + chartWidth;
            topAxis.X2 = valueAxisX;
            topAxis.Y1 = chartTop;
            topAxis.Y2 = chartTop;
        }

        private void ApplyLatexMarkers()
        {
            ArrangeShapes();
        }

        private void ApplyTicks()
        {
            PositionPointLabels();
        }

        private void ApplyAnotations(List<LevelLine> mainLevelLines)
        {
            PositionLevelLines(mainLevelLines);
        }

        /// <summary>Places the line from the value axis to each point.</summary>
        private void ApplyGridLines()
        {
            for (int i = 0; i < gridLines.Count; i++)
            {
                Line line = gridLines[i];
                line.X1 = valueAxisX;
                line.X2 = ValueToX(getkx(i));
                line.Y1 = DepthToY(i);
                line.Y2 = line.Y1;
            }
        }

        private void ApplyGridLabels()
        {
            PositionValueLabels();
        }

        private void ApplyAxisLabels(List<LevelLine> mainLevelLines, double minInterval)
        {
            ArrangeAxisLabels();
        }

        private void ApplyLegends()
        {
            setTipPosition();
        }

        private void ApplyFrame()
        {
            DrawFrame();
        }

        private void ApplyYScale()
        {
            ReDrawYScale();
        }

        private void ApplyIntermediateMarkers()
        {
            AddIntermediateMarkers();
        }

        private void ApplyEndMarker()
        {
            AddEndMarker();
        }

        private double GetLabelKx(int index)
        {
            return getkx(index);
        }

        /// <summary>The depth of the bottom of the given pair.</summary>
        private double GetPairBottomDepth(int pairIndex)
        {
            return results[2 * pairIndex + 1].Z;
        }

        private static void SetElementValue(DependencyObject element, DependencyProperty property, object value)
        {
            element.SetValue(property, value);
        }

        private static string FormatValue(double value, XElement unit)
        {
            return UnitsHelper.GetDisplay(value, unit);
        }
    }
}
