namespace GeoSoilProfile.Extensions
{
    /// <summary>
    /// The pile as KxPile draws it: its size, the lengths of its one or two zones of supports and
    /// the supports' counts and spacings in each zone (a second zone of length 0 means none).
    /// </summary>
    public class PileParameters
    {
        public double bPileSize;

        public double hDepth1;

        public double hDepth2;

        public double aSpacing1;

        public double aSpacing2;

        public int aQuantity1;

        public int aQuantity2;
    }
}
