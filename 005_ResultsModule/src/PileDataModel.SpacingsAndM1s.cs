/*
 * Stores the spacing values R11 to R22, Rs, Rw and M1s of a pile, and derives R_min and the ratios
 * rRs and rRw from them. Setting R12, R21 or R22 runs CalculateRMin. CalculateRMin sets R_min,
 * whose setter announces the ratios, and then calls UpdateN to re-announce all four R values. M1s
 * keeps a calculated value and a user value, and IsM1sUserModified chooses which one it returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;
using GeoCommonUtils;
using GeoCommonUtils.ControlUpdate;


namespace ResultsModule
{
    public partial class PileDataModel : INotifyPropertyChanged, IDisposable, IControlUpdate
    {
        #region Properties

        /// <summary>
        /// If the value is unchanged, the setter returns before recomputing or notifying. R21 and
        /// R22 follow the same pattern.
        /// </summary>
        public System.Nullable<double> R12 { get { return FMBKFACPOJNJGCKENFDODNEIBFBHBJEKGGPJ; } set { if (FMBKFACPOJNJGCKENFDODNEIBFBHBJEKGGPJ == value) { return; } FMBKFACPOJNJGCKENFDODNEIBFBHBJEKGGPJ = value; CalculateRMin(); OnPropertyChanged(nameof(R12)); } }

        public System.Nullable<double> R21 { get { return MNKPLFCLKBKEBINEALEGLHBCOAPGCAAPOJDH; } set { if (MNKPLFCLKBKEBINEALEGLHBCOAPGCAAPOJDH == value) { return; } MNKPLFCLKBKEBINEALEGLHBCOAPGCAAPOJDH = value; CalculateRMin(); OnPropertyChanged(nameof(R21)); } }

        public System.Nullable<double> R22 { get { return KCBJLILECMPHGHDODAHHPKBMNJOPCNCCLKGC; } set { if (KCBJLILECMPHGHDODAHHPKBMNJOPCNCCLKGC == value) { return; } KCBJLILECMPHGHDODAHHPKBMNJOPCNCCLKGC = value; CalculateRMin(); OnPropertyChanged(nameof(R22)); } }

        /// <summary>
        /// rRs and rRw have no backing field, so their changes are raised here. For example, R_min
        /// 2 and Rs 4 give rRs 0.5, while R_min 0 or Rs ≤ 0 gives null.
        /// </summary>
        public double R_min { get { return CHPACEKFPFOAIEMBAJPBGDHALLMCBEGDEPGB; } set { if (CHPACEKFPFOAIEMBAJPBGDHALLMCBEGDEPGB == value) { return; } CHPACEKFPFOAIEMBAJPBGDHALLMCBEGDEPGB = value; OnPropertyChanged(nameof(R_min)); OnPropertyChanged(nameof(rRs)); OnPropertyChanged(nameof(rRw)); OnKChanged(this, nameof(rRs)); OnKChanged(this, nameof(rRw)); } }

        public void UpdateN()
        {
            OnPropertyChanged(nameof(R11));
            OnPropertyChanged(nameof(R12));
            OnPropertyChanged(nameof(R21));
            OnPropertyChanged(nameof(R22));
        }

        /// <summary>
        /// Only OnKChanged is raised, for Rs and for rRs, which divides by it. Rw does the same for
        /// rRw.
        /// </summary>
        public double Rs { get { return ALEEMBMMEHIDMBAOICHPDDMBLPCJGPIFNHHG; } set { if (ALEEMBMMEHIDMBAOICHPDDMBLPCJGPIFNHHG == value) { return; } ALEEMBMMEHIDMBAOICHPDDMBLPCJGPIFNHHG = value; OnKChanged(this, nameof(Rs)); OnKChanged(this, nameof(rRs)); } }

        public double Rw { get { return OOABHDMCOLOAFJLGDCCOJMIKNJPIMECJBDLK; } set { if (OOABHDMCOLOAFJLGDCCOJMIKNJPIMECJBDLK == value) { return; } OOABHDMCOLOAFJLGDCCOJMIKNJPIMECJBDLK = value; OnKChanged(this, nameof(Rw)); OnKChanged(this, nameof(rRw)); } }

        /// <summary>
        /// R_min/Rs
        /// </summary>
        public System.Nullable<double> rRs { get { if (R_min == 0) { return null; } if (Rs > 0) { return R_min / Rs; } return null; } }

        /// <summary>
        /// R_min/Rw
        /// </summary>
        public System.Nullable<double> rRw { get { if (R_min == 0) { return null; } if (Rw > 0) { return R_min / Rw; } return null; } }

        /// <summary>
        /// While the user value is still NaN, the calculated value is copied into it. This happens
        /// before the equality check, so it runs even when the value is unchanged.
        /// </summary>
        public double M1s_calculated { get { return IJNJADCABOIMNNJNDLCKEPCPEEMPNGODBMBI; } set { if (GNLNDKKGGHAPPFGMDKKKHBBBMBNJIBEIGMHA.Equals(Double.NaN)) { GNLNDKKGGHAPPFGMDKKKHBBBMBNJIBEIGMHA = value; } if (IJNJADCABOIMNNJNDLCKEPCPEEMPNGODBMBI == value) { return; } IJNJADCABOIMNNJNDLCKEPCPEEMPNGODBMBI = value; OnPropertyChanged(nameof(M1s)); } }

        /// <summary>
        /// Returns the user value only if IsM1sUserModified is set and the user value is not NaN.
        /// Assigning M1s does not set IsM1sUserModified.
        /// </summary>
        public double M1s { get { return IsM1sUserModified && !GNLNDKKGGHAPPFGMDKKKHBBBMBNJIBEIGMHA.Equals(Double.NaN) ? GNLNDKKGGHAPPFGMDKKKHBBBMBNJIBEIGMHA : IJNJADCABOIMNNJNDLCKEPCPEEMPNGODBMBI; } set { if (GNLNDKKGGHAPPFGMDKKKHBBBMBNJIBEIGMHA == value) { return; } GNLNDKKGGHAPPFGMDKKKHBBBMBNJIBEIGMHA = value; OnKChanged(this, nameof(M1s)); OnPropertyChanged(nameof(M1s)); } }

        /// <summary>
        /// Returns the raw user value without the choice M1s makes, so the result may be NaN.
        /// </summary>
        public double GetM1s_user()
        {
            return this.GNLNDKKGGHAPPFGMDKKKHBBBMBNJIBEIGMHA;
        }

        public double GetM1s_calculated()
        {
            return this.IJNJADCABOIMNNJNDLCKEPCPEEMPNGODBMBI;
        }

        public bool IsRepresentativePileModeActivated { get { return AllPileNmbers.Count > 1; } }

        public bool IsM1sUserModified { get { return PPBCDDOJPHFPKFLIIFPPNNIEHDEKBDMDEAFN; } set { if (PPBCDDOJPHFPKFLIIFPPNNIEHDEKBDMDEAFN == value) { return; } PPBCDDOJPHFPKFLIIFPPNNIEHDEKBDMDEAFN = value; OnPropertyChanged(nameof(IsM1sUserModified)); } }

#endregion


        #region Private Members

        void CalculateRMin()
        {
            double min = double.MaxValue;
            // A null value makes this comparison false, and values at or below double.Epsilon are
            // skipped. For example, R11 null, R12 3, R21 0 and R22 5 give 3.
            if (this.R11 > double.Epsilon && this.R11 < min)
            {
                min = R11.HasValue ? (double)R11 : 0;
            }
            if (this.R12 > double.Epsilon && this.R12 < min)
            {
                min = R12.HasValue ? (double)R12 : 0;
            }
            if (this.R21 > double.Epsilon && this.R21 < min)
            {
                min = R21.HasValue ? (double)R21 : 0;
            }
            if (this.R22 > double.Epsilon && this.R22 < min)
            {
                min = R22.HasValue ? (double)R22 : 0;
            }
            // A minimum above ResistanceKoeff is set to 0. This includes the starting
            // double.MaxValue when no value qualified, and it makes both ratios null.
            if (min > ResistanceKoeff)
            {
                min = 0;
            }
            // Assigning R_min raises its own notifications. UpdateN then refreshes R11 as well.
            R_min = min;
            UpdateN();
        }

        #endregion
    }
}
