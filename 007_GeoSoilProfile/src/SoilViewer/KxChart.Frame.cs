/*
 * Builds the WPF shapes that frame the chart: horizontal guide lines, a value marker at the last
 * point, and rotated Y-scale ticks with label backgrounds. Each shape is placed from the
 * Canvas.Top and Canvas.Left already set on an element of points, offset by half that element's
 * height or by its width. The shapes are appended to shared lists, so the points must be
 * positioned before either method runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Linq;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        /// <summary>
        /// 绘制坐标系的辅助线、文字底色和分段数值
        /// </summary>
        private void DrawFrame()
        {
            int lineIndex = 0;
            // Visits odd indices and stops before the last element; with 6 points, a is 1 and 3.
            for (int a = 1; a < points.Count - 1; a += 2)
            {
                // 绘制坐标系的辅助线
                guideLines.Add(new Line());
                // Y1 and Y2 are equal, so the line is horizontal through the point's vertical
                // centre.
                guideLines.Last().SetValue(Line.Y1Property, (double)points[a].GetValue(Canvas.TopProperty) + points[a].Height / 2 + 0.05);
                guideLines.Last().SetValue(Line.Y2Property, (double)points[a].GetValue(Canvas.TopProperty) + points[a].Height / 2 + 0.05);
                // The line starts at the point's right edge and runs 51 units to the right.
                guideLines.Last().SetValue(Line.X1Property, (double)points[a].GetValue(Canvas.LeftProperty) + points[a].Width);
                guideLines.Last().SetValue(Line.X2Property, (double)points[a].GetValue(Canvas.LeftProperty) + points[a].Width + 51);
                guideLines.Last().Stroke = viewerSettings.chartTextBrush;
                guideLines.Last().StrokeThickness = 1;
                // ZIndex 100 lifts the line above elements left at the default of 0.
                guideLines[lineIndex].SetValue(Canvas.ZIndexProperty, 100);
                lineIndex++;
            }

            // 坐标文字底色
            markerHeads.Add(new Polygon());
            markerHeads.Last().Fill = markerHeadTemplate.Fill;
            markerHeads.Last().Stroke = markerHeadTemplate.Stroke;
            markerHeads.Last().StrokeThickness = 0;
            markerHeads.Last().SetValue(Canvas.ZIndexProperty, 100);
            // The label background is anchored to the last point only: at its vertical centre and
            // its right edge.
            markerHeads.Last().SetValue(Canvas.TopProperty, (double)points.Last().GetValue(Canvas.TopProperty) + points.Last().Height / 2 + 0.5);
            markerHeads.Last().SetValue(Canvas.LeftProperty, (double)points.Last().GetValue(Canvas.LeftProperty) + points.Last().Width);

            // 绘制坐标数数据
            markerLines.Add(new Polyline());
            markerLines.Last().Points = markerLineTemplate.Points;
            markerLines.Last().Stroke = markerLineTemplate.Stroke;
            markerLines.Last().StrokeThickness = markerLineTemplate.StrokeThickness;
            markerLines.Last().SetValue(Canvas.ZIndexProperty, 100);
            markerLines.Last().SetValue(Canvas.TopProperty, (double)points.Last().GetValue(Canvas.TopProperty) + points.Last().Height / 2 + 0.5);// 图元模式要调整
            // Placed one unit right of the background so the marker sits just inside it.
            markerLines.Last().SetValue(Canvas.LeftProperty, (double)points.Last().GetValue(Canvas.LeftProperty) + points.Last().Width + 1);
        }

        /// <summary>
        /// 绘制Y轴的刻度
        /// </summary>
        private void ReDrawYScale()
        {
            // A single rotation is shared by every head and tick, turning each 90 degrees
            // clockwise.
            RotateTransform rotate = new RotateTransform(90);
            int b = 0;

            // Unlike the loop in DrawFrame, this one reaches the last index when it is odd; with 6
            // points, a is 1, 3 and 5 while b is 0, 1 and 2.
            for (int a = 1; a < points.Count; a += 2, b++)
            {
                // 绘制坐标数文字
                scaleMarkerHeads.Add(new Polygon());
                // 文字视窗
                scaleMarkerHeads.Last().Fill = markerHeadTemplate.Fill;
                scaleMarkerHeads.Last().Stroke = markerHeadTemplate.Stroke;
                scaleMarkerHeads.Last().StrokeThickness = markerHeadTemplate.StrokeThickness;
                scaleMarkerHeads.Last().RenderTransform = rotate;
                scaleMarkerHeads[b].SetValue(Canvas.ZIndexProperty, 100);
                scaleMarkerHeads[b].SetValue(Canvas.TopProperty, (double)points[a].GetValue(Canvas.TopProperty) + points[a].Height / 2 + 0.5);
                // Sits 10 units left of the point's right edge, the same spot used for the tick
                // below.
                scaleMarkerHeads[b].SetValue(Canvas.LeftProperty, (double)points[a].GetValue(Canvas.LeftProperty) + points[a].Width - 10);

                // 绘制坐标数数据
                scaleTicks.Add(new Polyline());
                scaleTicks.Last().Points = tickTemplate.Points;
                scaleTicks.Last().Stroke = tickTemplate.Stroke;
                scaleTicks.Last().StrokeThickness = tickTemplate.StrokeThickness;
                scaleTicks.Last().RenderTransform = rotate;
                // ZIndex 200 draws the tick above its label background, which uses 100.
                scaleTicks[b].SetValue(Canvas.ZIndexProperty, 200);
                scaleTicks[b].SetValue(Canvas.TopProperty, (double)points[a].GetValue(Canvas.TopProperty) + points[a].Height / 2 + 0.5);
                scaleTicks[b].SetValue(Canvas.LeftProperty, (double)points[a].GetValue(Canvas.LeftProperty) + points[a].Width - 10);
            }
        }

    }
}
