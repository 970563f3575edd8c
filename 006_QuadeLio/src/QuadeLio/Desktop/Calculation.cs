namespace QuadeLio.Desktop
{
    /// <summary>
    /// Wyniki obliczeń dla profilu gruntu złożonego
    /// </summary>
    public class Calculation
    {
        /// <summary>
        /// Kąt tarcia wewnętrznego
        /// </summary>
        public double Fi { get; set; }

        /// <summary>
        /// Ciężar objętościowy pod wyporem
        /// </summary>
        public double GammaPrim { get; set; }

        /// <summary>
        /// Miąższość profilu
        /// </summary>
        public double Zc { get; set; }

        /// <summary>
        /// Only Fi, GammaPrim and Zc carry descriptions; Hz and N0 are plain values set by the
        /// calculation code.
        /// </summary>
        public double Hz { get; set; }

        public double N0 { get; set; }
    }
}
