/*
 * Draws a pile with its dimensions as WPF shapes for a soil profile view: a cap and body, a dashed
 * axis with a ring at each support level, a width dimension under the tip, depth dimensions to the
 * right, and, when the head is not at level zero, a leader with the head level. Every vertical
 * position is a level times parentScale plus parentTopOffset, and the axis sits 25 units left of
 * the parent's horizontal centre. Initialize must run first: it stores the scale and offsets, then
 * builds the shapes in an order where each step reads positions that earlier steps set. GetShapes
 * hands the built elements to the caller, and Resize moves those same elements to a new scale and
 * offset without rebuilding them.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using GeoCommonUtils;
using GeoSoilProfile.Extensions.ExtensionBase;

namespace GeoSoilProfile.Extensions
{
    /// <summary>
    /// Keeps its shapes in fields so that Resize can move what Initialize built. Throughout, a test
    /// of hDepth2 against zero decides whether the second depth segment is built, placed and
    /// returned: that segment is the fifth depth line, the fourth text and the seventh dot.
    /// </summary>
    public class KxPile : IViewerExtension
    {
        /// <summary>
        /// Support levels are read by index: element 0 is the pile head and the last element is the
        /// tip. At least one element is needed, since index 0 and Last() are read with no check.
        /// </summary>
        public List<double> itemsSource;

        /// <summary>
        /// Supplies bPileSize, the two segment depths hDepth1 and hDepth2, and their counts
        /// aQuantity1 and aQuantity2; an hDepth2 of zero drops every second-segment shape.
        /// </summary>
        public PileParameters pileParameters;

        private double[] spareValues1;

        private double[] spareValues2;

        /// <summary>
        /// Together with parentTopOffset, turns a level into a canvas y as level * parentScale +
        /// parentTopOffset; both are set only by Initialize and Resize.
        /// </summary>
        private double parentScale;

        private double parentTopOffset;

        /// <summary>
        /// Canvas width; the axis x is parentWidth / 2 - 25.
        /// </summary>
        private double parentWidth;

        private Line axisLine;

        private Rectangle pileBody;

        private Rectangle pileCap;

        /// <summary>
        /// Holds one ring per entry of itemsSource, in the same order, so index i in both lists
        /// refers to the same level.
        /// </summary>
        private List<Ellipse> layerMarkers;

        /// <summary>
        /// Dots at the ends of dimension lines: 0 and 1 at the head, 2 and 3 at the tip, 4 and 5 on
        /// the width line, and 6 at the end of the first depth segment.
        /// </summary>
        private List<Ellipse> dimensionDots;

        /// <summary>
        /// Entry 0 is the width dimension line, entries 1 and 2 are the extension lines at the body
        /// edges, and entries 3 and 4 are the slanted ticks at each edge.
        /// </summary>
        private Line[] widthLines;

        private Line[] depthLines;

        private Line groundLeader;

        private Ellipse groundDot;

        /// <summary>
        /// Shows the negated head level next to the ground leader.
        /// </summary>
        private TextBlock levelText;

        /// <summary>
        /// Holds pile size, first-segment count and piece length, total depth, and second-segment
        /// count and piece length, in that order.
        /// </summary>
        private TextBlock[] dimensionTexts;

        /// <summary>
        /// Dash-dot pattern for the axis: 8 on, 3 off, 2 on, 3 off, in multiples of the stroke
        /// thickness.
        /// </summary>
        private DoubleCollection dashPattern;

        /// <summary>
        /// One rotation is shared by every vertical text. It turns text about its top-left corner,
        /// so rotated text rises upward from its Canvas.Top.
        /// </summary>
        private RotateTransform verticalTextTransform;

        private Brush fillBrush;

        private Brush axisBrush;

        private Brush lineBrush;

        /// <summary>
        /// Holds the size of the text last measured by MeasureText. Each call overwrites it, so
        /// callers read it right after measuring.
        /// </summary>
        private double textWidth;

        private double textHeight;

        /// <summary>
        /// The pile standing on the given support levels (negative downwards, the first at the
        /// pile head), drawn from Initialize on.
        /// </summary>
        public KxPile(List<double> itemsSource, PileParameters pileParameters)
        {
            this.itemsSource = itemsSource;
            this.pileParameters = pileParameters;
            // Axis, body and cap are made once here and reused by every Initialize, while the
            // other lines and texts are made anew on each Initialize.
            axisLine = new Line();
            pileBody = new Rectangle();
            pileCap = new Rectangle();
            layerMarkers = new List<Ellipse>();
            dimensionDots = new List<Ellipse>();
            // The array sizes fix the counts: five width lines, five depth lines and four texts.
            widthLines = new Line[5];
            depthLines = new Line[5];
            dimensionTexts = new TextBlock[4];
            dashPattern = new DoubleCollection { 8.0, 3.0, 2.0, 3.0 };
            verticalTextTransform = new RotateTransform(-90.0);
            fillBrush = Brushes.LightGray;
            axisBrush = Brushes.Black;
            lineBrush = Brushes.Black;
        }

        /// <summary>
        /// Returns the string stored under the given id. Here it supplies the numeric format
        /// strings and the text joined between a count and a length.
        /// </summary>
        private static string LookupString(int id)
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(id);
        }

        /// <summary>
        /// Measures the block's text with its font family, style, weight and stretch at a fixed
        /// size of 10. The result is stored in textWidth and textHeight rather than returned.
        /// </summary>
        private void MeasureText(TextBlock textBlock)
        {
            FormattedText formattedText = new FormattedText(
                textBlock.Text,
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(
                    textBlock.FontFamily,
                    textBlock.FontStyle,
                    textBlock.FontWeight,
                    textBlock.FontStretch
                ),
                10.0,
                textBlock.Foreground
            );
            textWidth = formattedText.Width;
            textHeight = formattedText.Height;
        }

        private void CreateAxisLine()
        {
            // The axis must be placed before anything else, because the markers, the pile and
            // every dimension take their x from axisLine.X1 and their head or tip y from Y1 and
            // Y2.
            StyleAxisLine();
            PlaceAxisLine();
        }

        private void StyleAxisLine()
        {
            axisLine.StrokeDashArray = dashPattern;
            axisLine.Stroke = axisBrush;
            // Z index 100 puts the axis above the pile cap and body, which use 99.
            axisLine.SetValue(Panel.ZIndexProperty, 100);
            axisLine.StrokeThickness = 1.0;
        }

        private void PlaceAxisLine()
        {
            // For parentWidth 400, levels -1 and -6, scale -20 and offset 30, the axis runs from
            // (175, 50) to (175, 150).
            axisLine.X1 = parentWidth / 2.0 - 25.0;
            axisLine.X2 = parentWidth / 2.0 - 25.0;
            axisLine.Y1 = itemsSource[0] * parentScale + parentTopOffset;
            axisLine.Y2 = itemsSource[itemsSource.Count - 1] * parentScale + parentTopOffset;
        }

        private void CreateLayerMarkers()
        {
            AddLayerMarkers();
            PlaceLayerMarkers();
        }

        private void AddLayerMarkers()
        {
            // Appends one ring per level. The list must be empty first, which Initialize ensures,
            // or repeated calls would pile up extra rings.
            for (int i = 0; i < itemsSource.Count; i++)
            {
                layerMarkers.Add(
                    new Ellipse
                    {
                        Width = 5.0,
                        Height = 5.0,
                        StrokeThickness = 0.5,
                        Stroke = axisBrush
                    }
                );
            }
        }

        private void PlaceLayerMarkers()
        {
            for (int i = 0; i < itemsSource.Count; i++)
            {
                layerMarkers[i].SetValue(Panel.ZIndexProperty, 100);
                // Canvas.Top and Left set the ellipse's top-left corner, so half its 5-unit size
                // is subtracted to centre it on the level's y and on the axis; a level y of 50
                // gives a top of 47.5.
                layerMarkers[i].SetValue(
                    Canvas.TopProperty,
                    itemsSource[i] * parentScale - layerMarkers[i].Height / 2.0 + parentTopOffset
                );
                layerMarkers[i].SetValue(
                    Canvas.LeftProperty,
                    axisLine.X1 - layerMarkers[i].Width / 2.0
                );
            }
        }

        private void CreatePile()
        {
            CreatePileCap();
            CreatePileBody();
        }

        private void CreatePileCap()
        {
            pileCap.Height = 18.0;
            pileCap.Width = 65.0;
            pileCap.Fill = fillBrush;
            pileCap.SetValue(Panel.ZIndexProperty, 99);
            // The 18-high cap ends exactly at the head y, where the body begins, and the 65-wide
            // cap is centred on the axis.
            pileCap.SetValue(
                Canvas.TopProperty,
                itemsSource[0] * parentScale + parentTopOffset - pileCap.Height
            );
            pileCap.SetValue(Canvas.LeftProperty, axisLine.X1 - pileCap.Width / 2.0);
        }

        private void CreatePileBody()
        {
            // Height is the head-to-last-level span in canvas units plus 0.5. With levels -1 and
            // -6 and scale -20 that is (-6 + 1) * -20 + 0.5 = 100.5.
            pileBody.Height = (itemsSource.Last() - itemsSource[0]) * parentScale + 0.5;
            pileBody.Width = 27.0;
            pileBody.Fill = fillBrush;
            pileBody.SetValue(Panel.ZIndexProperty, 99);
            pileBody.SetValue(Canvas.TopProperty, itemsSource[0] * parentScale + parentTopOffset);
            // The 27-wide body is centred on the axis.
            pileBody.SetValue(Canvas.LeftProperty, axisLine.X1 - pileBody.Width / 2.0);
        }

        private void CreateWidthDimension()
        {
            // New lines are made on every call, replacing whatever an earlier Initialize stored in
            // the array.
            widthLines[0] = new Line();
            widthLines[0].Stroke = lineBrush;
            widthLines[0].StrokeThickness = 1.0;
            widthLines[1] = new Line();
            widthLines[1].Stroke = lineBrush;
            widthLines[1].StrokeThickness = 1.0;
            widthLines[2] = new Line();
            widthLines[2].Stroke = lineBrush;
            widthLines[2].StrokeThickness = 1.0;
            widthLines[3] = new Line();
            widthLines[3].Stroke = lineBrush;
            widthLines[3].StrokeThickness = 0.5;
            widthLines[4] = new Line();
            widthLines[4].Stroke = lineBrush;
            widthLines[4].StrokeThickness = 0.5;
            widthLines[4].SnapsToDevicePixels = true;
            widthLines[0].SetValue(Panel.ZIndexProperty, 99);
            widthLines[1].SetValue(Panel.ZIndexProperty, 99);
            widthLines[2].SetValue(Panel.ZIndexProperty, 99);
            widthLines[3].SetValue(Panel.ZIndexProperty, 99);
            widthLines[4].SetValue(Panel.ZIndexProperty, 99);

            // Reads back positions set by CreatePile and PlaceLayerMarkers, so those must run
            // first. baseTop is the top of the last ring, which is 2.5 above the tip y.
            double bodyLeft = (double)pileBody.GetValue(Canvas.LeftProperty);
            double baseTop = (double)layerMarkers.Last().GetValue(Canvas.TopProperty);

            // The dimension line lies 30 below baseTop and overhangs each body edge by 5. The
            // extension lines run from 15 to 35 below baseTop, and each tick slants from 33 up to
            // 26, crossing the dimension line.
            widthLines[0].X1 = bodyLeft - 5.0;
            widthLines[0].X2 = bodyLeft + pileBody.Width + 5.0;
            widthLines[0].Y1 = baseTop + 30.0;
            widthLines[0].Y2 = baseTop + 30.0;
            widthLines[1].X1 = bodyLeft + 1.0;
            widthLines[1].X2 = bodyLeft + 1.0;
            widthLines[1].Y1 = baseTop + 15.0;
            widthLines[1].Y2 = baseTop + 35.0;
            widthLines[2].X1 = bodyLeft + pileBody.Width;
            widthLines[2].X2 = bodyLeft + pileBody.Width;
            widthLines[2].Y1 = baseTop + 15.0;
            widthLines[2].Y2 = baseTop + 35.0;
            widthLines[3].X1 = bodyLeft - 2.0;
            widthLines[3].X2 = bodyLeft + 4.0;
            widthLines[3].Y1 = baseTop + 33.0;
            widthLines[3].Y2 = baseTop + 26.0;
            widthLines[4].X1 = bodyLeft + pileBody.Width - 3.0;
            widthLines[4].X2 = bodyLeft + pileBody.Width + 3.0;
            widthLines[4].Y1 = baseTop + 33.0;
            widthLines[4].Y2 = baseTop + 26.0;
        }

        private void CreateDepthDimension()
        {
            depthLines[0] = new Line();
            depthLines[0].Stroke = lineBrush;
            depthLines[0].StrokeThickness = 1.0;
            depthLines[0].SetValue(Panel.ZIndexProperty, 100);
            depthLines[1] = new Line();
            depthLines[1].Stroke = lineBrush;
            depthLines[1].StrokeThickness = 1.0;
            depthLines[1].SetValue(Panel.ZIndexProperty, 100);
            depthLines[2] = new Line();
            depthLines[2].Stroke = lineBrush;
            depthLines[2].StrokeThickness = 1.0;
            depthLines[2].SetValue(Panel.ZIndexProperty, 100);
            depthLines[3] = new Line();
            depthLines[3].Stroke = lineBrush;
            depthLines[3].StrokeThickness = 1.0;
            depthLines[3].SetValue(Panel.ZIndexProperty, 100);

            // Both vertical lines reach 5 above the head and 10 below the tip. The tip line starts
            // 30 right of the axis and the head line starts 50 right, and both end 100 right.
            depthLines[0].X1 = axisLine.X1 + 60.0;
            depthLines[0].X2 = axisLine.X2 + 60.0;
            depthLines[0].Y1 = axisLine.Y1 - 5.0;
            depthLines[0].Y2 = axisLine.Y2 + 10.0;
            depthLines[1].X1 = axisLine.X1 + 90.0;
            depthLines[1].X2 = axisLine.X2 + 90.0;
            depthLines[1].Y1 = axisLine.Y1 - 5.0;
            depthLines[1].Y2 = axisLine.Y2 + 10.0;
            depthLines[2].X1 = axisLine.X1 + 30.0;
            depthLines[2].X2 = axisLine.X1 + 100.0;
            depthLines[2].Y1 = axisLine.Y2;
            depthLines[2].Y2 = axisLine.Y2;
            depthLines[3].X1 = axisLine.X1 + 50.0;
            depthLines[3].X2 = axisLine.X1 + 100.0;
            depthLines[3].Y1 = axisLine.Y1;
            depthLines[3].Y2 = axisLine.Y1;

            // With no second segment, depthLines[4] stays null; GetShapes and Resize test hDepth2
            // the same way before touching it.
            if (pileParameters.hDepth2 == 0.0)
            {
                return;
            }

            depthLines[4] = new Line();
            depthLines[4].Stroke = lineBrush;
            depthLines[4].StrokeThickness = 1.0;
            depthLines[4].SetValue(Panel.ZIndexProperty, 100);
            depthLines[4].X1 = axisLine.X1 + 30.0;
            depthLines[4].X2 = axisLine.X1 + 70.0;
            // The segment end lies hDepth1 below the head level: with head -1, hDepth1 2, scale
            // -20 and offset 30, y = (-1 - 2) * -20 + 30 = 90.
            depthLines[4].Y1 = (itemsSource[0] - pileParameters.hDepth1) * parentScale + parentTopOffset;
            depthLines[4].Y2 = depthLines[4].Y1;
        }

        private void CreateGroundLevelMarker()
        {
            groundLeader = new Line();
            groundLeader.Stroke = lineBrush;
            groundLeader.StrokeThickness = 1.0;
            groundLeader.SetValue(Panel.ZIndexProperty, 100);
            // The leader shares its x with the second vertical depth line and runs from
            // parentTopOffset, which is the y of level zero, to the head.
            groundLeader.X1 = axisLine.X1 + 90.0;
            groundLeader.X2 = axisLine.X2 + 90.0;
            groundLeader.Y1 = parentTopOffset;
            groundLeader.Y2 = axisLine.Y1;

            groundDot = new Ellipse
            {
                Width = 3.0,
                Height = 3.0,
                Fill = lineBrush
            };
            groundDot.SetValue(Panel.ZIndexProperty, 100);
            // Subtracting the radius centres the 3-unit dot on the leader's level-zero end.
            double radius = groundDot.Width / 2.0;
            groundDot.SetValue(Canvas.TopProperty, parentTopOffset - radius);
            groundDot.SetValue(Canvas.LeftProperty, axisLine.X1 + 90.0 - radius);

            levelText = new TextBlock();
            levelText.FontSize = 11.0;
            levelText.Foreground = lineBrush;
            levelText.SetValue(Panel.ZIndexProperty, 100);
            levelText.SnapsToDevicePixels = true;
            // The text shows the head level negated, so a head at -1.5 reads 1.5 before
            // formatting. When IsMetricStructureDimension is false, the value is also divided by
            // 0.30487 and a different format id is used.
            if (!ProjectProperties.GetThis.IsMetricStructureDimension)
            {
                double levelInFeet = -itemsSource[0] / 0.30487;
                levelText.Text = levelInFeet.ToString(
                    LookupString(1160),
                    CultureInfo.CurrentUICulture.NumberFormat
                );
            }
            else
            {
                double level = -itemsSource[0];
                levelText.Text = level.ToString(
                    LookupString(1174),
                    CultureInfo.CurrentUICulture.NumberFormat
                );
            }
            // The text is measured before placing. Its rotated width becomes its vertical extent,
            // and adding half of it to the midpoint between level zero and the head centres it
            // there; a midpoint of 40 and a width of 24 give a top of 52, so the text spans 28 to
            // 52.
            MeasureText(levelText);
            levelText.RenderTransform = verticalTextTransform;
            levelText.SetValue(Canvas.LeftProperty, axisLine.X1 + 75.0);
            levelText.SetValue(
                Canvas.TopProperty,
                parentTopOffset + itemsSource[0] * parentScale / 2.0 + textWidth / 2.0
            );
        }

        private void CreateDimensionTexts()
        {
            // All four texts are built and filled even when hDepth2 is zero; the fourth is then
            // neither placed nor returned by GetShapes.
            for (int i = 0; i < 4; i++)
            {
                dimensionTexts[i] = new TextBlock();
                dimensionTexts[i].FontSize = 11.0;
                dimensionTexts[i].Foreground = lineBrush;
                dimensionTexts[i].SetValue(Panel.ZIndexProperty, 100);
                dimensionTexts[i].SnapsToDevicePixels = true;
            }

            // Each piece length is the segment depth divided by its count: an hDepth1 of 6 over an
            // aQuantity1 of 4 gives 1.5.
            double segmentLength1 = pileParameters.hDepth1 / pileParameters.aQuantity1;
            double segmentLength2 = pileParameters.hDepth2 / pileParameters.aQuantity2;
            NumberFormatInfo numberFormat = CultureInfo.CurrentUICulture.NumberFormat;

            // Both branches build the same four texts. The other branch divides each length by
            // 0.30487 before formatting and uses its own format ids.
            if (ProjectProperties.GetThis.IsMetricStructureDimension)
            {
                dimensionTexts[0].Text = pileParameters.bPileSize.ToString(LookupString(1188), numberFormat);
                dimensionTexts[1].Text = string.Concat(
                    pileParameters.aQuantity1,
                    LookupString(1202),
                    segmentLength1.ToString(LookupString(1212), numberFormat)
                );
                // The total depth comes from hDepth1 + hDepth2, not from the levels in
                // itemsSource.
                double totalDepth = pileParameters.hDepth1 + pileParameters.hDepth2;
                dimensionTexts[2].Text = totalDepth.ToString(LookupString(1226), numberFormat);
                dimensionTexts[3].Text = string.Concat(
                    pileParameters.aQuantity2,
                    LookupString(1240),
                    segmentLength2.ToString(LookupString(1250), numberFormat)
                );
            }
            else
            {
                double sizeInFeet = pileParameters.bPileSize / 0.30487;
                dimensionTexts[0].Text = sizeInFeet.ToString(LookupString(1264), numberFormat);
                double segmentInFeet1 = segmentLength1 / 0.30487;
                dimensionTexts[1].Text = string.Concat(
                    pileParameters.aQuantity1,
                    LookupString(1278),
                    segmentInFeet1.ToString(LookupString(1288), numberFormat)
                );
                double totalDepthInFeet = (pileParameters.hDepth1 + pileParameters.hDepth2) / 0.30487;
                dimensionTexts[2].Text = totalDepthInFeet.ToString(LookupString(1302), numberFormat);
                double segmentInFeet2 = segmentLength2 / 0.30487;
                dimensionTexts[3].Text = string.Concat(
                    pileParameters.aQuantity2,
                    LookupString(1316),
                    segmentInFeet2.ToString(LookupString(1326), numberFormat)
                );
            }

            MeasureText(dimensionTexts[0]);
            // widthLines[0].X1 + 5 is the body's left edge, so this centres the text over the
            // body: a body left of 161.5, width 27 and text width 20 give 161.5 + 13.5 - 10 = 165.
            dimensionTexts[0].SetValue(
                Canvas.LeftProperty,
                widthLines[0].X1 + 5.0 + pileBody.Width / 2.0 - textWidth / 2.0
            );
            dimensionTexts[0].SetValue(Canvas.TopProperty, widthLines[0].Y1 - 15.0);

            MeasureText(dimensionTexts[1]);
            // Texts 1 to 3 turn vertical and stand 45 or 75 right of the axis, between the
            // dimension lines. Each top is the segment's midpoint y plus half the text width,
            // which centres the rotated text on that midpoint.
            dimensionTexts[1].RenderTransform = verticalTextTransform;
            dimensionTexts[1].SetValue(Canvas.LeftProperty, axisLine.X1 + 45.0);
            // Midpoint of the first segment: the head y plus half of -hDepth1 * parentScale.
            dimensionTexts[1].SetValue(
                Canvas.TopProperty,
                parentTopOffset
                    + -pileParameters.hDepth1 * parentScale / 2.0
                    + itemsSource[0] * parentScale
                    + textWidth / 2.0
            );

            MeasureText(dimensionTexts[2]);
            dimensionTexts[2].RenderTransform = verticalTextTransform;
            dimensionTexts[2].SetValue(Canvas.LeftProperty, axisLine.X1 + 75.0);
            // Midpoint between the head and the last level, which is the whole pile.
            dimensionTexts[2].SetValue(
                Canvas.TopProperty,
                parentTopOffset
                    + (itemsSource.Last() - itemsSource[0]) * parentScale / 2.0
                    + itemsSource[0] * parentScale
                    + textWidth / 2.0
            );

            if (pileParameters.hDepth2 == 0.0)
            {
                return;
            }

            MeasureText(dimensionTexts[3]);
            dimensionTexts[3].RenderTransform = verticalTextTransform;
            dimensionTexts[3].SetValue(Canvas.LeftProperty, axisLine.X1 + 45.0);
            // Midpoint of the second segment, which starts hDepth1 below the head and is hDepth2
            // long.
            dimensionTexts[3].SetValue(
                Canvas.TopProperty,
                parentTopOffset
                    + -pileParameters.hDepth1 * parentScale
                    + -pileParameters.hDepth2 * parentScale / 2.0
                    + itemsSource[0] * parentScale
                    + textWidth / 2.0
            );
        }

        private void CreateDimensionDots()
        {
            // Seven dots are always made, but the seventh is placed, and returned by GetShapes,
            // only when hDepth2 is nonzero.
            for (int i = 0; i < 7; i++)
            {
                Ellipse dot = new Ellipse();
                dot.Width = 3.0;
                dot.Height = 3.0;
                dot.Fill = lineBrush;
                dimensionDots.Add(dot);
            }
            for (int i = 0; i < 7; i++)
            {
                dimensionDots[i].SetValue(Panel.ZIndexProperty, 100);
            }

            // Each dot is centred on a line end by subtracting the radius. Dots 0 and 1 sit at the
            // head on the two vertical depth lines, 2 and 3 at the tip, and 4 and 5 where the
            // extension lines meet the width line.
            double radius = dimensionDots[0].Width / 2.0;
            dimensionDots[0].SetValue(
                Canvas.TopProperty,
                parentTopOffset + itemsSource[0] * parentScale - radius
            );
            dimensionDots[1].SetValue(
                Canvas.TopProperty,
                parentTopOffset + itemsSource[0] * parentScale - radius
            );
            dimensionDots[2].SetValue(Canvas.TopProperty, depthLines[2].Y1 - radius);
            dimensionDots[3].SetValue(Canvas.TopProperty, depthLines[2].Y1 - radius);
            dimensionDots[4].SetValue(Canvas.TopProperty, widthLines[0].Y1 - radius);
            dimensionDots[5].SetValue(Canvas.TopProperty, widthLines[0].Y1 - radius);
            dimensionDots[0].SetValue(Canvas.LeftProperty, depthLines[0].X1 - radius);
            dimensionDots[1].SetValue(Canvas.LeftProperty, depthLines[1].X1 - radius);
            dimensionDots[2].SetValue(Canvas.LeftProperty, depthLines[0].X1 - radius);
            dimensionDots[3].SetValue(Canvas.LeftProperty, depthLines[1].X1 - radius);
            dimensionDots[4].SetValue(Canvas.LeftProperty, widthLines[1].X1 - radius);
            dimensionDots[5].SetValue(Canvas.LeftProperty, widthLines[2].X1 - radius);

            if (pileParameters.hDepth2 == 0.0)
            {
                return;
            }

            dimensionDots[6].SetValue(
                Canvas.TopProperty,
                parentTopOffset + (itemsSource[0] - pileParameters.hDepth1) * parentScale - radius
            );
            dimensionDots[6].SetValue(Canvas.LeftProperty, depthLines[0].X1 - radius);
        }

        /// <summary>
        /// Valid only after Initialize, which fills the line and text arrays. Each call builds a
        /// new list that holds the same element instances, not copies.
        /// </summary>
        public List<FrameworkElement> GetShapes()
        {
            List<FrameworkElement> shapes = new List<FrameworkElement>();
            shapes.Add(axisLine);
            shapes.Add(pileCap);
            shapes.Add(pileBody);
            for (int i = 0; i < layerMarkers.Count; i++)
            {
                shapes.Add(layerMarkers[i]);
            }
            // Adds the dimension line and the two extension lines.
            for (int i = 0; i < 3; i++)
            {
                shapes.Add(widthLines[i]);
            }
            // groundLeader is null unless the last Initialize drew the ground marker, so this test
            // alone decides whether the leader, dot and level text are listed.
            if (groundLeader != null)
            {
                shapes.Add(groundLeader);
                shapes.Add(groundDot);
                shapes.Add(levelText);
            }
            // With a single segment, the last entry of each group is left out: depthLines[4],
            // which is null, dimensionTexts[3] and dimensionDots[6]. Otherwise five lines, four
            // texts and seven dots are listed.
            if (pileParameters.hDepth2 == 0.0)
            {
                for (int i = 0; i < depthLines.Length - 1; i++)
                {
                    shapes.Add(depthLines[i]);
                }
                for (int i = 0; i < dimensionTexts.Length - 1; i++)
                {
                    shapes.Add(dimensionTexts[i]);
                }
                for (int i = 0; i < dimensionDots.Count - 1; i++)
                {
                    shapes.Add(dimensionDots[i]);
                }
            }
            else
            {
                for (int i = 0; i < depthLines.Length; i++)
                {
                    shapes.Add(depthLines[i]);
                }
                for (int i = 0; i < dimensionTexts.Length; i++)
                {
                    shapes.Add(dimensionTexts[i]);
                }
                for (int i = 0; i < dimensionDots.Count; i++)
                {
                    shapes.Add(dimensionDots[i]);
                }
            }
            return shapes;
        }

        /// <summary>
        /// Rebuilds every shape for a new scale and offset. It can run again, since it empties the
        /// marker and dot lists and nulls the ground marker before building.
        /// </summary>
        public void Initialize(double _parentWidth, double _parentTopOffset, double _parentScale)
        {
            // The lists must be emptied because the Add methods append, while later steps index
            // from zero and read Last(). Without this, a second call would place only the old
            // rings and measure from a ring that was never placed.
            for (int i = layerMarkers.Count; i > 0; i--)
            {
                layerMarkers.RemoveAt(i - 1);
            }
            for (int i = dimensionDots.Count; i > 0; i--)
            {
                dimensionDots.RemoveAt(i - 1);
            }
            // Cleared so that GetShapes leaves out a ground marker from an earlier call when the
            // head is now at level zero.
            groundLeader = null;
            groundDot = null;
            parentScale = _parentScale;
            parentTopOffset = _parentTopOffset;
            parentWidth = _parentWidth;
            // Order matters: each step reads positions set by the ones before it, and the ground
            // marker also reads the axis.
            CreateAxisLine();
            CreateLayerMarkers();
            CreatePile();
            CreateWidthDimension();
            CreateDepthDimension();
            CreateDimensionTexts();
            CreateDimensionDots();
            // A head at exactly level zero gets no ground marker, since its leader would run from
            // parentTopOffset to the same y.
            if (itemsSource[0] != 0.0)
            {
                CreateGroundLevelMarker();
            }
        }

        /// <summary>
        /// Moves the shapes built by Initialize to a new scale and offset without creating any;
        /// texts keep their content and rotation. It relies on itemsSource keeping its length, on
        /// hDepth2 and the head level being as they were at Initialize, and on depthLines[4] and
        /// the ground marker existing only if those values called for them then.
        /// </summary>
        public void Resize(double _parentWidth, double _parentTopOffset, double _parentScale)
        {
            parentWidth = _parentWidth;
            parentTopOffset = _parentTopOffset;
            parentScale = _parentScale;

            axisLine.X1 = parentWidth / 2.0 - 25.0;
            axisLine.X2 = parentWidth / 2.0 - 25.0;
            axisLine.Y1 = itemsSource[0] * parentScale + parentTopOffset;
            axisLine.Y2 = itemsSource[itemsSource.Count - 1] * parentScale + parentTopOffset;

            for (int i = 0; i < itemsSource.Count; i++)
            {
                layerMarkers[i].SetValue(
                    Canvas.TopProperty,
                    itemsSource[i] * parentScale - layerMarkers[i].Height / 2.0 + parentTopOffset
                );
                layerMarkers[i].SetValue(
                    Canvas.LeftProperty,
                    axisLine.X1 - layerMarkers[i].Width / 2.0
                );
            }

            // Height is the head-to-last-level span in canvas units plus 2.5.
            pileBody.Height = (itemsSource.Last() - itemsSource[0]) * parentScale + 2.5;
            pileCap.SetValue(Canvas.LeftProperty, axisLine.X1 - pileCap.Width / 2.0);
            pileCap.SetValue(
                Canvas.TopProperty,
                itemsSource[0] * parentScale + parentTopOffset - pileCap.Height
            );
            pileBody.SetValue(Canvas.LeftProperty, axisLine.X1 - pileBody.Width / 2.0);
            pileBody.SetValue(Canvas.TopProperty, itemsSource[0] * parentScale + parentTopOffset);

            // radius comes from dot 0, since every dot is 3 units wide. bodyLeft and baseTop must
            // be read after the body and rings have been moved above.
            double radius = dimensionDots[0].Width / 2.0;
            double bodyLeft = (double)pileBody.GetValue(Canvas.LeftProperty);
            double baseTop = (double)layerMarkers.Last().GetValue(Canvas.TopProperty);

            // The width and depth lines keep the offsets they got at creation, recomputed from the
            // new body edge, ring top and axis.
            widthLines[0].X1 = bodyLeft - 5.0;
            widthLines[0].X2 = bodyLeft + pileBody.Width + 5.0;
            widthLines[1].X1 = bodyLeft + 1.0;
            widthLines[1].X2 = bodyLeft + 1.0;
            widthLines[2].X1 = bodyLeft + pileBody.Width;
            widthLines[2].X2 = bodyLeft + pileBody.Width;
            widthLines[3].X1 = bodyLeft - 2.0;
            widthLines[3].X2 = bodyLeft + 4.0;
            widthLines[4].X1 = bodyLeft + pileBody.Width - 3.0;
            widthLines[4].X2 = bodyLeft + pileBody.Width + 3.0;
            widthLines[0].Y1 = baseTop + 30.0;
            widthLines[0].Y2 = baseTop + 30.0;
            widthLines[1].Y1 = baseTop + 15.0;
            widthLines[1].Y2 = baseTop + 35.0;
            widthLines[2].Y1 = baseTop + 15.0;
            widthLines[2].Y2 = baseTop + 35.0;
            widthLines[3].Y1 = baseTop + 33.0;
            widthLines[3].Y2 = baseTop + 26.0;
            widthLines[4].Y1 = baseTop + 33.0;
            widthLines[4].Y2 = baseTop + 26.0;

            depthLines[0].Y1 = axisLine.Y1 - 5.0;
            depthLines[0].Y2 = axisLine.Y2 + 10.0;
            depthLines[1].Y1 = axisLine.Y1 - 5.0;
            depthLines[1].Y2 = axisLine.Y2 + 10.0;
            depthLines[2].Y1 = axisLine.Y2;
            depthLines[2].Y2 = axisLine.Y2;
            depthLines[3].Y1 = axisLine.Y1;
            depthLines[3].Y2 = axisLine.Y1;
            depthLines[0].X1 = axisLine.X1 + 60.0;
            depthLines[0].X2 = axisLine.X2 + 60.0;
            depthLines[1].X1 = axisLine.X1 + 90.0;
            depthLines[1].X2 = axisLine.X2 + 90.0;
            depthLines[2].X1 = axisLine.X1 + 30.0;
            depthLines[2].X2 = axisLine.X1 + 100.0;
            depthLines[3].X1 = axisLine.X1 + 50.0;
            depthLines[3].X2 = axisLine.X1 + 100.0;

            // Second-segment shapes are moved only if they were built; the formulas match
            // CreateDepthDimension, CreateDimensionTexts and CreateDimensionDots.
            if (pileParameters.hDepth2 != 0.0)
            {
                depthLines[4].X1 = axisLine.X1 + 30.0;
                depthLines[4].X2 = axisLine.X1 + 70.0;
                depthLines[4].Y1 = (itemsSource[0] - pileParameters.hDepth1) * parentScale + parentTopOffset;
                depthLines[4].Y2 = depthLines[4].Y1;

                MeasureText(dimensionTexts[3]);
                dimensionTexts[3].SetValue(Canvas.LeftProperty, axisLine.X1 + 45.0);
                dimensionTexts[3].SetValue(
                    Canvas.TopProperty,
                    parentTopOffset
                        + -pileParameters.hDepth1 * parentScale
                        + -pileParameters.hDepth2 * parentScale / 2.0
                        + itemsSource[0] * parentScale
                        + textWidth / 2.0
                );

                dimensionDots[6].SetValue(
                    Canvas.TopProperty,
                    parentTopOffset + (itemsSource[0] - pileParameters.hDepth1) * parentScale - radius
                );
                dimensionDots[6].SetValue(Canvas.LeftProperty, depthLines[0].X1 - radius);
            }

            // Each text is measured again before placing, because textWidth holds whatever was
            // measured last.
            MeasureText(dimensionTexts[0]);
            dimensionTexts[0].SetValue(
                Canvas.LeftProperty,
                widthLines[0].X1 + 5.0 + pileBody.Width / 2.0 - textWidth / 2.0
            );
            dimensionTexts[0].SetValue(Canvas.TopProperty, widthLines[0].Y1 - 15.0);

            MeasureText(dimensionTexts[1]);
            dimensionTexts[1].SetValue(Canvas.LeftProperty, axisLine.X1 + 45.0);
            dimensionTexts[1].SetValue(
                Canvas.TopProperty,
                parentTopOffset
                    + -pileParameters.hDepth1 * parentScale / 2.0
                    + itemsSource[0] * parentScale
                    + textWidth / 2.0
            );

            MeasureText(dimensionTexts[2]);
            dimensionTexts[2].SetValue(Canvas.LeftProperty, axisLine.X1 + 75.0);
            dimensionTexts[2].SetValue(
                Canvas.TopProperty,
                parentTopOffset
                    + (itemsSource.Last() - itemsSource[0]) * parentScale / 2.0
                    + itemsSource[0] * parentScale
                    + textWidth / 2.0
            );

            dimensionDots[0].SetValue(
                Canvas.TopProperty,
                parentTopOffset + itemsSource[0] * parentScale - radius
            );
            dimensionDots[1].SetValue(
                Canvas.TopProperty,
                parentTopOffset + itemsSource[0] * parentScale - radius
            );
            dimensionDots[2].SetValue(Canvas.TopProperty, depthLines[2].Y1 - radius);
            dimensionDots[3].SetValue(Canvas.TopProperty, depthLines[2].Y1 - radius);
            dimensionDots[4].SetValue(Canvas.TopProperty, widthLines[0].Y1 - radius);
            dimensionDots[5].SetValue(Canvas.TopProperty, widthLines[0].Y1 - radius);
            dimensionDots[0].SetValue(Canvas.LeftProperty, depthLines[0].X1 - radius);
            dimensionDots[1].SetValue(Canvas.LeftProperty, depthLines[1].X1 - radius);
            dimensionDots[2].SetValue(Canvas.LeftProperty, depthLines[0].X1 - radius);
            dimensionDots[3].SetValue(Canvas.LeftProperty, depthLines[1].X1 - radius);
            dimensionDots[4].SetValue(Canvas.LeftProperty, widthLines[1].X1 - radius);
            dimensionDots[5].SetValue(Canvas.LeftProperty, widthLines[2].X1 - radius);

            // No ground marker exists for a head at level zero, so the move stops here.
            if (itemsSource[0] == 0.0)
            {
                return;
            }

            groundLeader.X1 = axisLine.X1 + 90.0;
            groundLeader.X2 = axisLine.X2 + 90.0;
            groundLeader.Y1 = parentTopOffset;
            groundLeader.Y2 = axisLine.Y1;
            groundDot.SetValue(Canvas.TopProperty, parentTopOffset - radius);
            groundDot.SetValue(Canvas.LeftProperty, axisLine.X1 + 90.0 - radius);
            // Same placement as in CreateGroundLevelMarker: half the text width below the midpoint
            // between level zero and the head.
            MeasureText(levelText);
            levelText.SetValue(Canvas.LeftProperty, axisLine.X1 + 75.0);
            levelText.SetValue(
                Canvas.TopProperty,
                parentTopOffset + itemsSource[0] * parentScale / 2.0 + textWidth / 2.0
            );
        }
    }
}
