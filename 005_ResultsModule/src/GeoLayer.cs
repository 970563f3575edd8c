using System;
using System.Linq;
using System.Windows.Controls;
using GeoSoilProfile.SoilViewer;

namespace ResultsModule
{
    /// <summary>
    /// Geologická vrstva s lineárně proměnnými hodnotami kxx a kxy mezi horní a dolní hranou
    /// </summary>
    public class GeoLayer
    {
        /// <summary>
        /// Vrchní vrstva
        /// </summary>
        double zTop;

        /// <summary>
        /// kxx v horní vrstvě
        /// </summary>
        double kxxTop;

        /// <summary>
        /// kxy v horní vrstvě
        /// </summary>
        double kxyTop;

        /// <summary>
        /// Dolní vrstva
        /// </summary>
        double zBottom;

        /// <summary>
        /// kxx v dolní vrstvě
        /// </summary>
        double kxxBottom;

        /// <summary>
        /// kxy v dolní vrstvě
        /// </summary>
        double kxyBottom;

        /// <summary>
        /// A layer from its top and bottom depths with the kxx and kxy values at each.
        /// </summary>
        public GeoLayer(double zTop, double kxxTop, double kxyTop, double zBottom, double kxxBottom, double kxyBottom)
        {
            this.zTop = zTop;
            this.kxxTop = kxxTop;
            this.kxyTop = kxyTop;
            this.zBottom = zBottom;
            this.kxxBottom = kxxBottom;
            this.kxyBottom = kxyBottom;
        }

        /// <summary>
        /// Vrátí plochu průběhu kxx nebo kxy v daném rozsahu omezeném na vrstvu
        /// </summary>
        /// <param name="xa">Top podpora</param>
        /// <param name="xb">Bottom podpora</param>
        /// <param name="iskxxAsArea">true pro výpočet z kxx, false pro výpočet z kxy</param>
        /// <param name="overflowTop">Část rozsahu nad vrstvou</param>
        /// <param name="overflowBottom">Část rozsahu pod vrstvou</param>
        /// <returns>Plocha</returns>
        public double GetArea(double xa, double xb, bool iskxxAsArea, out double overflowTop, out double overflowBottom)
        {

            double a = (iskxxAsArea) ? kxxTop : kxyTop;
            double b = (iskxxAsArea) ? kxxBottom : kxyBottom;

            // Overflows are worked out before any early return, so callers still get them when
            // this layer adds no area.
            overflowTop = Math.Max(zTop - xa, 0);
            // The bottom overflow is what GeoLayerCollection uses to carry the rest of the range
            // into the next layer.
            overflowBottom = Math.Max(xb - zBottom, 0);

            // A layer with zero or inverted thickness adds nothing, and this also keeps the
            // division by (zBottom - zTop) below from being by zero.
            if (zTop >= zBottom)
                return 0;

            if (xa >= zBottom)
                return 0;

            if (a == 0 && b == 0)
                return 0;

            if (overflowTop != 0)
                xa = zTop;

            if (overflowBottom != 0)
                xb = zBottom;

            // Exact integral of a stiffness that is linear from a at zTop to b at zBottom, taken
            // over [xa, xb]. Example: zTop 0, zBottom 4, a 10, b 30, xa 1, xb 3 gives
            // 0.5*2*(20+4*20/4) = 40.
            double area = 0.5 * (xb - xa) * (2 * a + (xa + xb - 2 * zTop) * (b - a) / (zBottom - zTop));

            // A negative or zero result, for example from a range that lies above the layer, is
            // counted as no stiffness.
            if (area <= 0)
                return 0;

            return area;
        }

        /// <summary>
        /// Zjišťuje, zda je podpora v aktuální vrstvě
        /// </summary>
        /// <param name="xa">Podpora</param>
        /// <returns>true, pokud podpora leží ve vrstvě</returns>
        public bool IsInRangeLayer(double xa)
        {
            // The top edge belongs to the layer and the bottom edge does not, so a depth on a
            // shared boundary falls in only one layer.
            if (xa >= zTop && xa < zBottom)
                return true;

            return false;
        }
    }
}
