/*
 * Builds arrow-style markers from the chart's point ellipses. Intermediate markers go beside every
 * second point, and an end marker, a tilted arrow and an end symbol go below the last point. Each
 * new head and line shares points and brushes with the template shapes and is appended to
 * markerHeads and markerLines, positioned from the point's Canvas.Top, Canvas.Left and size.
 * Nothing here adds the shapes to a panel.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;


namespace GeoSoilProfile.SoilViewer {
    public partial class KxChart {


private void AddIntermediateMarkers() {


int index; int pointIndex;


// index counts markers while pointIndex visits positions 1, 3, 5 and so on; with 6 points, markers
// attach to points 1, 3 and 5 at indices 0, 1 and 2. markerHeads[index] refers to the shape just
// added only when both lists start empty.
for (index = 0, pointIndex = 1; pointIndex < points.Count; index++, pointIndex += 2) {
var polygon = new Polygon();
polygon.Points = markerHeadTemplate.Points;
polygon.Fill = markerHeadTemplate.Fill;
polygon.StrokeThickness = 0;
markerHeads.Add (polygon);
markerHeads[index].SetValue(Panel.ZIndexProperty, 100);
// The head sits at the point's vertical centre plus half a pixel, just past its right edge.
markerHeads[index].SetValue(Canvas.TopProperty, (double)points[pointIndex].GetValue(Canvas.TopProperty) + points[pointIndex].Height / 2d + 0.5);
markerHeads[index].SetValue(Canvas.LeftProperty, (double)points[pointIndex].GetValue(Canvas.LeftProperty) + points[pointIndex].Width);


var polyline = new Polyline();
polyline.Points = markerLineTemplate.Points;
polyline.Stroke = markerLineTemplate.Stroke;
polyline.StrokeThickness = markerLineTemplate.StrokeThickness;
markerLines.Add (polyline);
markerLines[index].SetValue(Panel.ZIndexProperty, 100);
markerLines[index].SetValue(Canvas.TopProperty, (double)points[pointIndex].GetValue(Canvas.TopProperty) + points[pointIndex].Height / 2d + 0.5);
// The line starts one pixel to the right of its head.
markerLines[index].SetValue(Canvas.LeftProperty, (double)points[pointIndex].GetValue(Canvas.LeftProperty) + points[pointIndex].Width + 1d);
}
}


private void AddEndMarker() {


RotateTransform verticalRotation;
// Last throws on an empty points list, so at least one point is required.
Ellipse lastPoint = points.Last();
double lastTop = (double)lastPoint.GetValue(Canvas.TopProperty);
double lastLeft = (double)lastPoint.GetValue(Canvas.LeftProperty);


var polygon = new Polygon();
polygon.Points = markerHeadTemplate.Points;
polygon.Fill = markerHeadTemplate.Fill;
polygon.StrokeThickness = markerHeadTemplate.StrokeThickness;
markerHeads.Add (polygon);


var polyline = new Polyline();
polyline.Points = markerLineTemplate.Points;
polyline.Stroke = markerLineTemplate.Stroke;
polyline.StrokeThickness = markerLineTemplate.StrokeThickness;
markerLines.Add (polyline);


polygon.SetValue(Panel.ZIndexProperty, 100);
polygon.SetValue(Canvas.TopProperty, lastTop + lastPoint.Height);
polygon.SetValue(Canvas.LeftProperty, lastLeft + lastPoint.Width / 2d + 0.5);
// ZIndex 200 draws this line above its head.
polyline.SetValue(Panel.ZIndexProperty, 200);
polyline.SetValue(Canvas.TopProperty, lastTop + lastPoint.Height);
polyline.SetValue(Canvas.LeftProperty, lastLeft + lastPoint.Width / 2d + 0.5);


// One transform is shared by both shapes, turning them 90 degrees about their top-left corners so
// the marker points downward.
verticalRotation = new RotateTransform(90d);
polygon.RenderTransform = verticalRotation;
polyline.RenderTransform = verticalRotation;


var arrow = new Polygon();
arrow.Points = markerHeadTemplate.Points;
arrow.Fill = markerHeadTemplate.Fill;
arrow.StrokeThickness = 0;
markerHeads.Add (arrow);


endSymbol.StrokeThickness = 1d;
endSymbol.Stroke = markerHeadTemplate.Fill;
endSymbol.Data = Geometry.Parse(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(772));


arrow.SetValue(Panel.ZIndexProperty, 100);
// The arrow and endSymbol share this anchor: 15 below and 14 left of the last point's bottom
// centre.
arrow.SetValue(Canvas.TopProperty, lastTop + lastPoint.Height + 15d);
arrow.SetValue(Canvas.LeftProperty, lastLeft + lastPoint.Width / 2d + 0.5 - 14d);
arrow.RenderTransform = new RotateTransform(66.5);


endSymbol.SetValue(Panel.ZIndexProperty, 100);
endSymbol.SetValue(Canvas.TopProperty, lastTop + lastPoint.Height + 15d);
endSymbol.SetValue(Canvas.LeftProperty, lastLeft + lastPoint.Width / 2d + 0.5 - 14d);
}


}



}
