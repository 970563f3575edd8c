/*
 * Draws a framed box whose top border line is broken where a header sits, with arbitrary content
 * below. The constructor parses an inline control template and hooks the control's own resizing.
 * OnApplyTemplate then fetches two clip rectangles and the header host from that template by the
 * same looked-up names. The two resize handlers keep the clip in step: one sizes the outer
 * rectangle to the whole control, the other fits the cut-out rectangle to the header.
 */
namespace GeoSoilProfile
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;

    public class LightweightGroupBox : ContentControl
    {
        public static readonly DependencyProperty HeaderProperty;
        public static readonly DependencyProperty HeaderTemplateProperty;
        /// <summary>
        /// Set only by OnApplyTemplate; both resize handlers write to these parts, so they rely on
        /// the template having been applied first.
        /// </summary>
        private RectangleGeometry borderClipGeometry;
        private RectangleGeometry headerClipGeometry;
        private ContentControl headerContainer;

        /// <summary>
        /// A border whose top line is cut out where the header stands, the header and the content;
        /// {0}, {1} and {2} are the names OnApplyTemplate looks the parts up by.
        /// </summary>
        private const string TemplateXaml =
            "<ControlTemplate TargetType=\"ContentControl\" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"><Grid>" +
            "<Border BorderBrush=\"Gray\" BorderThickness=\"1\" CornerRadius=\"3\" Margin=\"0,8,0,0\"><Border.Clip><CombinedGeometry GeometryCombineMode=\"Exclude\">" +
            "<CombinedGeometry.Geometry1><RectangleGeometry x:Name=\"{0}\" /></CombinedGeometry.Geometry1>" +
            "<CombinedGeometry.Geometry2><RectangleGeometry x:Name=\"{1}\" /></CombinedGeometry.Geometry2></CombinedGeometry></Border.Clip></Border>" +
            "<ContentControl x:Name=\"{2}\" Margin=\"8,0,0,0\" Padding=\"3,0\" HorizontalAlignment=\"Left\" VerticalAlignment=\"Top\" " +
            "Content=\"{{Binding Header, RelativeSource={{RelativeSource TemplatedParent}}}}\" ContentTemplate=\"{{Binding HeaderTemplate, RelativeSource={{RelativeSource TemplatedParent}}}}\" />" +
            "<ContentPresenter Margin=\"6,22,6,6\" /></Grid></ControlTemplate>";

        public LightweightGroupBox()
        {
            // string.Format fills in the three part names and turns each doubled brace into a
            // single one, so the binding markup survives formatting; every instance parses its own
            // template and so gets its own clip geometries.
            this.Template = (ControlTemplate) XamlReader.Parse(string.Format(TemplateXaml,
                OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x23a),
                OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x24e),
                OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x266)));
            this.SizeChanged += new SizeChangedEventHandler(this.OnSizeChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LightweightGroupBox()
        {
            // Null metadata gives both properties a default of null and no change callback; the
            // header host in the template follows changes through its bindings instead.
            HeaderProperty = DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x288), typeof(object), typeof(LightweightGroupBox), null);
            HeaderTemplateProperty = DependencyProperty.Register(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x298), typeof(DataTemplate), typeof(LightweightGroupBox), null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the outer clip rectangle equal to the control's full size, so the border is
            // hidden only where the header rectangle is excluded.
            this.borderClipGeometry.Rect = new Rect(default(Point), e.NewSize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        private void OnHeaderSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The cut-out starts at the header host's left margin (8 in the template) and takes
            // the header's size; a 60 by 16 header gives a rectangle at (8,0) of size 60 by 16.
            this.headerClipGeometry.Rect = new Rect(new Point(this.headerContainer.Margin.Left, 0.0), e.NewSize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Uses the same lookup keys as the constructor, so these names match the x:Name values
            // formatted into the template.
            this.borderClipGeometry = (RectangleGeometry) base.GetTemplateChild(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x23a));
            this.headerClipGeometry = (RectangleGeometry) base.GetTemplateChild(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x24e));
            this.headerContainer = (ContentControl) base.GetTemplateChild(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x266));
            // Subscribed here rather than in the constructor because the header host exists only
            // once the template is applied.
            this.headerContainer.SizeChanged += new SizeChangedEventHandler(this.OnHeaderSizeChanged);
        }

        public object Header
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.GetValue(HeaderProperty);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.SetValue(HeaderProperty, value);
            }
        }

        public DataTemplate HeaderTemplate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null until a template is set, since the registration gives no default.
                return (DataTemplate) base.GetValue(HeaderTemplateProperty);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.SetValue(HeaderTemplateProperty, value);
            }
        }
    }
}
