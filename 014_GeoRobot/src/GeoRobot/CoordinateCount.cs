namespace GeoRobot
{
    /// <summary>
    /// How many piles share one coordinate value.
    /// </summary>
    public class CoordinateCount
    {
        public double Key { get; private set; }
        public int Count { get; private set; }

        public CoordinateCount(double key, int count)
        {
            Key = key;
            Count = count;
        }
    }
}
