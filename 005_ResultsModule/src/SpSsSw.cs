namespace ResultsModule
{
    /// <summary>
    /// The technology factors of a pile in one soil layer, as CalculateSSS gives them: Sp for the
    /// base, Ss for the shaft under compression and Sw for the shaft under tension.
    /// </summary>
    public class SpSsSw
    {
        public double Sp;
        public double Ss;
        public double Sw;

        public SpSsSw(double sp, double ss, double sw)
        {
            Sp = sp;
            Ss = ss;
            Sw = sw;
        }
    }
}
