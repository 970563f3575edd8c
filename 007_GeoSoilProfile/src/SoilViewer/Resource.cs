namespace GeoSoilProfile.SoilViewer.Resource
{
    /// <summary>
    /// What a viewer's chart shows. Kxx and Kxy draw the Kx results; Ks and Kw draw the Kt results
    /// (Ks reads their Kxx and Kw their Kxy). The results screen names the same four by its axis
    /// (X, Y) and its Kt switch (K).
    /// </summary>
    public enum ChartMode
    {
        Kxx,
        Kxy,
        Ks,
        Kw,
        AxisX = Kxx,
        AxisXK = Ks,
        AxisY = Kxy,
        AxisYK = Kw
    }

    /// <summary>How much of the viewer is redrawn.</summary>
    public enum ViewerMode
    {
        DrawEverything,
        Water,
        ResizeContent
    }

    /// <summary>The captions of the chart's tooltip: the depth and the charted value.</summary>
    public static class Strings_zh_CN
    {
        public static string YDSGDBG => "Z";

        public static string JKSKXX => "Kxx";

        public static string JKSKXY => "Kxy";

        public static string JKSKS => "Ks";

        public static string JKSKW => "Kw";
    }
}

namespace GeoSoilProfile.SoilViewer
{
    using BIMCommonUtils.Converters.Units;

    /// <summary>
    /// One point of a stiffness profile: its depth Z (negative downwards) and the values there. Two
    /// points are structurally equal when all three values are (the results' FilterCollection).
    /// </summary>
    public class KResults : System.Collections.IStructuralEquatable
    {
        public double Z { get; set; }

        public double Kxx { get; set; }

        public double Kxy { get; set; }

        public bool Equals(object other, System.Collections.IEqualityComparer comparer)
        {
            return other is KResults point && comparer.Equals(Z, point.Z) && comparer.Equals(Kxx, point.Kxx) && comparer.Equals(Kxy, point.Kxy);
        }

        public int GetHashCode(System.Collections.IEqualityComparer comparer)
        {
            return comparer.GetHashCode(Z) ^ comparer.GetHashCode(Kxx) ^ comparer.GetHashCode(Kxy);
        }
    }

    /// <summary>The spring of one support at depth Z.</summary>
    public class kResults
    {
        public double Z { get; set; }

        public double kxx { get; set; }

        public double kxy { get; set; }
    }

    /// <summary>Label of the bottom of the last layer, which reaches the bottom of the drawing on its own.</summary>
    public static class LineDescription
    {
        public static string ProofHasLayers => "...";
    }

    /// <summary>The units the chart's values are shown in.</summary>
    public static class KxResultSettings
    {
        public static RobotUnitSettings CurrentSettings => RobotUnitSettings.Instance;
    }
}
