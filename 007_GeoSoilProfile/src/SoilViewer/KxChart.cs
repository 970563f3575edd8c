/*
 * Builds and re-places the WPF overlays of a layered chart on a Canvas: value lines, value labels
 * at the segment ends, level lines with depth text, and depth labels beside points. Each Create
 * method makes TextBlocks or LevelLines and appends them. Its matching Position method later moves
 * those same objects by walking segments, results or points in the same order, so the Create call
 * must come first and the source counts must not change in between. Shared state includes
 * segments, results, points, labelLineValues and the label lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using GeoSoilProfile.SoilViewer.Resource;
using BIMCommonUtils.Converters.Units;
using GeoCommonUtils;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PositionValueLines(System.Collections.Generic.List<LevelLine> mainLevelLines, double offset)
        {
            // When this call with 80 returns true the method does nothing; the lines are placed
            // only when it returns false.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(80)) { }
            else
            {
                // The vertical step is 3% of the last main level's YCoord: a YCoord of 400 gives
                // 12, so a key of 5 sits 60 below top. Enumerable.Last throws on an empty list,
                // and valueLines needs at least as many entries as valueLineValues.
                var levelStep = .03 * System.Linq.Enumerable.Last(mainLevelLines).YCoord;
                var top = (double)rangeBar.GetValue(Canvas.TopProperty) + 0.25;
                int lineIndex = 0;
                foreach (var entry in valueLineValues)
                {
                    valueLines[lineIndex].Y1 = top + levelStep * entry.Key;
                    // The line ends value / valuesPerPixel pixels right of the axis: a value of
                    // 200 at 4 per pixel gives 50.
                    valueLines[lineIndex].X2 = valueAxisX + 0.5 + entry.Value / valuesPerPixel;
                    valueLines[lineIndex].Y2 = top + levelStep * entry.Key;
                    lineIndex++;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateValueLabels()
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(84))
            {
                return;
            }

            // These index reads assume bottomValueLabels and topValueLabels start empty, so that
            // labelIndex points at the TextBlock just added.
            int labelIndex = 0;
            // There is one bottom label per result pair, taken from the odd index. With 6 results,
            // valueIndex runs 0, 2, 4, reading GetLabelKx(1), (3), (5) onto segments 0 to 2. A
            // trailing unpaired result is skipped.
            for (int valueIndex = 0; valueIndex < results.Count - 1; valueIndex += 2)
            {
                var label = new TextBlock();
                label.Text = UnitsHelper.GetDisplay(GetLabelKx(valueIndex + 1), robotUnitSettings.RobotStress);
                label.Foreground = viewerSettings.chartTextBrush;
                label.FontSize = 10d;
                bottomValueLabels.Add(label);
                SetElementValue(bottomValueLabels[labelIndex], Panel.ZIndexProperty, 100);
                SetElementValue(bottomValueLabels[labelIndex], Canvas.TopProperty, segments[labelIndex].Y2 - 13d);
                SetElementValue(bottomValueLabels[labelIndex], Canvas.LeftProperty, segments[labelIndex].X2 + 8d);
                labelIndex++;
            }

            // The first segment always gets a top label at its start, whatever the values.
            var firstLabel = new TextBlock();
            firstLabel.Text = FormatValue(GetLabelKx(0), robotUnitSettings.RobotStress);
            firstLabel.Foreground = viewerSettings.chartTextBrush;
            firstLabel.FontSize = 10d;
            topValueLabels.Add(firstLabel);
            SetElementValue(topValueLabels[0], Panel.ZIndexProperty, 100);
            SetElementValue(topValueLabels[0], Canvas.TopProperty, segments[0].Y1);
            topValueLabels[0].SetValue(Canvas.LeftProperty, segments[0].X1 + 8d);

            // lineIndex follows the segment that the pair at valueIndex belongs to: valueIndex 2
            // is segment 1, 4 is segment 2.
            labelIndex = 1;
            int lineIndex = labelIndex;
            labelLineValues.Clear();
            for (int valueIndex = 2; valueIndex < results.Count - 1; valueIndex += 2)
            {
                double value = GetLabelKx(valueIndex);
                // A top label is added only when a segment's start value differs from the previous
                // segment's end value. This uses exact double equality, so a value that carries on
                // unbroken is not labelled twice.
                if (value != GetLabelKx(valueIndex - 1))
                {
                    var label = new TextBlock();
                    label.Text = FormatValue(value, robotUnitSettings.RobotStress);
                    label.Foreground = viewerSettings.chartTextBrush;
                    label.FontSize = 10d;
                    topValueLabels.Add(label);
                    SetElementValue(topValueLabels[labelIndex], Panel.ZIndexProperty, 100);
                    SetElementValue(topValueLabels[labelIndex], Canvas.TopProperty, segments[lineIndex].Y1);
                    SetElementValue(topValueLabels[labelIndex], Canvas.LeftProperty, segments[lineIndex].X1 + 8d);
                    // The segment index is recorded for each extra top label so
                    // PositionValueLabels can find it again without repeating the comparison.
                    labelLineValues.Add(lineIndex, value);
                    labelIndex++;
                }
                lineIndex++;
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PositionValueLabels()
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(88))
            {
                return;
            }

            // This mirrors CreateValueLabels step for step, but only moves labels, so it needs
            // that method to have run with the same results and segments.
            int labelIndex = 0;
            for (int valueIndex = 0; valueIndex < results.Count - 1; valueIndex += 2)
            {
                SetElementValue(bottomValueLabels[labelIndex], Canvas.TopProperty, segments[labelIndex].Y2 - 13d);
                SetElementValue(bottomValueLabels[labelIndex], Canvas.LeftProperty, segments[labelIndex].X2 + 8d);
                labelIndex++;
            }

            SetElementValue(topValueLabels[0], Canvas.TopProperty, segments[0].Y1);
            SetElementValue(topValueLabels[0], Canvas.LeftProperty, segments[0].X1 + 8d);

            labelIndex = 1;
            // topValueLabels[1..] line up with labelLineValues only if the entries come back in
            // the order CreateValueLabels added them.
            foreach (var entry in labelLineValues)
            {
                SetElementValue(topValueLabels[labelIndex], Canvas.TopProperty, segments[entry.Key].Y1);
                SetElementValue(topValueLabels[labelIndex], Canvas.LeftProperty, segments[entry.Key].X1 + 8d);
                labelIndex++;
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateLevelLines(System.Collections.Generic.List<LevelLine> mainLevelLines)
        {
            // New level lines are appended to levelLines without clearing it first.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(92))
            {
                // Only every second entry of results is read
                // (resultIndex += 2 per line), so the list holds two entries per line in
                // segments. resultIndex advances for main levels too,
                // keeping it tied to lineIndex. In imperial units Z is divided by 0.30487 before
                // formatting, so 3.0 shows as about 9.84.
                int resultIndex = 0; for (int lineIndex = 0; lineIndex < segments.Count; lineIndex++) { if (IsNotMainLevel(lineIndex, mainLevelLines)) { levelLines.Add(new LevelLine(30, valueAxis.X1, segments[lineIndex].Y1, GeoCommonUtils.ProjectProperties.GetThis.IsMetricStructureDimension ? results[resultIndex].Z.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(758), CultureInfo.CurrentCulture.NumberFormat) : (results[resultIndex].Z / 0.30487).ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(744), CultureInfo.CurrentCulture.NumberFormat), viewerSettings)); } resultIndex += 2; }
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PositionLevelLines(System.Collections.Generic.List<LevelLine> mainLevelLines)
        {
            // levelLineIndex moves only for segments that are not main levels, so the nth
            // LevelLine returns to the nth non-main segment, as in CreateLevelLines. Each line
            // keeps its X1 and runs level at the segment's start Y to the value axis.
            int levelLineIndex = 0; for (int lineIndex = 0; lineIndex < segments.Count; lineIndex++) { if (IsNotMainLevel(lineIndex, mainLevelLines)) { levelLines[levelLineIndex].SetPosition(levelLines[levelLineIndex].X1, segments[lineIndex].Y1, valueAxis.X1, segments[lineIndex].Y1); levelLineIndex += 1; } }
        }

        /// <summary>
        /// A segment counts as a main level only when its Y1 equals a main line's YCoord exactly.
        /// With main YCoords {0, 120}, a Y1 of 120 returns false, and an empty list always returns
        /// true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsNotMainLevel(int lineIndex, System.Collections.Generic.List<LevelLine> mainLevelLines) { for (int levelIndex = 0; levelIndex < mainLevelLines.Count; levelIndex++) { if (segments[lineIndex].Y1 == mainLevelLines[levelIndex].YCoord) { return false; } } return true; }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreatePointLabels()
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(96))
            {
                return;
            }

            int labelIndex = 0;
            // There is one label per odd point index, with labelIndex = (pointIndex - 1) / 2. With
            // 6 points, indices 1, 3, 5 read GetPairBottomDepth(0), (1), (2). A last unpaired
            // point gets no label.
            for (int pointIndex = 1; pointIndex < points.Count; pointIndex += 2)
            {
                var label = new TextBlock();
                label.Text = FormatValue(GetPairBottomDepth(labelIndex), robotUnitSettings.RobotStructureDimension);
                label.Foreground = viewerSettings.chartTextBrush;
                label.FontSize = 10d;
                pointLabels.Add(label);
                // Z-index 99 keeps these labels below the value labels, which use 100.
                SetElementValue(pointLabels[labelIndex], Panel.ZIndexProperty, 99);
                // The label sits 9.9 above and 27 right of its point. A point whose Canvas.Top or
                // Left is unset reads as NaN here.
                SetElementValue(pointLabels[labelIndex], Canvas.TopProperty, (double)points[pointIndex].GetValue(Canvas.TopProperty) - 9.9);
                SetElementValue(pointLabels[labelIndex], Canvas.LeftProperty, (double)points[pointIndex].GetValue(Canvas.LeftProperty) + 27d);
                labelIndex++;
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PositionPointLabels()
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(100))
            {
                return;
            }

            int labelIndex = 0;
            // The offsets must stay equal to those in CreatePointLabels, or moved labels drift
            // from where they were first drawn.
            for (int pointIndex = 1; pointIndex < points.Count; pointIndex += 2)
            {
                pointLabels[labelIndex].SetValue(Canvas.TopProperty, (double)points[pointIndex].GetValue(Canvas.TopProperty) - 9.9);
                pointLabels[labelIndex].SetValue(Canvas.LeftProperty, (double)points[pointIndex].GetValue(Canvas.LeftProperty) + 27d);
                labelIndex++;
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawChartContent()
        {
            // Ks and Kw charts get a frame and a Y scale; any other mode gets intermediate markers
            // instead. The end marker is drawn in every mode.
            if (ChartMode == ChartMode.Ks || ChartMode == ChartMode.Kw)
            {
                ApplyFrame();
                ApplyYScale();
            }
            else
            {
                ApplyIntermediateMarkers();
            }
            ApplyEndMarker();
        }
    }
}
