using System.Windows.Controls;
using System.Windows.Media;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// Holds the brushes and internal margins shared by the soil profile chart.
    /// </summary>
    public class ViewerSettings
    {
        #region Private Fields
        #endregion

        #region Public Fields

        /// <summary>
        /// Arrow color used in the graph.
        /// </summary>
        public SolidColorBrush arrowBrush;

        /// <summary>
        /// Chart color used in the graph.
        /// </summary>
        public SolidColorBrush chartBrush;

        /// <summary>
        /// Arrow stroke color used in the graph.
        /// </summary>
        public SolidColorBrush strokeBrush;

        /// <summary>
        /// Font color used in the graph for various soil labels.
        /// </summary>
        public SolidColorBrush mainTextBrush;

        /// <summary>
        /// Text colour for chart labels, kept separate from mainTextBrush.
        /// </summary>
        public SolidColorBrush chartTextBrush;

        /// <summary>
        /// Colour used to draw the level lines.
        /// </summary>
        public SolidColorBrush levelLineBrush;

        
        /// <summary>
        /// Bottom internal margin used in the graph.
        /// </summary>
        public int BottomInternalOffset;

        /// <summary>
        /// Right internal margin used in the graph.
        /// </summary>
        public int RightInternalOffset;


		#endregion

		public ViewerSettings()
		{
		}
    }
}
