using System.Collections.Generic;
using System.Windows;

namespace GeoSoilProfile.Extensions.ExtensionBase
{
    /// <summary>
    /// Shapes drawn over the soil profile by SViewer (e.g. the pile, KxPile). A depth d is drawn at
    /// y = d * scale + topOffset.
    /// </summary>
    public interface IViewerExtension
    {
        void Initialize(double width, double topOffset, double scale);

        void Resize(double width, double topOffset, double scale);

        List<FrameworkElement> GetShapes();
    }
}
