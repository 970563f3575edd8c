/*
 * Builds the WPF elements for one soil layer drawn between two level lines on a Canvas: a filled,
 * outlined rectangle, a description and a minor symbol text block, and an optional major symbol.
 * The constructor sizes the rectangle from the lines, fills the texts and then places every
 * element through Canvas attached properties. Callers take the elements from GetSoilSectionShapes
 * and add them to their canvas. Resize reads the stored line objects again, so it follows lines
 * that have moved since construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using BIMCommonUtils.Controls;

namespace GeoSoilProfile.SoilViewer {
    public class SoilSection {
        Rectangle _visualRectangle;
        TextBlock _soilDescription, _soilSymbol;
        LightweightParameterTextBlock _majorSoilSymbol;
        TextBlock _borderSoilSymbol;
        bool _isMajorVisible = true;
        Rect _sectionRect;
        LevelLine _startLine;
        LevelLine _endLine;
        double _minorElementMargin;
        double _majorElementMargin;

        public SoilSection(
            LevelLine upperLine, LevelLine lowerLine,
            Color newColor, Visibility isMajorVisible,
            string majorDescription, string minorDescription, string id,
            double offset, ViewerSettings vSettings) {
            _soilDescription = new TextBlock();
            _soilSymbol = new TextBlock();
            _majorSoilSymbol = new LightweightParameterTextBlock();
            _borderSoilSymbol = new TextBlock();
            _visualRectangle = new Rectangle();
            _isMajorVisible = isMajorVisible == Visibility.Visible;
            _startLine = upperLine;
            _endLine = lowerLine;

            // Width leaves out the offset on both sides, and half the line thickness is added to
            // the height. Example: lines at Y 100 and 160, thickness 2, width 300, offset 10 give
            // a rectangle 280 wide and 61 tall, which becomes 61.5 with the extra half unit.
            DrawLayerSymbol(newColor, upperLine.Width - 2 * offset, Math.Abs(upperLine.YCoord - lowerLine.YCoord) + upperLine.LineThickness / 2, vSettings.strokeBrush);
            // Texts are set before positioning because PositionText reads the text blocks'
            // ActualWidth and ActualHeight.
            SetTexts(majorDescription, minorDescription, id);
            PositionText(upperLine, lowerLine, offset);
        }

        private void DrawLayerSymbol(Color symbolColor, double width, double height, Brush md) {
            _visualRectangle.Fill = new SolidColorBrush(symbolColor);
            // Resize adds the same 0.5, so both paths give the same height for the same lines.
            _visualRectangle.Height = height + 0.5;
            _visualRectangle.Width = width;
            _visualRectangle.Stroke = md;
            _visualRectangle.StrokeThickness = 1;
            // Z-index 1 keeps the rectangle under the text elements, which all use 2.
            _visualRectangle.SetValue(Panel.ZIndexProperty, 1);
        }

        private void GetTextSize(TextBlock soilDescription) {
            FormattedText ft = new FormattedText(
            soilDescription.Text, CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight,
            new Typeface(soilDescription.FontFamily, soilDescription.FontStyle, soilDescription.FontWeight, soilDescription.FontStretch), soilDescription.FontSize, soilDescription.Foreground);
            _minorElementMargin = ft.Width;
            _majorElementMargin = ft.Height;
        }
        private void SetTexts(string majorSymbol, string minorSymbol, string elementText) {
            if (_isMajorVisible) {
                // _borderSoilSymbol is never returned as a shape. PositionText uses only its
                // measured size to centre _majorSoilSymbol.
                _borderSoilSymbol.Text = majorSymbol;
                _borderSoilSymbol.FontSize = 11;
                _majorSoilSymbol.TextToParse = majorSymbol;
                _majorSoilSymbol.SetValue(Canvas.ZIndexProperty, 2);
            }
            // The minor symbol and the description are filled whether or not the major symbol is
            // shown.
            _soilSymbol.Text = minorSymbol;
            _soilSymbol.FontSize = 10;
            _soilSymbol.Foreground = new SolidColorBrush(Colors.Black);
            _soilSymbol.SetValue(Canvas.ZIndexProperty, 2);
            _soilDescription.Text = (elementText);
            _soilDescription.FontSize = 10;
            _soilDescription.Foreground = (new SolidColorBrush(Colors.Black));
            _soilDescription.SetValue(Canvas.ZIndexProperty, 2);
            _borderSoilSymbol.Arrange(_sectionRect);
            _soilDescription.Arrange(_sectionRect);
            _soilSymbol.Arrange(_sectionRect);
        }
        /// <summary>
        /// Moves only the minor symbol vertically and leaves its Left and the other elements
        /// unchanged.
        /// </summary>
        public void SetText(Double ycoord) {
            _soilSymbol.SetValue(Canvas.TopProperty, ycoord);
        }

        private void PositionText(LevelLine upperLine, LevelLine lowerLine, double offset) {
            // Top is half a line thickness above the upper line's Y, which matches the half
            // thickness added to the height.
            _visualRectangle.SetValue(Canvas.TopProperty, upperLine.YCoord - upperLine.LineThickness / 2);
            _visualRectangle.SetValue(Canvas.LeftProperty, upperLine.X1 + offset);
            if (_isMajorVisible) {
                _majorSoilSymbol.SetValue(Canvas.TopProperty,
                    upperLine.YCoord + _visualRectangle.Height / 2 - _borderSoilSymbol.ActualHeight / 2 - 2);
                _majorSoilSymbol.SetValue(Canvas.LeftProperty,
                    upperLine.X1 + offset
                    + (_visualRectangle.Width - _borderSoilSymbol.ActualWidth) / 2 + 37);
            }
            // A layer taller than twice the offset puts the description near its top and the
            // symbol one offset above the lower line. Example: height 61.5 and offset 10 put the
            // description at upperY + 3.33 and the symbol at lowerY - 10. A thinner layer centres
            // both vertically and sets them side by side at 1.1 and 1.7 offsets.
            if (_visualRectangle.Height > 2 * offset) {
                _soilDescription.SetValue(Canvas.TopProperty, upperLine.YCoord + offset / 3);
                _soilDescription.SetValue(Canvas.LeftProperty, upperLine.X1 + offset * 1.5);
                _soilSymbol.SetValue(Canvas.TopProperty, lowerLine.YCoord - offset);
                _soilSymbol.SetValue(Canvas.LeftProperty, upperLine.X1 + offset * 1.5);
            } else {
                _soilDescription.SetValue(Canvas.TopProperty,
                    upperLine.YCoord + _visualRectangle.Height / 2 - _soilDescription.ActualHeight / 2);
                _soilDescription.SetValue(Canvas.LeftProperty, upperLine.X1 + offset * 1.1);
                _soilSymbol.SetValue(Canvas.TopProperty,
                    upperLine.YCoord + _visualRectangle.Height / 2 - _soilSymbol.ActualHeight / 2);
                _soilSymbol.SetValue(Canvas.LeftProperty, upperLine.X1 + offset * 1.7);
            }
        }

        /// <summary>
        /// The rectangle comes first, then the major symbol only when it is visible, then the
        /// description and the minor symbol.
        /// </summary>
        private List<FrameworkElement> CreateSoilSectionShapes() {
            List<FrameworkElement> soilSectionShapes = new List<FrameworkElement>();
            soilSectionShapes.Add(_visualRectangle);
            if (_isMajorVisible) {
                soilSectionShapes.Add(_majorSoilSymbol);
            }
            soilSectionShapes.Add(_soilDescription);
            soilSectionShapes.Add(_soilSymbol);
            return soilSectionShapes;
        }

        /// <summary>
        /// Each call builds a new list, but it holds the same element instances every time.
        /// </summary>
        public List<FrameworkElement> GetSoilSectionShapes() {
            return CreateSoilSectionShapes();
        }

        public void Resize(double horizontalOffset) {
            _visualRectangle.Height = Math.Abs(_startLine.YCoord - _endLine.YCoord) + 0.5 + _startLine.LineThickness / 2;
            _visualRectangle.Width = Math.Abs(_startLine.Width - 2 * horizontalOffset);
            // The offset is recovered as the rectangle's current Left minus X1. Example: Left 110
            // and X1 100 give 10, the offset from the last positioning.
            PositionText(_startLine, _endLine, (double)_visualRectangle.GetValue(Canvas.LeftProperty) - _startLine.X1);
        }
    }
}
