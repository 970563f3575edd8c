/*
 * Redraws the Kx chart for a new width and vertical scale: it stores the sizes, skips all drawing
 * when any result has a NaN Kxx or the per-pixel value is not positive, then runs the layout and
 * decoration steps in a fixed order and places the range bar from the points' canvas tops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BIMCommonUtils.Converters.Units;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        public void Resize(double maxPixelWidth, double viewerSegmentation, List<LevelLine> mainLevelLines)
        {
            if (SubD.SImpropert(144)) return;
           
            // Read before ApplySegments runs and handed to ApplyAxisLabels at the end.
            double tempMinInterval = valuesPerPixel;

            // The scale is stored with its sign flipped.
            pixelsPerMetre = -viewerSegmentation;
            chartWidth = maxPixelWidth;

            bool isSectionSelected = true;

            for (int i = 0; i < results.Count; i++)
            {
                // A single NaN Kxx is enough to skip all drawing.
                if (double.IsNaN(results[i].Kxx))
                {
                    isSectionSelected = false;
                    break;
                }
            }

            if (isSectionSelected)
            {
                ApplySegments();

                if (valuesPerPixel > 0)
                {
                    SetRound();
                    SetTopFlat();
                    SetAxisY();
                    SetAxisX();

                    // Spans the first to last point plus 1.5; tops of 10 and 210 give a height of
                    // 201.5 and a top of 11.5.
                    rangeBar.Height = (double)points.Last().GetValue(Canvas.TopProperty) - (double)points[0].GetValue(Canvas.TopProperty) +1.5;
                    rangeBar.SetValue(Canvas.LeftProperty, valueAxis.X1 - 4.5);
                    rangeBar.SetValue(Canvas.TopProperty, (double)points[0].GetValue(Canvas.TopProperty) + 1.5);

                    ApplyLatexMarkers();
                    ApplyTicks();
                    ApplyAnotations(mainLevelLines);
                    ApplyGridLines();
                    ApplyGridLabels();
                    ApplyAxisLabels(mainLevelLines, tempMinInterval);
                    ApplyLegends();
                }
            }
        }

        #region Relative Conversions.
        /// <summary>
        /// Only this conversion takes the absolute value; the others return the field unchanged.
        /// </summary>
        private static double KxxFromChart(KResults e) { return Math.Abs(e.Kxx); }
        private static double KxxToChart(KResults e) { return e.Kxx; }
        private static double KxyFromChart(KResults e) { return e.Kxy; }
        private static double KxxForLabel(KResults e) { return e.Kxx; }
        private static double KxyForLabel(KResults e) { return e.Kxy; }
        private static double KxxForLegend(KResults e) { return e.Kxx; }
        #endregion
    }
}
