/*
 * Draws a chart hover tip: a text label, a dotted horizontal line at the tip's height and a
 * translucent white band behind the label. The constructor builds the three elements hidden.
 * GetShapes hands them to the caller for placing on a Canvas, since their positions are Canvas
 * attached properties. CreateTip and DisableTip then move and show or hide those same instances.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
namespace GeoSoilProfile.SoilViewer
{
	public partial class ChartTip
	{

		private TextBlock _text;
		private Line _line;
		private Rectangle _background;

		partial void InitializeInstance(ChartTip chartTip);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ChartTip(double pixelWidth)
		{
			_text = new TextBlock();
			_line = new Line();
			_background = new Rectangle();

			// The hook runs after the shapes exist and before they are first hidden, so it must not
			// be moved above the constructions.
			InitializeInstance(this);
			SetVisible(false);

			_text.FontSize = 10;
			_text.Foreground = Brushes.Black;
			// Text and line use z-index 1000 and the band 999, so the band stays beneath the
			// label.
			_text.SetValue(Panel.ZIndexProperty, 1000);

			_line.Stroke = Brushes.Black;
			_line.StrokeThickness = 1;
			_line.StrokeDashArray = new DoubleCollection();
			_line.StrokeDashArray.Add(1);
			// The dash array 1,3 gives one-unit dashes with three-unit gaps.
			_line.StrokeDashArray.Add(3);
			_line.X1 = 0;
			// This is only the initial span, because CreateTip replaces X2 with pixelWidth - 10.
			_line.X2 = pixelWidth;
			_line.SetValue(Panel.ZIndexProperty, 1000);

			_background.SetValue(Panel.ZIndexProperty, 999);
			_background.Height = 26;
			_background.SetValue(Canvas.LeftProperty, 51d);
			_background.Fill = new SolidColorBrush(Color.FromArgb(130, 255, 255, 255));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CreateTip(double x, double y, double pixelWidth, string text)
		{
			// Text top at y - 14 and band from y - 13 to y + 13 keep the label about centred on
			// the line.
			_text.SetValue(Canvas.TopProperty, y - 14);
			_text.SetValue(Canvas.LeftProperty, x);
			_text.Text = text;
			_text.TextWrapping = TextWrapping.Wrap;

			_line.X2 = pixelWidth - 10;
			_line.Y1 = y;
			_line.Y2 = y;

			_background.SetValue(Canvas.TopProperty, y - 13);
			// For pixelWidth 400 the band is 313 wide, running from left 51 to 364.
			_background.Width = pixelWidth - 35 - 50 - 2;

			SetVisible(true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetVisible(bool visible)
		{
			_text.IsEnabled = visible;
			_line.IsEnabled = visible;
			_background.IsEnabled = visible;

			if (visible)
			{
				_text.Visibility = Visibility.Visible;
				_line.Visibility = Visibility.Visible;
				_background.Visibility = Visibility.Visible;
			}
			else
			{
				_text.Visibility = Visibility.Collapsed;
				_line.Visibility = Visibility.Collapsed;
				_background.Visibility = Visibility.Collapsed;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DisableTip()
		{
			SetVisible(false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<FrameworkElement> GetShapes()
		{
			// Each call builds a fresh list, but it holds the same three instances, in text, line,
			// band order.
			List<FrameworkElement> e = new List<FrameworkElement>();
			e.Add(_text);
			e.Add(_line);
			e.Add(_background);
			return e;
		}
	}
}
