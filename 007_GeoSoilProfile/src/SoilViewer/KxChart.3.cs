using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Linq;

namespace GeoSoilProfile.SoilViewer
{
    public partial class KxChart
    {
        /// <summary>
        /// 绘制坐标系的辅助线、文字底色和分段数值
        /// </summary>
        private void DrawFrame()
        {
            int lineIndex = 0;
            // Only odd indices get a guide line, and the loop stops before the last element, which
            // gets its own background and tick below. With fewer than three elements no guide line
            // is drawn.
            for (int a = 1; a < AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Count - 1; a += 2)
            {
                // 绘制坐标系的辅助线
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN.Add(new Line());
                // The line sits at the element's vertical centre, plus 0.05. For example, Top 100
                // and Height 20 give Y 110.05. Y1 and Y2 must stay equal to keep the line
                // horizontal.
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN.Last().SetValue(Line.Y1Property, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].GetValue(Canvas.TopProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].Height / 2 + 0.05);
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN.Last().SetValue(Line.Y2Property, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].GetValue(Canvas.TopProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].Height / 2 + 0.05);
                // The line starts at the element's right edge and runs 51 units further right.
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN.Last().SetValue(Line.X1Property, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].GetValue(Canvas.LeftProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].Width);
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN.Last().SetValue(Line.X2Property, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].GetValue(Canvas.LeftProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].Width + 51);
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN.Last().Stroke = viewerSettings.chartTextBrush;
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN.Last().StrokeThickness = 1;
                // lineIndex matches the new line's position only if the collection was empty when
                // this method began.
                CCLNPPIFOHACMLDAJFBEKLLADDIOHCCJAIPN[lineIndex].SetValue(Canvas.ZIndexProperty, 100);
                lineIndex++;
            }

            // 坐标文字底色
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Add(new Polygon());
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().Fill = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill;
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().Stroke = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Stroke;
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().StrokeThickness = 0;
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Canvas.ZIndexProperty, 100);
            // Last() throws InvalidOperationException when the element list is empty, so this step
            // needs at least one element. The offset here is 0.5, unlike the 0.05 used for the
            // guide lines.
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Canvas.TopProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().GetValue(Canvas.TopProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().Height / 2 + 0.5);
            GADHMMKGBCNPBCKPIFOHCOOAHJGILCBFEGFL.Last().SetValue(Canvas.LeftProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().GetValue(Canvas.LeftProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().Width);

            // 绘制坐标数数据
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Add(new Polyline());
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().Points = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Points;
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().Stroke = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.Stroke;
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().StrokeThickness = CDKCJOKFNHAMDFFKFDHFJDMODCPHPBHAMAHL.StrokeThickness;
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().SetValue(Canvas.ZIndexProperty, 100);
            // This uses the same top as the background polygon so the tick and its background line
            // up.
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().SetValue(Canvas.TopProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().GetValue(Canvas.TopProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().Height / 2 + 0.5);// 图元模式要调整
            // The extra 1 unit moves the tick just past the background's left edge.
            FAKEAJHNLGAMBAKBELHPAJOIFNNOPFGHCDOC.Last().SetValue(Canvas.LeftProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().GetValue(Canvas.LeftProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Last().Width + 1);
        }

        /// <summary>
        /// 绘制Y轴的刻度
        /// </summary>
        private void ReDrawYScale()
        {
            // One RotateTransform instance is shared by every shape below, so changing its angle
            // turns all of them together. A positive angle rotates clockwise about each shape's
            // top-left corner.
            RotateTransform rotate = new RotateTransform(90);
            int b = 0;

            // Unlike DrawFrame, this loop includes the last element when its index is odd. b
            // counts the shapes added so far.
            for (int a = 1; a < AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM.Count; a += 2, b++)
            {
                // 绘制坐标数文字
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN.Add(new Polygon());
                // 文字视窗
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN.Last().Fill = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Fill;
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN.Last().Stroke = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.Stroke;
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN.Last().StrokeThickness = BPOCBGPJFEDMOGIAHJDJEFEKGCKOCPHHKHEI.StrokeThickness;
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN.Last().RenderTransform = rotate;
                // b indexes the newly added shape only if both collections were empty when this
                // method began.
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN[b].SetValue(Canvas.ZIndexProperty, 100);
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN[b].SetValue(Canvas.TopProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].GetValue(Canvas.TopProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].Height / 2 + 0.5);
                // The shape is placed 10 units left of the element's right edge, so after the
                // rotation it overlaps the element.
                BDDAPGIKACLBCFLNNCJDJPEFHAHODMNIMGGN[b].SetValue(Canvas.LeftProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].GetValue(Canvas.LeftProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].Width - 10);

                // 绘制坐标数数据
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK.Add(new Polyline());
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK.Last().Points = DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Points;
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK.Last().Stroke = DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.Stroke;
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK.Last().StrokeThickness = DNCLJBEJCICLFDGLLDHFKDEFBFGELFBGFFGC.StrokeThickness;
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK.Last().RenderTransform = rotate;
                // Z-index 200 keeps the tick above the backgrounds and guide lines, which use 100.
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK[b].SetValue(Canvas.ZIndexProperty, 200);
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK[b].SetValue(Canvas.TopProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].GetValue(Canvas.TopProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].Height / 2 + 0.5);
                AKEGALJCCDJACLALOFMMDPDJCIOEIMDCNHAK[b].SetValue(Canvas.LeftProperty, (double)AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].GetValue(Canvas.LeftProperty) + AFMAMEABDLGDEGNGDFMMDIHHIADBHJGBHOPM[a].Width - 10);
            }
        }

    }
}
