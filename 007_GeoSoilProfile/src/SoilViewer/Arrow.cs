/*
 * Builds a two-headed arrow as WPF shapes: a line for the body plus a filled triangle at each end.
 * The constructor sets the endpoints, the brush from the viewer settings and a thickness of 1.
 * Here the heads are rebuilt from the line's current endpoints each time shapes are requested, so
 * they follow the latest position. Subclasses can only create it through the protected
 * constructor, and can override positioning, head geometry and the shape list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls;

namespace GeoSoilProfile.SoilViewer
{
    public class Arrow
    {
        // Arrow's graphic items
        protected Line arrowBody;
        protected Polygon arrowFirstHead;
        protected Polygon arrowSecondHead;

        /// <summary>
        /// Head size unit: each head reaches 2.5 times this along the body and this much to each
        /// side, so the default 2 gives heads 5 long and 4 wide.
        /// </summary>
        protected double arrowHeadMagicSizeField;

        /// <summary>
        /// The virtual SetPosition runs here, before any subclass constructor body.
        /// </summary>
        protected Arrow(double X1, double Y1, double X2, double Y2, ViewerSettings vSettings)
        {
            arrowBody = new Line();
            arrowFirstHead = new Polygon();
            arrowSecondHead = new Polygon();
            arrowHeadMagicSizeField = 2;
            SetPosition(X1, Y1, X2, Y2);
            SetStroke(vSettings.arrowBrush);
            SetStrokeThickness(1);
        }

        protected virtual void SetPosition(double X1, double Y1, double X2, double Y2)
        {
            arrowBody.X1 = X1;
            arrowBody.Y1 = Y1;
            arrowBody.X2 = X2;
            arrowBody.Y2 = Y2;
        }

        public void SetStrokeThickness(int newThickness)
        {
            arrowFirstHead.StrokeThickness = newThickness;
            arrowSecondHead.StrokeThickness = newThickness;
            arrowBody.StrokeThickness = newThickness;
        }

        public void SetStroke(SolidColorBrush newStroke)
        {
            arrowBody.Stroke = newStroke;
            arrowFirstHead.Stroke = newStroke;
            arrowSecondHead.Stroke = newStroke;
            // Fill uses the same brush as the outline, so the heads draw solid.
            arrowFirstHead.Fill = newStroke;
            arrowSecondHead.Fill = newStroke;
        }

        protected virtual void CalculateArrow()
        {
            double angle;
            double sinAngle;
            double cosAngle;

            Point ah1;
            Point ah2;
            Point mid;

            // Clearing first keeps repeated calls from adding points to the old triangles.
            arrowFirstHead.Points.Clear();
            arrowSecondHead.Points.Clear();

            // The angle points from end 2 back toward end 1, so cosAngle and sinAngle give a unit
            // step into the body from the X2,Y2 end. Example: (0,0) to (10,0) gives angle π, cos
            // -1, sin 0.
            angle = Math.Atan2(arrowBody.Y1 - arrowBody.Y2, arrowBody.X1 - arrowBody.X2);
            sinAngle = Math.Sin(angle);
            cosAngle = Math.Cos(angle);

            // With that example, the base corners are (5,-2) and (5,2) and the tip is (10,0),
            // making a head 5 long and 4 wide.
            ah1 = new Point(arrowBody.X2 + (arrowHeadMagicSizeField * 2.5 * cosAngle - arrowHeadMagicSizeField * sinAngle),
                                    arrowBody.Y2 + (arrowHeadMagicSizeField * 2.5 * sinAngle + arrowHeadMagicSizeField * cosAngle));
            mid = new Point(arrowBody.X2, arrowBody.Y2);
            ah2 = new Point(arrowBody.X2 + (arrowHeadMagicSizeField * 2.5 * cosAngle + arrowHeadMagicSizeField * sinAngle),
                                    arrowBody.Y2 - (arrowHeadMagicSizeField * cosAngle - arrowHeadMagicSizeField * 2.5 * sinAngle));

            arrowFirstHead.Points.Add(ah1);
            arrowFirstHead.Points.Add(mid);
            arrowFirstHead.Points.Add(ah2);

            // The same shape is mirrored at the X1,Y1 end. In the example, the base is again at
            // (5,-2) and (5,2), with the tip at (0,0).
            ah1 = new Point(arrowBody.X1 - (arrowHeadMagicSizeField * 2.5 * cosAngle + arrowHeadMagicSizeField * sinAngle),
                                    arrowBody.Y1 + (arrowHeadMagicSizeField * cosAngle - arrowHeadMagicSizeField * 2.5 * sinAngle));
            mid = new Point(arrowBody.X1, arrowBody.Y1);
            ah2 = new Point(arrowBody.X1 - (arrowHeadMagicSizeField * 2.5 * cosAngle - arrowHeadMagicSizeField * sinAngle),
                                    arrowBody.Y1 - (arrowHeadMagicSizeField * 2.5 * sinAngle + arrowHeadMagicSizeField * cosAngle));

            arrowSecondHead.Points.Add(ah1);
            arrowSecondHead.Points.Add(mid);
            arrowSecondHead.Points.Add(ah2);
        }

        /// <summary>
        /// The first head, which sits at the X2 end, comes before the body, and the X1 head comes
        /// last. The same three objects are returned on every call.
        /// </summary>
        protected virtual List<FrameworkElement> GetShapes()
        {
            CalculateArrow();

            List<FrameworkElement> shapes = new List<FrameworkElement>();

            shapes.Add(arrowFirstHead);
            shapes.Add(arrowBody);
            shapes.Add(arrowSecondHead);

            return shapes;
        }

        public List<FrameworkElement> GetArrowShapes()
        {
            return GetShapes();
        }

        /// <summary>
        /// Moves the line, then builds the shapes so the heads match the new endpoints.
        /// </summary>
        public List<FrameworkElement> GetArrowShapes(double X1, double Y1, double X2, double Y2)
        {
            SetPosition(X1, Y1, X2, Y2);
            return GetShapes();
        }
    }
}
