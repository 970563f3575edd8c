/*
 * Turns a live soil viewer control into a still image for a report, plus helpers that lay out and
 * rasterize WPF elements. SoilViewerPrepareReport takes the viewer out of its panel and puts it
 * into a fixed-size Grid. It loads the chart, water and item sources, renders the Grid through
 * RenderToBitmapSource, hands the image to the parser under the report marker, and then puts the
 * viewer back. GetSize forces layout so the rendering helpers see real sizes. SaveBitmapSource
 * writes an element to a PNG file instead.
 */
using GeoSoilProfile.SoilViewer;
using GeoSoilProfile.SoilViewer.Resource;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using BIMCommonUtils.ReportProcesor;
using GeoSoilProfile;

namespace ResultsModule.Report
{
    public class PrepareSoilViewer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SoilViewerPrepareReport(SViewer soilViewer, ObservableCollection<KResults> KResults, ObservableCollection<kResults> kResults, ChartMode chartMode, double waterSource, bool visibleWater, string reportMarker, ReportParser parser, IGeoDataService itemsSource)
        {
            if (soilViewer != null)
            {
                Panel soilViewerParent = soilViewer.Parent as Panel;
                Size size = new Size(soilViewerParent.ActualWidth, soilViewerParent.ActualHeight);
                // A parent that has not been laid out reports zero, so the image falls back to 400
                // wide by 600 tall.
                if (size.Height == 0 || size.Width == 0)
                {
                    size.Height = 600;
                    size.Width = 400;
                }

                Grid resultOverview = new Grid();
                resultOverview.Width = size.Width;
                resultOverview.Height = size.Height;
                // A WPF element can have only one visual parent, so it must leave the panel before
                // the Grid can hold it.
                soilViewerParent.Children.Remove(soilViewer);
                resultOverview.Children.Add(soilViewer);
                soilViewer.SV_ChartMode = chartMode;
                soilViewer.SV_KxChartSource = KResults;
                soilViewer.SV_kxChartSource = kResults;
                soilViewer.SV_WaterSource = waterSource;
                soilViewer.SV_WaterLineVisibility = visibleWater ? Visibility.Visible : Visibility.Hidden;
                soilViewer.SV_ItemsSource = itemsSource;
                soilViewer.SV_KxChartRefresh = true;
                Image ResultsOverview = new Image();
                ResultsOverview.Source = RenderToBitmapSource(resultOverview);
                parser.SetImage(reportMarker, ResultsOverview, 5);
                // The viewer is added back at the end of the parent's Children, so its place among
                // its siblings may differ from before.
                resultOverview.Children.Remove(soilViewer);
                soilViewerParent.Children.Add(soilViewer);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Size GetSize(FrameworkElement target)
        {
            if (target == null)
                return new Size();
            // The first pass can change ActualWidth and ActualHeight (an element never laid out
            // starts at 0), so layout runs again at the size that pass produced.
            Size size = new Size(target.ActualWidth, target.ActualHeight);
            target.Measure(size);
            target.Arrange(new Rect(size));
            size = new Size(target.ActualWidth, target.ActualHeight);
            target.Measure(size);
            target.Arrange(new Rect(size));
            return size;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static BitmapSource RenderToBitmapSource(FrameworkElement target)
        {
            if (target == null)
                return null;
            GetSize(target);
            // Sizes are truncated to whole pixels. A zero width or height yields null, because a
            // RenderTargetBitmap needs positive dimensions.
            int width = (int)target.ActualWidth, columnHeigth = (int)target.ActualHeight;
            if (width == 0 || columnHeigth == 0)
                return null;

            Rect bounds = VisualTreeHelper.GetDescendantBounds(target);

            RenderTargetBitmap rtb = new RenderTargetBitmap(width, columnHeigth, 96, 96, PixelFormats.Pbgra32);

            // Painting the element through a VisualBrush at the origin keeps the element's own
            // offset out of the image. The brush area uses the descendant bounds, while the bitmap
            // uses the element's actual size.
            DrawingVisual dv = new DrawingVisual();
            using (DrawingContext dc = dv.RenderOpen())
            {
                VisualBrush vb = new VisualBrush(target);
                dc.DrawRectangle(vb, null, new Rect(new Point(), bounds.Size));
            }
            rtb.Render(dv);
            return rtb;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SaveBitmapSource(Uri uri, FrameworkElement fe)
        {
            if (fe == null || uri == null)
                return;

            // This is the same double measure and arrange as GetSize, because the bitmap below
            // takes its dimensions from this size.
            Size size = new Size(fe.ActualWidth, fe.ActualHeight);
            fe.Measure(size);
            fe.Arrange(new Rect(size));
            size = new Size(fe.ActualWidth, fe.ActualHeight);
            fe.Measure(size);
            fe.Arrange(new Rect(size));

            RenderTargetBitmap bmp = new RenderTargetBitmap(
                (int)size.Width, (int)size.Height, 96, 96, PixelFormats.Pbgra32);
            // This renders the element directly, unlike RenderToBitmapSource, so any offset of the
            // element within its parent stays in the image.
            bmp.Render(fe);

            // FileMode.Create overwrites any existing file, and only the URI's local path is used.
            using (System.IO.Stream stream = new System.IO.FileStream(uri.LocalPath, System.IO.FileMode.Create))
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bmp));
                encoder.Save(stream);
            }
        }
    }
}
