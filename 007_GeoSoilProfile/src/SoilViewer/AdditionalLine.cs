/*
 * Draws a level line with a small filled triangular marker near its right end. The marker is a
 * Polygon that is rebuilt from the line's current X2 and Y1 whenever GetShapes or Resize runs.
 * SetStroke sets the line's thickness and gives the marker the line's brush.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GeoSoilProfile.SoilViewer
{
    public class AdditionalLine : LevelLine
    {
        /// <summary>
        /// Marker polygon. DrawArrow rebuilds its points, and SetStroke colours it.
        /// </summary>
        private Polygon arrow = new Polygon();
        /// <summary>
        /// Picks the styling in SetStroke and GetShapes: true gives a thin line, false gives a
        /// thick rounded line with a coloured marker. It is only ever assigned here.
        /// </summary>
        private bool original = false;

        /// <summary>
        /// A level line at Y along the given level line, stopping 20 short of its right end, as
        /// Resize places it.
        /// </summary>
        public AdditionalLine(LevelLine levelLine, double Y, string description, ViewerSettings vSettings, bool isLastLayer)
            : base(levelLine.X1, levelLine.X2 - 20, Y, description, vSettings, isLastLayer)
        {
        }
        protected override void SetStroke(SolidColorBrush newColor)
        {
            base.SetStroke(newColor);
            if (original)
            {
                levelLine.StrokeThickness = 1;
            }
            else { 
                levelLine.StrokeThickness = 3;
                levelLine.StrokeLineJoin = PenLineJoin.Round;
                arrow.Stroke = levelLine.Stroke;
                arrow.Fill = levelLine.Stroke;
            }
            // A z-index of 100 keeps the marker above sibling shapes that have a lower z-index.
            arrow.SetValue(Panel.ZIndexProperty, 100);
        }
        
        protected override void SetTextBlockProperties(string description, SolidColorBrush newColor)
        {
            base.SetTextBlockProperties(description, newColor);
        }

        private void DrawArrow()
        {
            // Clearing the points first stops repeated calls from GetShapes and Resize from piling
            // up points.
            arrow.Points.Clear();
            // Atan2(100,0) is π/2, so height is 1 and arrowWidth is about 0. That gives left
            // (X2-26, Y1-6), tip (X2-20, Y1) and right (X2-14, Y1-6): a triangle 12 pixels wide
            // whose tip points down onto the line.
            double tangent = Math.Atan2(100, 0);
            double width = 6;

            double height = Math.Sin(tangent);
            double arrowWidth = Math.Cos(tangent);
            Point left = new Point(levelLine.X2 - 20 - (width * arrowWidth + width * height), levelLine.Y1 + (width * arrowWidth - width * height));
            Point tip = new Point(levelLine.X2 - 20, levelLine.Y1);
            Point right = new Point(levelLine.X2 - 20 - (width * arrowWidth - width * height), levelLine.Y1 - (width * height + width * arrowWidth));
            arrow.Points.Add(left);
            arrow.Points.Add(tip);
            arrow.Points.Add(right);
        }
        protected override List<FrameworkElement> GetShapes()
        {
            List<FrameworkElement> shapes = base.GetShapes();
            if (!original)
            {
                // In the non-original style, drops the first shape the base list returns.
                shapes.RemoveAt(0);
            }
            DrawArrow();
            shapes.Add(arrow);
            return shapes;
        }
        public void Resize(double chartPixelWidth, double Y)
        {
            // For example, a 500-pixel chart puts X2 at 465, so the marker tip lands at 445.
            // DrawArrow must run after this because it reads the new X2.
            SetPosition(X1, Y, chartPixelWidth - 35, Y);
            DrawArrow();
        }
    }
}
