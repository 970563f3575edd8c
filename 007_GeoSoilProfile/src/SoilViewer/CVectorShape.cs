/*
 * Builds WPF shapes for drawing a direction vector: a stroked line and a filled triangular
 * arrowhead. CVectorShape computes the line's end point from a start point, length and direction,
 * then places a CArrow whose base sits on that end point so the tip points onward. fReverseY
 * selects screen-style coordinates, where y grows downward and "up" means a smaller y. Callers
 * take the finished elements through GetShape or GetShapes and add them to a panel themselves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media;
namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// 线的制作
    /// </summary>
    public class CLine
    {
        /// <summary>
        /// Created once in the constructor; GetShape hands out this same instance rather than a
        /// copy.
        /// </summary>
        protected Line _l;
        public CLine(Color c, double x0, double y0, double x1, double y1)
        {
            _l = new Line();
            _l.StrokeThickness = 1;
            _l.Stroke = new SolidColorBrush(c);
            _l.X1 = x0;
            _l.Y1 = y0;
            _l.X2 = x1;
            _l.Y2 = y1;

        }
        public FrameworkElement GetShape()
        {
            // The new element is replaced at once, so the caller always receives the stored Line,
            // which WPF allows in only one parent at a time.
            FrameworkElement elem = new FrameworkElement();
            elem = _l;
            return elem;
        }

    }

    /// <summary>
    /// 箭头的制作（方向，位置，大小，颜色）
    /// </summary>
    public class CArrow
    {
        public enum EDirection
        {
            EDir_Left = 0,
            EDir_Right = 1,
            EDir_Up = 2,
            EDir_Down = 3,
        }
        /// <summary>
        /// Three-point triangle: two base points at (x0, y0) or on either side of it, and a tip
        /// dftSize away in the chosen direction.
        /// </summary>
        protected Polygon shp;
        public CArrow(Color cBorder, Color cFill, double x0, double y0, double dftSize, EDirection eDirection, bool fReverseY = true)
        {
            shp = new Polygon();
            shp.StrokeThickness = 1;
            shp.Stroke = new SolidColorBrush(cBorder);
            shp.Fill = new SolidColorBrush(cFill);

            // Left and Right make a base 2·dftSize tall, while Up and Down make a base only
            // dftSize wide. Example: Right, x0=10, y0=20, size=4 gives the points (10,24), (14,20)
            // and (10,16).
            switch (eDirection)
            {
                case EDirection.EDir_Left:
                    {
                        // For horizontal arrows fReverseY only swaps the order of the two base
                        // points, so the drawn triangle is the same.
                        shp.Points.Add(new Point(x0, fReverseY ? y0 + dftSize : y0 - dftSize));
                        shp.Points.Add(new Point(x0 - dftSize, y0));
                        shp.Points.Add(new Point(x0, fReverseY ? y0 - dftSize : y0 + dftSize));
                        break;
                    }
                case EDirection.EDir_Right:
                    {
                        shp.Points.Add(new Point(x0, fReverseY ? y0 + dftSize : y0 - dftSize));
                        shp.Points.Add(new Point(x0 + dftSize, y0));
                        shp.Points.Add(new Point(x0, fReverseY ? y0 - dftSize : y0 + dftSize));
                        break;
                    }
                case EDirection.EDir_Up:
                    {
                        shp.Points.Add(new Point(x0 - dftSize / 2, y0));
                        // With fReverseY the tip goes to the smaller y, which is higher on screen.
                        shp.Points.Add(new Point(x0, fReverseY ? y0 - dftSize : y0 + dftSize));
                        shp.Points.Add(new Point(x0 + dftSize / 2, y0));
                        break;
                    }
                case EDirection.EDir_Down:
                    {
                        shp.Points.Add(new Point(x0 - dftSize / 2, y0));
                        shp.Points.Add(new Point(x0, fReverseY ? y0 + dftSize : y0 - dftSize));
                        shp.Points.Add(new Point(x0 + dftSize / 2, y0));
                        break;
                    }
                default:
                    {
                        // Reached only by an enum value outside the four named members, such as
                        // one cast from an integer.
                        throw new Exception();
                    }
            }

        }
        public FrameworkElement GetShape()
        {
            FrameworkElement elem = new FrameworkElement();
            elem = shp;
            return elem;
        }
    }

    /// <summary>
    /// 组合形状（箭头加上线）
    /// </summary>
    public class CVectorShape
    {
        protected CArrow _a;
        protected CLine _l;
        /// <summary>
        /// 中间是箭头加上线
        /// </summary>
        /// <param name="dftArrowSize">箭头</param>
        public CVectorShape(Color cBorder, Color cFill, double x0, double y0, double dftLength, double dftArrowSize, CArrow.EDirection eDirection, bool fReverseY = true)
        {
            double x1 = x0;
            double y1 = y0;
            // The line runs from (x0, y0) to (x1, y1). Example: Right, x0=0, length=50 ends at
            // x1=50, and an arrow size of 6 puts the tip at 56.
            switch (eDirection)
            {
                case CArrow.EDirection.EDir_Left:
                    {
                        x1 -= dftLength;
                        break;
                    }
                case CArrow.EDirection.EDir_Right:
                    {
                        x1 += dftLength;
                        break;
                    }
                case CArrow.EDirection.EDir_Up:
                    {
                        if (fReverseY)
                        {
                            y1 -= dftLength;
                        }
                        else
                        {
                            y1 += dftLength;
                        }
                        break;
                    }
                case CArrow.EDirection.EDir_Down:
                    {
                        if (fReverseY)
                        {
                            y1 += dftLength;
                        }
                        else
                        {
                            y1 -= dftLength;
                        }
                        break;
                    }
                default:
                    {
                        throw new Exception();
                    }
            }
            _l = new CLine(cBorder, x0, y0, x1, y1);
            // The arrow is anchored at the line's end, so the total drawn length is dftLength plus
            // dftArrowSize.
            _a = new CArrow(cBorder, cFill, x1, y1, dftArrowSize, eDirection, fReverseY);
        }
        public List<FrameworkElement> GetShapes()
        {
            // The arrowhead comes first, followed by the line.
            return new List<FrameworkElement>()
            {
                _a.GetShape(),
                _l.GetShape()
            };
        }
    }
}
