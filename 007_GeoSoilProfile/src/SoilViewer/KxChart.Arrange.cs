/*
 * Positions canvas shapes around the ellipses in points, which serve as anchors for the computed
 * coordinates. ArrangeShapes visits every second point to place per-point markers, ticks and guide
 * lines, then pins the tail markers and endSymbol under the last point. ArrangeRangeBar stretches
 * a grey bar between the first and last points, centred on valueAxis. ArrangeAxisLabels places the
 * two axis labels and sets their text from ChartMode and the unit settings. The first two read
 * Canvas.Top and Canvas.Left from the ellipses, so these must be set beforehand, and points must
 * be non-empty.
 */
namespace GeoSoilProfile.SoilViewer {
    public partial class KxChart {
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ArrangeShapes ()
        {
            // index counts visited points, so point i maps to slot (i - 1) / 2: points 1, 3 and 5
            // use slots 0, 1 and 2, and with five points only slots 0 and 1 are set.
            int index = 0;
            for (int i = 1; i < points.Count; i += 2)
            {
                System.Windows.Shapes.Ellipse ellipse = points [i];
                // Ks and Kw use scale heads, ticks and guide lines per slot; every other mode uses
                // markerHeads and markerLines per slot.
                if (ChartMode == GeoSoilProfile.SoilViewer.Resource.ChartMode.Ks || ChartMode == GeoSoilProfile.SoilViewer.Resource.ChartMode.Kw)
                {
                    // The vertical centre is Top plus half of the ellipse's Height, nudged down by 0.5; for
                    // Top 100 and Height 10 the shape goes to 105.5.
                    SetElementValue (scaleMarkerHeads [index], System.Windows.Controls.Canvas.TopProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + ellipse.Height / 2d + 0.5);
                    // Left is the ellipse's right edge less 10; for Left 40 and Width 12 the head
                    // goes to 42, and the tick below gets the same Top and Left.
                    SetElementValue (scaleMarkerHeads [index], System.Windows.Controls.Canvas.LeftProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + ellipse.Width - 10d);
                    SetElementValue (scaleTicks [index], System.Windows.Controls.Canvas.TopProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + ellipse.Height / 2d + 0.5);
                    SetElementValue (scaleTicks [index], System.Windows.Controls.Canvas.LeftProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + ellipse.Width - 10d);
                    // Slots past the end of guideLines take the else branch, which writes slot 0
                    // of markerHeads and markerLines each time, so when several points overflow,
                    // the last of them decides where those two shapes end up.
                    if (index < guideLines.Count)
                    {
                        // Both ends sit at centre plus 0.05, so the line is horizontal and starts
                        // at the ellipse's right edge; for Top 100, Height 10, Left 40 and Width
                        // 12 it runs at y 105.05 from x 52.
                        guideLines [index].Y1 = (double) ellipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + ellipse.Height / 2d + 0.05;
                        guideLines [index].Y2 = (double) ellipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + ellipse.Height / 2d + 0.05;
                        guideLines [index].X1 = (double) ellipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + ellipse.Width;
                        // The far end is set 51 units right of X1 of the same line, giving a
                        // fixed-length connector; for X1 120 it ends at 171.
                        guideLines [index].X2 = guideLines [index].X1 + 51d;
                    }
                    else
                    {
                        SetElementValue (markerHeads [0], System.Windows.Controls.Canvas.TopProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + ellipse.Height / 2d + 0.5);
                        SetElementValue (markerHeads [0], System.Windows.Controls.Canvas.LeftProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + ellipse.Width);
                        SetElementValue (markerLines [0], System.Windows.Controls.Canvas.TopProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + ellipse.Height / 2d + 0.5);
                        SetElementValue (markerLines [0], System.Windows.Controls.Canvas.LeftProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + ellipse.Width + 1d);
                    }
                }
                else
                {
                    // Here every slot needs an entry in markerHeads and markerLines; the head
                    // starts at the right edge and the line one unit further right, so Left 40 and
                    // Width 12 give 52 and 53.
                    SetElementValue (markerHeads [index], System.Windows.Controls.Canvas.TopProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + ellipse.Height / 2d + 0.5);
                    SetElementValue (markerHeads [index], System.Windows.Controls.Canvas.LeftProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + ellipse.Width);
                    SetElementValue (markerLines [index], System.Windows.Controls.Canvas.TopProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + ellipse.Height / 2d + 0.5);
                    SetElementValue (markerLines [index], System.Windows.Controls.Canvas.LeftProperty, (double) ellipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + ellipse.Width + 1d);
                }
                index++;
            }

            // This runs after the loop, so if a slot reached the last two entries of markerHeads
            // or the last of markerLines, these values replace it. Enumerable.Last throws
            // InvalidOperationException when points is empty, and markerHeads needs at least two
            // entries.
            System.Windows.Shapes.Ellipse lastEllipse = System.Linq.Enumerable.Last (points);
            // The second-to-last head sits on the bottom edge of the last ellipse at its
            // horizontal centre plus 0.5; for Top 200, Height 10, Left 50 and Width 10 that is Top
            // 210 and Left 55.5.
            SetElementValue (markerHeads [markerHeads.Count - 2], System.Windows.Controls.Canvas.TopProperty, (double) lastEllipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + lastEllipse.Height);
            SetElementValue (markerHeads [markerHeads.Count - 2], System.Windows.Controls.Canvas.LeftProperty, (double) lastEllipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + lastEllipse.Width / 2d + 0.5);
            // These shapes go 15 below the last ellipse's bottom and 14 left of its centre; for
            // Top 200, Height 10, Left 50 and Width 10, that gives Top 225 and Left 41.5.
            SetElementValue (System.Linq.Enumerable.Last (markerHeads), System.Windows.Controls.Canvas.TopProperty, (double) lastEllipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + lastEllipse.Height + 15d);
            SetElementValue (System.Linq.Enumerable.Last (markerHeads), System.Windows.Controls.Canvas.LeftProperty, (double) lastEllipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + lastEllipse.Width / 2d + 0.5 - 14d);
            // The last marker line starts at the same point as the second-to-last head, hanging
            // from the bottom of the last ellipse.
            SetElementValue (System.Linq.Enumerable.Last (markerLines), System.Windows.Controls.Canvas.TopProperty, (double) lastEllipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + lastEllipse.Height);
            System.Linq.Enumerable.Last (markerLines).SetValue (System.Windows.Controls.Canvas.LeftProperty, (double) lastEllipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + lastEllipse.Width / 2d + 0.5);
            // endSymbol takes the same offsets as the last head, so the two share one position.
            endSymbol.SetValue (System.Windows.Controls.Canvas.TopProperty, (double) lastEllipse.GetValue (System.Windows.Controls.Canvas.TopProperty) + lastEllipse.Height + 15d);
            SetElementValue (endSymbol, System.Windows.Controls.Canvas.LeftProperty, (double) lastEllipse.GetValue (System.Windows.Controls.Canvas.LeftProperty) + lastEllipse.Width / 2d + 0.5 - 14d);
        }

        /// <summary>
        /// Draws a 9-wide grey bar from 1.5 below the first point's Top to 3 below the last point's
        /// Top; for Tops 20 and 220 it gets Height 201.5 and Top 21.5, ending at 223. Its height
        /// stays positive only while points runs top to bottom.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ArrangeRangeBar ()
        {
            rangeBar.Fill = new System.Windows.Media.SolidColorBrush (System.Windows.Media.Color.FromRgb (145, 145, 145));
            rangeBar.Width = 9d;
            rangeBar.Height = (double) System.Linq.Enumerable.Last (points).GetValue (System.Windows.Controls.Canvas.TopProperty) - (double) points [0].GetValue (System.Windows.Controls.Canvas.TopProperty) + 1.5;
            SetElementValue (rangeBar, System.Windows.Controls.Canvas.TopProperty, (double) points [0].GetValue (System.Windows.Controls.Canvas.TopProperty) + 1.5);
            // Subtracting half the 9-unit width centres the bar on valueAxis.X1; X1 80 gives Left
            // 75.5.
            SetElementValue (rangeBar, System.Windows.Controls.Canvas.LeftProperty, valueAxis.X1 - 4.5);
            // ZIndex 80 stacks the bar above canvas children with a lower ZIndex.
            SetElementValue (rangeBar, System.Windows.Controls.Panel.ZIndexProperty, 80);
        }

        /// <summary>
        /// Sets positions first, then text by ChartMode; positions depend only on the axis lines,
        /// not on points.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ArrangeAxisLabels ()
        {
            // Each label sits 25 left of its axis's X1, and the value label sits 2 higher than the
            // top label.
            SetElementValue (valueAxisLabel, System.Windows.Controls.Canvas.LeftProperty, valueAxis.X1 - 25d);
            SetElementValue (topAxisLabel, System.Windows.Controls.Canvas.LeftProperty, topAxis.X1 - 25d);
            valueAxisLabel.SetValue (System.Windows.Controls.Canvas.TopProperty, -4d);
            SetElementValue (topAxisLabel, System.Windows.Controls.Canvas.TopProperty, -2d);
            // Each mode takes the text for its own key and inserts the display name of the stress
            // unit for the value axis and of the structure dimension unit for the top axis. A mode
            // without a case leaves both texts as they were.
            switch (ChartMode)
            {
                case GeoSoilProfile.SoilViewer.Resource.ChartMode.Kw:
                    valueAxisLabel.TextToParse = string.Format (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI (994), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit (robotUnitSettings.RobotStress));
                    topAxisLabel.TextToParse = string.Format (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI (1012), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit (robotUnitSettings.RobotStructureDimension));
                    break;
                case GeoSoilProfile.SoilViewer.Resource.ChartMode.Ks:
                    valueAxisLabel.TextToParse = string.Format (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI (958), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit (robotUnitSettings.RobotStress));
                    // Unlike the other cases, the Ks top label appends the unit name after the
                    // text with string.Concat instead of formatting it into a placeholder.
                    topAxisLabel.TextToParse = string.Concat (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI (976), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit (robotUnitSettings.RobotStructureDimension));
                    break;
                case GeoSoilProfile.SoilViewer.Resource.ChartMode.Kxx:
                    valueAxisLabel.TextToParse = string.Format (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI (878), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit (robotUnitSettings.RobotStress));
                    topAxisLabel.TextToParse = string.Format (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI (898), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit (robotUnitSettings.RobotStructureDimension));
                    break;
                case GeoSoilProfile.SoilViewer.Resource.ChartMode.Kxy:
                    valueAxisLabel.TextToParse = string.Format (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI (918), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit (robotUnitSettings.RobotStress));
                    topAxisLabel.TextToParse = string.Format (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI (938), BIMCommonUtils.Converters.Units.UnitsHelper.GetFormattedDisplayNameUnit (robotUnitSettings.RobotStructureDimension));
                    break;
            }
        }
    }
}
