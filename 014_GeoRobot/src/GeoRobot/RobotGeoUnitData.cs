namespace GeoRobot
{
    /// <summary>
    /// One host unit: its name, display precision and conversion coefficient. The parameterless
    /// form is an unnamed unit with coefficient 1.
    /// </summary>
    public class RobotGeoUnitData
    {
        public string Name { get; private set; }
        public int Precision { get; private set; }
        public double Coeff { get; private set; }

        public RobotGeoUnitData()
            : this(string.Empty, 0, 1d)
        {
        }

        public RobotGeoUnitData(string name, int precision, double coeff)
        {
            Name = name;
            Precision = precision;
            Coeff = coeff;
        }
    }
}
