/*
 * Computes the group reduction factors N1x, N2x, N1y and N2y for a grid of M by N piles, combines
 * them into N1N2, and picks a section-dependent Kappa. The GetN… methods only evaluate the
 * formulas and change no state. The N… properties instead return the stored value once the
 * matching IsN…UserModified flag is set, and otherwise recompute from GetR1Value, GetR2Value, D,
 * D0 and BetaX/BetaY, caching the result in their backing field. A single pile (M and N both 1)
 * gives 1, and any computed factor above 1 is capped at 1. Assigning a new value marks the factor
 * user-modified, and clearing the flag returns it to the formula.
 */
using System;
using System.ComponentModel;

namespace ResultsModule
{
    public partial class PileDataModel : INotifyPropertyChanged,IDisposable,GeoCommonUtils.ControlUpdate.IControlUpdate
    {
        /// <summary>
        /// Gives 0.2·R1/D + 0.4 capped at 1, ignoring any user override, so callers can show the
        /// formula value next to an edited one. For example, R1 = 2 and D = 1 give 0.8, while R1 =
        /// 4 gives 1.2 and returns 1.
        /// </summary>
        public double GetN1x()
        {
            if (M == 1 && N == 1)
            {
                return 1;
            }
            // The result is kept in a local, so a value a user typed into N1x is left as it is.
            double n1x = 0.2 * GetR1Value() / D + 0.4;
            // The negated test also sends NaN to 1, as from D = 0 with R1 = 0; a zero D with
            // nonzero R1 gives infinity, which is also capped. There is no lower bound, so a
            // negative result is returned as is.
            if (!(n1x <= 1))
            {
                return 1;
            }
            return n1x;
        }

        /// <summary>
        /// Gives BetaX + (1 − BetaX)(R2 − D)/(1.8·D0) capped at 1. With BetaX = 0.5, R2 = 2, D = 1
        /// and D0 = 1 the result is 0.5 + 0.5·1/1.8 ≈ 0.778. R2 = 3 gives about 1.056 and returns
        /// 1.
        /// </summary>
        public double GetN2x()
        {
            if (M == 1 && N == 1)
            {
                return 1;
            }
            // Uses a local, so any user-entered N2x is left as it is.
            double n2x = BetaX + (1 - BetaX) * (GetR2Value() - D) / (1.8 * D0);
            if (!(n2x <= 1))
            {
                return 1;
            }
            return n2x;
        }

        /// <summary>
        /// Same form as GetN1x, but it uses R2 in place of R1, so the y direction pairs R2 with the
        /// first factor.
        /// </summary>
        public double GetN1y()
        {
            if (M == 1 && N == 1)
            {
                return 1;
            }
            double n1y = 0.2 * GetR2Value() / D + 0.4;
            if (!(n1y <= 1))
            {
                return 1;
            }
            return n1y;
        }

        /// <summary>
        /// Mirrors GetN2x with BetaY and R1, so each direction uses the other spacing in its second
        /// factor.
        /// </summary>
        public double GetN2y()
        {
            if (M == 1 && N == 1)
            {
                return 1;
            }
            // Uses a local, so any user-entered N2y is left as it is.
            double n2y = BetaY + (1 - BetaY) * (GetR1Value() - D) / (1.8 * D0);
            if (!(n2y <= 1))
            {
                return 1;
            }
            return n2y;
        }

        /// <summary>
        /// While this is true, N1x returns its stored value without recomputing. Setting it back to
        /// false makes the next read use the formula again.
        /// </summary>
        public bool IsN1xUserModified
        {
            get { return GEPFFBMPLGCOACJLDAAOKBGJIPEDMIEMEOJB; }
            set
            {
                if (GEPFFBMPLGCOACJLDAAOKBGJIPEDMIEMEOJB != value)
                {
                    GEPFFBMPLGCOACJLDAAOKBGJIPEDMIEMEOJB = value;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(844));
                }
            }
        }
        public double N1x
        {
            get
            {
                // The override is checked before the single-pile case, so a user value wins even
                // when M and N are both 1.
                if (IsN1xUserModified)
                {
                    return MAFLLFOJDMBPOPKCAKMAAFHEAALHIIJAAGAK;
                }
                if (M == 1 && N == 1)
                {
                    return 1;
                }
                // The getter writes the uncapped formula result into the backing field. As a
                // result, the setter's equality check compares against the last computed value,
                // not against the value that was displayed.
                MAFLLFOJDMBPOPKCAKMAAFHEAALHIIJAAGAK = 0.2 * GetR1Value() / D + 0.4;
                if (!(MAFLLFOJDMBPOPKCAKMAAFHEAALHIIJAAGAK <= 1))
                {
                    return 1;
                }
                return MAFLLFOJDMBPOPKCAKMAAFHEAALHIIJAAGAK;
            }
            set
            {
                // Assigning a value equal to the cached one does nothing: no flag is set and no
                // events fire. Writing back an unchanged computed value at or below 1 therefore
                // keeps the factor on the formula.
                if (value!=MAFLLFOJDMBPOPKCAKMAAFHEAALHIIJAAGAK)
                {
                    MAFLLFOJDMBPOPKCAKMAAFHEAALHIIJAAGAK = value;
                    // The flag is set before the events are raised, so listeners reading N1x see
                    // the user value.
                    IsN1xUserModified = true;
                    OnKChanged(this, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(882));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(918));
                }
            }
        }

        public bool IsN2xUserModified
        {
            get { 
                return NHHOCFGHLCFBCDFFNKPEABGPGCBIOPIJPCPM; 
            }
            set {
                if (NHHOCFGHLCFBCDFFNKPEABGPGCBIOPIJPCPM!=value)
                {
                    NHHOCFGHLCFBCDFFNKPEABGPGCBIOPIJPCPM = value;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(928));
                }
            }
        }
        /// <summary>
        /// Works like N1x, with its own flag and backing field, using the GetN2x formula.
        /// </summary>
        public double N2x
        {

            get
            {
                if (IsN2xUserModified)
                {
                    return BLLLCGFHNOBNEGGMJDDBJMKLJJDDNJPHNKJB;
                }
                if (M == 1 && N == 1)
                {
                    return 1;
                }
                BLLLCGFHNOBNEGGMJDDBJMKLJJDDNJPHNKJB = BetaX + (1 - BetaX) * (GetR2Value() - D) / (1.8 * D0);
                if (!(BLLLCGFHNOBNEGGMJDDBJMKLJJDDNJPHNKJB <= 1))
                {
                    return 1;
                }
                return BLLLCGFHNOBNEGGMJDDBJMKLJJDDNJPHNKJB;
            }
            set
            {
                if (value != BLLLCGFHNOBNEGGMJDDBJMKLJJDDNJPHNKJB)
                {
                    BLLLCGFHNOBNEGGMJDDBJMKLJJDDNJPHNKJB = value;
                    IsN2xUserModified = true;
                    OnKChanged(this, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(966));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1002));
                }
            }
        }

        /// <summary>
        /// These flags work like IsN1xUserModified for the y-direction factors.
        /// </summary>
        public bool IsN1yUserModified
        {
            get { return OEMNBCNAGDGJMEJMEIJEGINPLHKMCHPPCPDN; }
            set
            {
                if (OEMNBCNAGDGJMEJMEIJEGINPLHKMCHPPCPDN != value)
                {
                    OEMNBCNAGDGJMEJMEIJEGINPLHKMCHPPCPDN = value;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1012));
                }
            }
        }

        public bool IsN2yUserModified
        {
            get { return FEMPGJIMJIFGFOPABEMBAOGNLDBKMIFKJDFA; }
            set
            {
                if (FEMPGJIMJIFGFOPABEMBAOGNLDBKMIFKJDFA != value)
                {
                    FEMPGJIMJIFGFOPABEMBAOGNLDBKMIFKJDFA = value;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1050));
                }
            }
        }
        /// <summary>
        /// Works like N1x, but uses R2 in the formula.
        /// </summary>
        public double N1y
        {
            get
            {
                if (IsN1yUserModified)
                {
                    return CFGEHOABGFCDHJELNNLIKGGDEOADGNAPDHDJ;
                }
                if (M == 1 && N == 1)
                {
                    return 1;
                }
                CFGEHOABGFCDHJELNNLIKGGDEOADGNAPDHDJ = 0.2 * GetR2Value() / D + 0.4;
                if (!(CFGEHOABGFCDHJELNNLIKGGDEOADGNAPDHDJ <= 1))
                {
                    return 1;
                }
                return CFGEHOABGFCDHJELNNLIKGGDEOADGNAPDHDJ;
            }
            set
            {
                if (value != CFGEHOABGFCDHJELNNLIKGGDEOADGNAPDHDJ)
                {
                    CFGEHOABGFCDHJELNNLIKGGDEOADGNAPDHDJ = value;
                    IsN1yUserModified = true;
                    OnKChanged(this, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1088));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1124));
                }
            }
        }
        /// <summary>
        /// Works like N2x, but uses BetaY and R1.
        /// </summary>
        public double N2y
        {


            get
            {
                if (IsN2yUserModified)
                {
                    return KIEELMMNGLPLDCBLCJKAAAHOGHLDGACIOLKC;
                }
                if (M == 1 && N == 1)
                {
                    return 1;
                }
                KIEELMMNGLPLDCBLCJKAAAHOGHLDGACIOLKC = BetaY + (1 - BetaY) * (GetR1Value() - D) / (1.8 * D0);
                if (!(KIEELMMNGLPLDCBLCJKAAAHOGHLDGACIOLKC <= 1))
                {
                    return 1;
                }
                return KIEELMMNGLPLDCBLCJKAAAHOGHLDGACIOLKC;
            }
            set
            {
                if (value != KIEELMMNGLPLDCBLCJKAAAHOGHLDGACIOLKC)
                {
                    KIEELMMNGLPLDCBLCJKAAAHOGHLDGACIOLKC = value;
                    IsN2yUserModified = true;
                    OnKChanged(this, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1134));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1170));
                }
            }
        }




        #region 转化系数

        public double N1N2
        {
            get
            {
                // Takes the smaller product of the two directions. For example, N1x = 0.8 and N2x
                // = 0.9 give 0.72, while N1y = 0.7 and N2y = 1 give 0.7, so the result is 0.7.
                // Reading this property runs all four getters, which may rewrite their cached
                // fields.
                return Math.Min(N1x * N2x, N1y * N2y);
            }
        }
        #endregion

        /// <summary>
        /// 材料抵抗特征值折减折算系数
        /// </summary>
        public double Kappa
        {
            get
            {
                // Circular sections give 1.2. Square, rectangle and complex sections give 1.4, and
                // walls give 1.0. Any other section falls through to 0.0.
                switch (CurrentSection)
                {
                    case AllSections.S00_Circular:
                        return 1.2;
                    case AllSections.S01_Square:
                        return 1.4;
                    case AllSections.S02_Rectangle:
                        return 1.4;
                    case AllSections.S03_Complex:
                        return 1.4;
                    case AllSections.S04_Wall:
                        return 1.0;
                    default:
                        return 0.0;
                }
            }
        }



    }
}
