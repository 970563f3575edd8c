/*
 * Draws a vertical dimension arrow between two level lines, with a text label beside it. The
 * constructor records the lines and builds the label. GetShapes adds the label to the base shapes
 * after placing it from the current arrow body. Resize re-reads the level lines, recomputes the
 * arrow geometry and then repositions the label, in that order, because label placement reads
 * arrowBody. SetOffset only shifts the rotated label leftwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows;
using GeoCommonUtils;

namespace GeoSoilProfile.SoilViewer
{
    public class VerticalArrow : Arrow
    {

        #region Private Members

        private bool isChartArrow = false;
        private TextBlock viewDescription;

		private int internalMargin;
        private RotateTransform arrowTextRotation;
        private LevelLine ll1;
        private LevelLine ll2;
        private double currentYLength = 0;
        private double maxYLength = 0;

        #endregion

        /// <summary>
        /// A dimension between two level lines, offset from their right ends; a chart arrow (the
        /// last layer's) has no label and no head at its lower end.
        /// </summary>
        public VerticalArrow(LevelLine ll1, LevelLine ll2, double offset, string description, ViewerSettings vSettings, bool isChartArrow)
            : base(ll1.X2 - offset, ll1.YCoord + 2, ll2.X2 + offset, ll2.YCoord - 2, vSettings)
        {
            this.ll1 = ll1;
            this.ll2 = ll2;
            this.isChartArrow = isChartArrow;
            viewDescription = new TextBlock();
            arrowTextRotation = new RotateTransform(-90);
            InitializeViewDescription(description, vSettings.mainTextBrush);
        }

        public string SoilDescription
        {
            get { return viewDescription.Text; }
            set { viewDescription.Text = value; }
        }

        protected override void SetPosition(double X1, double Y1, double X2, double Y2)
        {
            // Copying X1 into X2 keeps the body vertical, so the right-hand X passed in (ll2.X2
            // plus offset) is ignored.
            X2 = X1;
            base.SetPosition(X1, Y1, X2, Y2);
        }

        private void InitializeFormattedText(TextBlock e)
        {
            var formattedText = new FormattedText(e.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                        new Typeface(e.FontFamily, e.FontStyle, e.FontWeight, e.FontStretch), 10, e.Foreground);

            // Width is stored as the vertical length, because the rotated label runs along the Y
            // axis. Measurement always uses size 10, even when the label is later drawn at size 8.
            currentYLength = formattedText.Width;
            maxYLength = formattedText.Height;
        }

        private void CalculateDescriptionTextPosition()
        {
            InitializeFormattedText(viewDescription);

            // The label is rotated only when the arrow span is longer than the text. Otherwise it
            // is drawn horizontally, smaller and to the right of the body.
            if (Math.Abs(arrowBody.Y2 - arrowBody.Y1) > currentYLength)
            {
                viewDescription.FontSize = 10;
                viewDescription.RenderTransform = arrowTextRotation;
                // A rotation of -90 about the top-left turns the text upward, so adding half the
                // width centres it. Example: Y1=100, Y2=200 and a width of 40 give
                // Top=200-50+20=170, spanning 130 to 170 around the midpoint 150.
                viewDescription.SetValue(Canvas.TopProperty, Math.Max(arrowBody.Y1, arrowBody.Y2) - Math.Abs(arrowBody.Y1 - arrowBody.Y2) / 2 + currentYLength / 2);
                // internalMargin is zero until SetOffset is called.
                viewDescription.SetValue(Canvas.LeftProperty, arrowBody.X1 - viewDescription.FontSize - internalMargin);
            }
            else
            {
                viewDescription.RenderTransform = null;
                viewDescription.FontSize = 8;
                // Subtracting half the text height centres the horizontal label on the arrow
                // midpoint.
                viewDescription.SetValue(Canvas.TopProperty, Math.Max(arrowBody.Y1, arrowBody.Y2) - Math.Abs(arrowBody.Y1 - arrowBody.Y2) / 2 - maxYLength / 2);
                viewDescription.SetValue(Canvas.LeftProperty, arrowBody.X1 + 5);
            }
        }

        private void InitializeViewDescription(string text, SolidColorBrush color)
        {
            if (isChartArrow)
            {
                // A chart arrow gets an empty label regardless of the description passed in.
                viewDescription.Text = "";
            }
            else
            {
                viewDescription.Text = text;
            }

            viewDescription.Foreground = color;
        }

        public void SetOffset(int offset)
        {
            internalMargin = offset;
        }

        protected override List<FrameworkElement> GetShapes()
        {
            var shapes = base.GetShapes();

            if (isChartArrow)
            {
                // Drops the first element of the base shape list.
                shapes.RemoveAt(0);
            }

            CalculateDescriptionTextPosition();
            shapes.Add(viewDescription);
            return shapes;
        }

        protected override void CalculateArrow()
        {
            base.CalculateArrow();

            if (isChartArrow)
            {
                // This cancels the 2-unit inset taken from ll2.YCoord, so the chart arrow reaches
                // the lower level line.
                arrowBody.Y2 += 2;
            }
        }

        public void Resize()
        {
            // This uses a fixed offset of 5, not the offset given to the constructor.
            SetPosition(ll1.X2 - 5, ll1.YCoord + 2, ll2.X2 + 5, ll2.YCoord - 2);
            CalculateArrow();
            CalculateDescriptionTextPosition();
        }
    }
}
