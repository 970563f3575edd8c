/*
 * Turns chart positions into stiffness readouts and gathers the chart's visual elements. The chart
 * mode picks one of two stiffness values from each result. A tip string gives the depth in metres
 * at a pixel position, with the stiffness there. That stiffness is taken exactly when the position
 * is near a grid line, or interpolated linearly between the results above and below it. The code
 * relies on shared state: results ordered by increasing depth (stored as negative Z), grid lines
 * aligned so line i matches results[i + 1], and pixelsPerMetre and chartTop for converting pixels.
 */
using BIMCommonUtils.Converters.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Point = System.Windows.Point;
using System.Timers;
using System.Windows.Resources;
using BIMCommonUtils.Controls;
using GeoCommonUtils;
using GeoSoilProfile.SoilViewer.Resource;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        /// <summary>
        /// Stacks the three tip blocks under the range bar's bottom edge, at 0, 17 and 35 pixels
        /// down in the order 0, 2, 1. Each lower block is indented less from the top axis's left
        /// edge: 35, 16, then 2 pixels.
        /// </summary>
        private void setTipPosition()
        {
            Canvas.SetLeft(tipBlocks[1],Canvas.GetLeft(topAxis)+2);
            Canvas.SetTop(tipBlocks[1],(double)rangeBar.GetValue(Canvas.TopProperty)+rangeBar.Height+35);
            Canvas.SetLeft(tipBlocks[0],Canvas.GetLeft(topAxis)+35);
            Canvas.SetTop(tipBlocks[0],(double)rangeBar.GetValue(Canvas.TopProperty)+rangeBar.Height);
            Canvas.SetLeft(tipBlocks[2],Canvas.GetLeft(topAxis)+16);
            Canvas.SetTop(tipBlocks[2],(double)rangeBar.GetValue(Canvas.TopProperty)+rangeBar.Height+17);
        }

        /// <summary>
        /// Ks shares Kxx's value and Kw shares Kxy's, so only two fields of a result are read, and
        /// any other mode falls back to Kxx. e must be a valid index into results.
        /// </summary>
        private double getkx(int e)
        {
            switch ((ChartMode))
            {
                case ChartMode.Kxx:
                    return results[e].Kxx;
                case ChartMode.Kxy:
                    return results[e].Kxy;
                case ChartMode.Ks:
                    return results[e].Kxx;
                case ChartMode.Kw:
                    return results[e].Kxy;
                default:
                    return results[e].Kxx;
            }
        }

        private double getkr(int e)
        {
            // Reads from a different list than getkx, but follows the same mode pairing: Kxx and
            // Ks map to kxx, Kxy and Kw map to kxy.
            switch ((ChartMode))
            {
                case ChartMode.Kxx:
                    return springResults[e].kxx;
                case ChartMode.Kxy:
                    return springResults[e].kxy;
                case ChartMode.Ks:
                    return springResults[e].kxx;
                case ChartMode.Kw:
                    return springResults[e].kxy;
                default:
                    return springResults[e].kxx;
            }
        }
        /// <summary>
        /// 服用深度方法，获取最大刚度值，用于绘图时的计算。
        /// </summary>
        private double GetMaxKx()
        {
            // Uses the same mode pairing as getkx. Max throws InvalidOperationException on an
            // empty sequence, so results must hold at least one entry.
            switch ((ChartMode))
            {
                case ChartMode.Kxx:
                    return results.Select((KResults t) => t.Kxx).Max();
                case ChartMode.Kxy:
                    return results.Select((KResults t) => t.Kxy).Max();
                case ChartMode.Ks:
                    return results.Select((KResults t) => t.Kxx).Max();
                case ChartMode.Kw:
                    return results.Select((KResults t) => t.Kxy).Max();
                default:
                    return results.Select((KResults t) => t.Kxx).Max();
            }
        }

        /// <summary>
        /// Unlike the value lookups, each of the four modes gets its own label, so Ks and Kw are
        /// told apart in the tip even though they show the same fields as Kxx and Kxy.
        /// </summary>
        private string GetKxTag()
        {
            switch (ChartMode)
            {
                case ChartMode.Kxx:
                    return Strings_zh_CN.JKSKXX;
                case ChartMode.Kxy:
                    return Strings_zh_CN.JKSKXY;
                case ChartMode.Ks:
                    return Strings_zh_CN. JKSKS;
                case ChartMode.Kw:
                    return Strings_zh_CN. JKSKW;
                default:
                    return Strings_zh_CN. JKSKXX;
            }
        }

        public string GenerateTip(double newY)
        {
            double offset;
            double tipKx;

            // The position is shifted 0.25 pixels before conversion, and the snap test below looks
            // a further 0.45 pixels down, 0.70 in all.
            newY += 0.25;
            // Example: with chartTop 40 and a grid line at Y1 140, the line sits 100 pixels into
            // the chart. An input of 99.6 becomes 99.85 and tests 100.3, which is within 0.5 of
            // the line, so the tip shows that level's stiffness exactly.
            if (TryGetLevelKx(newY + 0.45, out offset, out tipKx))
                return string.Format("{0}: {1}{2}/{3}: {4}{5}", Strings_zh_CN.YDSGDBG, newY / pixelsPerMetre, robotUnitSettings.RobotStructureDimension, GetKxTag(), tipKx, KxResultSettings.CurrentSettings.RobotStructureDimension);

            // Otherwise interpolate in metres between the last result above y and the first below
            // it. Example: pixelsPerMetre 20 and a shifted newY of 100 give y 5. With depths 0, 4,
            // 8 and stiffness 10, 20, 40, the points are (4, 20) and (8, 40), so tipKx is 20 + 1 ×
            // 20 / 4 = 25.
            var y = newY / pixelsPerMetre;
            var beforePoint = GetPointFromValue(y);
            var afterPoint = GetKxPointFromValue(y);
            y -= beforePoint.X;
            // Only the offset within the span is rounded to two decimals; the depth printed in the
            // tip is not rounded.
            tipKx = beforePoint.Y + Math.Round(y, 2)*(afterPoint.Y - beforePoint.Y)/(afterPoint.X - beforePoint.X);
            return string.Format("{0}: {1}{2}/{3}: {4}{5}", Strings_zh_CN.YDSGDBG, newY / pixelsPerMetre,
                robotUnitSettings.RobotStructureDimension, GetKxTag(), tipKx,
                KxResultSettings.CurrentSettings.RobotStructureDimension);
        }

        private bool TryGetLevelKx(double targetLevel, out double offset, out double kx)
        {
            // The first grid line within half a pixel wins. Grid line i matches results[i + 1], so
            // results needs one more entry than gridLines. offset receives that entry's depth as a
            // positive number.
            for (int levelLineIndex = 0; levelLineIndex < gridLines.Count; levelLineIndex++)
            {
                // Subtracting chartTop from Y1 turns the line's canvas position into a position
                // relative to the chart top, the same frame as targetLevel.
                if (Math.Abs(targetLevel - gridLines[levelLineIndex].Y1 + chartTop) < 0.500)
                {
                    offset = -results[levelLineIndex + 1].Z;
                    kx = getkx(levelLineIndex + 1);

                    return true;
                }
            }
            offset = 0;
            kx = 0;
            return false;
        }

        private Point GetPointFromValue(double y)
        {
            for (int tipPointDetail = 0; tipPointDetail < results.Count; tipPointDetail++)
            {
                // Index 0 is never returned, because the point above y needs a predecessor. Depth
                // is stored as a negative Z, so it is negated here and entries are expected in
                // order of increasing depth.
                if (tipPointDetail > 0 && -results[tipPointDetail].Z > y)
                    return new Point(-results[tipPointDetail - 1].Z, getkx(tipPointDetail - 1));
            }

            // When no entry is deeper than y, the point (0, 0) is returned.
            return default(Point);
        }


        private Point GetKxPointFromValue(double y)
        {
            for (int tipPointDetail = 0; tipPointDetail < results.Count; tipPointDetail++)
            {
                // Returns the first entry strictly deeper than y, the far end of the span that
                // GetPointFromValue starts. When y equals a stored depth, the two points are that
                // entry and the next one.
                if (-results[tipPointDetail].Z > y)
                    return new Point(-results[tipPointDetail].Z, getkx(tipPointDetail));
            }

            return default(Point);
        }

        public List<FrameworkElement> GetShapes()
        {
            // Elements are appended in a fixed order: axes, grid and level lines, labels, markers,
            // tip blocks, and the range bar last.
            var allThings = new List<FrameworkElement>();

            allThings.Add(valueAxis);
            allThings.Add(topAxis);

            foreach (var crossPoint in points)
            {
                allThings.Add(crossPoint);
            }

            foreach (var linePoint in segments)
            {
                allThings.Add(linePoint);
            }

            foreach (var line in gridLines)
            {
                allThings.Add(line);
            }

            foreach (var LevelLine in levelLines)
            {
                foreach (var levelLinePart in LevelLine.GetLevelLineShapes())
                {
                    allThings.Add(levelLinePart);
                }
            }

            foreach (var name in topValueLabels)
            {
                allThings.Add(name);
            }
            foreach (var testBlock in bottomValueLabels)
            {
                allThings.Add(testBlock);
            }

            // Guide lines and scale ticks are included only in the Ks and Kw modes.
            if (ChartMode == ChartMode.Ks || ChartMode == ChartMode.Kw)
            {
                foreach (var shape in guideLines)
                {
                    allThings.Add(shape);
                }

                // The last scale tick and its head are left out. scaleMarkerHeads needs at least
                // scaleTicks.Count - 1 entries, and an empty scaleTicks runs no iterations.
                for (int tipPointsDetail = 0; tipPointsDetail < scaleTicks.Count - 1; tipPointsDetail++)
                {
                    allThings.Add(scaleTicks[tipPointsDetail]);
                    allThings.Add(scaleMarkerHeads[tipPointsDetail]);
                }
            }
            // markerHeads must hold at least as many entries as markerLines, as the two are read
            // pairwise by index.
            for (int tipPointDetail = 0; tipPointDetail < markerLines.Count; tipPointDetail++)
            {
                allThings.Add(markerLines[tipPointDetail]);
                allThings.Add(markerHeads[tipPointDetail]);
            }

            foreach (var shape in pointLabels)
            {
                allThings.Add(shape);
            }

            foreach (var line in valueLines)
            {
                allThings.Add(line);
            }
           

            // tipBlocks must have at least three entries, the same ones setTipPosition places.
            for (int tipPointDetail = 0; tipPointDetail < 3; tipPointDetail++)
            {
                allThings.Add(tipBlocks[tipPointDetail]);
            }

            allThings.Add(valueAxisLabel);
            allThings.Add(topAxisLabel);
            // The last marker head is appended again after the axis labels when any exist.
            if (markerHeads.Count > 0)
            {
                allThings.Add(markerHeads.Last());
            }
            
            allThings.Add(endSymbol);
            allThings.Add(rangeBar);
            return allThings;
        }



    }
}
