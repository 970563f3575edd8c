/*
 * Holds the user-entered and calculated values of M1w and M2, the soil model, the K spring
 * constants and the section inertia Ipx, and chooses which value each public property reports.
 * Each property reads or writes its own backing field, with no validation or range check. Setters
 * raise OnPropertyChanged for listeners, and setters of values that feed the springs also call
 * OnKChanged. The M1w, M2 and Ipx getters pick the user value when the matching user flag is set
 * and otherwise fall back to the calculated value. The CalculateK methods only return formulas and
 * store nothing, so a caller must assign their results to the K properties.
 */
using System;
using System.Runtime.CompilerServices;
using GeoSoilProfile;
using System.ComponentModel;
using GeoCommonUtils;

namespace ResultsModule
{
    public partial class PileDataModel : INotifyPropertyChanged, IDisposable, GeoCommonUtils.ControlUpdate.IControlUpdate
    {
        /// <summary>
        /// Returns the raw stored user value, which may be NaN, without looking at
        /// IsM1wUserModified.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetM1w_user()
        {
            return LJJCHBMHBKAAFEIEEFOBJPFENFGFMMNOLIHN;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetM1w_calculated()
        {
            return MCPPFHEANPIPJNPFNKLPFJKGMCACELBFNINE;
        }
        /// <summary>
        /// Write-only: the calculated value is read back only through GetM1w_calculated or the M1w
        /// getter.
        /// </summary>
        public double M1w_calculated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // double.Equals treats NaN as equal to NaN, unlike ==. So an unset user value is
                // seeded once from the first calculated value. Example: user NaN, set 12.5, and
                // both fields hold 12.5; a later set of 13 changes only the calculated field.
                if (LJJCHBMHBKAAFEIEEFOBJPFENFGFMMNOLIHN.Equals(double.NaN))
                {
                    LJJCHBMHBKAAFEIEEFOBJPFENFGFMMNOLIHN = value;
                }
                // An unchanged value returns early and raises no notification. The seeding above
                // has already run by then, so a NaN user value is still filled even when the
                // calculated value does not change.
                if (MCPPFHEANPIPJNPFNKLPFJKGMCACELBFNINE == value)
                {
                    return;
                }
                MCPPFHEANPIPJNPFNKLPFJKGMCACELBFNINE = value;
                // The "M1w" notification is raised because the M1w getter may now return the new
                // calculated value.
                OnPropertyChanged("M1w");
            }
        }
        /// <summary>
        /// Reading M1w yields the user value only while IsM1wUserModified is set and that value is
        /// not NaN. In every other case it yields the calculated value.
        /// </summary>
        public double M1w
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting M1w writes only the user field and does not set IsM1wUserModified. A
                // caller that wants the entered value reported must also set the flag.
                if (LJJCHBMHBKAAFEIEEFOBJPFENFGFMMNOLIHN != value)
                {
                    LJJCHBMHBKAAFEIEEFOBJPFENFGFMMNOLIHN = value;
                    OnKChanged(this, "M1w");
                    OnPropertyChanged("M1w");
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Example: flag set, user 10, calculated 12 gives 10. Flag set, user NaN,
                // calculated 12 gives 12. Flag clear gives 12 whatever the user value holds.
                if (IsM1wUserModified)
                {
                    if (LJJCHBMHBKAAFEIEEFOBJPFENFGFMMNOLIHN.Equals(double.NaN))
                    {
                        return MCPPFHEANPIPJNPFNKLPFJKGMCACELBFNINE;
                    }
                    return LJJCHBMHBKAAFEIEEFOBJPFENFGFMMNOLIHN;
                }
                else
                {
                    return MCPPFHEANPIPJNPFNKLPFJKGMCACELBFNINE;
                }
            }
        }

        /// <summary>
        /// Changing the flag only raises "M1w_is_user_modified". It does not store or clear either
        /// M1w value.
        /// </summary>
        public bool IsM1wUserModified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return NGAFKEFHBMOGGOCOAEPMFMILMMMELHCAIGMM;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (NGAFKEFHBMOGGOCOAEPMFMILMMMELHCAIGMM != value)
                {
                    NGAFKEFHBMOGGOCOAEPMFMILMMMELHCAIGMM = value;
                    OnPropertyChanged("M1w_is_user_modified");
                }
            }
        }
        #region M2

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetM2_user()
        {
            return CJCEAKOPMNEFOMPKPENNJLEMJANKFFEFPAGF;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetM2_calculated()
        {
            return DGNEGOOHCMKFCPDBDOLADFDELCLFHMPHGDIH;
        }
        /// <summary>
        /// Same pattern as M1w_calculated: a NaN user value is seeded from the first calculated
        /// value, and equal values return early without notifying.
        /// </summary>
        public double M2_calculated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (CJCEAKOPMNEFOMPKPENNJLEMJANKFFEFPAGF.Equals(double.NaN))
                {
                    CJCEAKOPMNEFOMPKPENNJLEMJANKFFEFPAGF = value;
                }
                if (DGNEGOOHCMKFCPDBDOLADFDELCLFHMPHGDIH == value)
                {
                    return;
                }
                DGNEGOOHCMKFCPDBDOLADFDELCLFHMPHGDIH = value;
                OnPropertyChanged("M2");
            }
        }
        public double M2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same selection as M1w: the user value wins only while the flag is set and the
                // value is not NaN.
                if (IsM2UserModified)
                {
                    if (CJCEAKOPMNEFOMPKPENNJLEMJANKFFEFPAGF.Equals(double.NaN))
                    {
                        return DGNEGOOHCMKFCPDBDOLADFDELCLFHMPHGDIH;
                    }
                    return CJCEAKOPMNEFOMPKPENNJLEMJANKFFEFPAGF;
                }
                else
                {
                    return DGNEGOOHCMKFCPDBDOLADFDELCLFHMPHGDIH;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Like M1w, this writes only the user field and leaves IsM2UserModified unchanged.
                if (CJCEAKOPMNEFOMPKPENNJLEMJANKFFEFPAGF != value)
                {
                    CJCEAKOPMNEFOMPKPENNJLEMJANKFFEFPAGF = value;
                    OnKChanged(this, "M2_is_user_modified");
                    OnPropertyChanged("M2");
                }
            }
        }

        public bool IsM2UserModified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LODMCJHPEKDKPOBIPPKEPDDLDLMGMHFDGMAL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (LODMCJHPEKDKPOBIPPKEPDDLDLMGMHFDGMAL != value)
                {
                    LODMCJHPEKDKPOBIPPKEPDDLDLMGMHFDGMAL = value;
                    OnPropertyChanged("M2_is_user_modified");
                }
            }
        }
        #endregion

        /// <summary>
        /// The getter creates an empty CalculationDataModel on first read, so it never returns
        /// null. Assigning null makes the next read create a fresh, empty instance.
        /// </summary>
        public CalculationDataModel BaseSoil
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (FMNLAFKNPHKNHFJGGBGDEGAOCBNNEDMPOOFI == null)
                {
                    FMNLAFKNPHKNHFJGGBGDEGAOCBNNEDMPOOFI = new CalculationDataModel();
                }
                return FMNLAFKNPHKNHFJGGBGDEGAOCBNNEDMPOOFI;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The object casts make this a reference comparison even if CalculationDataModel
                // overloads ==. Assigning the same instance again raises no notification.
                if ((object)FMNLAFKNPHKNHFJGGBGDEGAOCBNNEDMPOOFI != (object)value)
                {
                    FMNLAFKNPHKNHFJGGBGDEGAOCBNNEDMPOOFI = value;
                    OnPropertyChanged("BaseSoil");
                }
            }
        }

        /// <summary>
        /// Read-only view of pileCount. It has no setter and raises no change notification.
        /// </summary>
        public int NumberOfPilesSelected { [MethodImpl(MethodImplOptions.NoInlining)] get { return pileCount; } }
        #region K Constants with caclulation function
        /// <summary>
        /// Plain flags with no change notification, so bindings to the three checked values are not
        /// told of updates made in code.
        /// </summary>
        public bool Kp_checked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DHLDCMPCCPAGLNENCDHBADPDHJAMJNINGKLF; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { DHLDCMPCCPAGLNENCDHBADPDHJAMJNINGKLF = value; }
        }
        public bool Kb_checked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GAOIBJLBMBBMAJGIKHGLFNBKKNPAPOMNNGLH; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { GAOIBJLBMBBMAJGIKHGLFNBKKNPAPOMNNGLH = value; }
        }
        public bool Kr_checked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return MAAFCCBEJAGFBNDEEEIBPJKOJCGLNMAFCJEF; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { MAAFCCBEJAGFBNDEEEIBPJKOJCGLNMAFCJEF = value; }
        }
        /// <summary>
        /// Unlike M1w, the setter has no equality check, so every assignment, even of the same
        /// value, calls OnKChanged. The same holds for Kb, Krx and Kry.
        /// </summary>
        public double Kp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ALINPCDLEILBEHPHNHAJHAKPOLJBKOHGFEML; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ALINPCDLEILBEHPHNHAJHAKPOLJBKOHGFEML = value;
                OnKChanged(this, "Kp");
            }
        }
        /// <summary>
        /// Computes Sp × Q × Ap / S0 from the current property values. The result is returned but
        /// not stored, so Kp changes only when a caller assigns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double CalculateKp() { return Sp * Q * (Ap / S0); }
        /// <summary>
        /// Plain storage with no notification and no link to Kp. Kb_user, Krx_user and Kry_user
        /// work the same way.
        /// </summary>
        public double Kp_user
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return PLLCPGJOBPAAELOFHPLDNFBMONAPJMEDDNLF; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { PLLCPGJOBPAAELOFHPLDNFBMONAPJMEDDNLF = value; }
        }

        /////////kb
        public double Kb
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ONJHFDDPKHOAACFJEOMMCLENJJDBEABDEFKO; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ONJHFDDPKHOAACFJEOMMCLENJJDBEABDEFKO = value;
                OnKChanged(this, "Kb");
            }
        }
        /// <summary>
        /// Uses Ss × Tsk in place of the Sp × Q factor that Kp, Krx and Kry use, with the same Ap /
        /// S0 ratio.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double CalculateKb() { return Ss * Tsk * (Ap / S0); }
        public double Kb_user
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return PNMIAFJKFDNFBLPNJFKFPDKKJNFHCJKLIHIE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { PNMIAFJKFDNFBLPNJFKFPDKKJNFHCJKLIHIE = value; }
        }
        //////////krx
        public double Krx
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FEEAPNBDJDNKIPJNNNCCLNPFEGAPJHEJEHLM; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FEEAPNBDJDNKIPJNNNCCLNPFEGAPJHEJEHLM = value;
                OnKChanged(this, "Krx");
            }
        }
        /// <summary>
        /// Reads Ipx through its property, so a user-entered inertia replaces the section formula
        /// here. CalculateKry uses Ipy in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double CalculateKrx() { return Sp * Q * (Ipx / S0); }
        public double Krx_user
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return HPCHMHOOGFFHLKJMPKJONOIDANNLMEIGPMAI; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { HPCHMHOOGFFHLKJMPKJONOIDANNLMEIGPMAI = value; }
        }
        ////////KRY
        public double Kry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DPIMIGPODIHAIIGEEIJLOHOOBGCDOHKCHGIP; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                DPIMIGPODIHAIIGEEIJLOHOOBGCDOHKCHGIP = value;
                OnKChanged(this, "Kry");
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double CalculateKry() { return Sp * Q * (Ipy / S0); }
        public double Kry_user
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OGKBKDADDONKENKMAIHFFBBNNFJJFOAMIJAL; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { OGKBKDADDONKENKMAIHFFBBNNFJJFOAMIJAL = value; }
        }
        #endregion=============
        /// <summary>
        /// While IsIpxUserModified is set, the getter returns the stored entry. Otherwise it
        /// recomputes GetIpx on each read, so section or dimension changes show up at once.
        /// </summary>
        public double Ipx
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (IsIpxUserModified)
                {
                    return BFLFNGBCIADJKOPNJGMOJBCEPKHEGEFFFHLO;
                }
                else
                {
                    return GetIpx();
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Entering the calculated value clears the user flag. Any other value sets it.
                if (GetIpx() != value)
                {
                    IsIpxUserModified = true;
                }
                else
                {
                    IsIpxUserModified = false;
                }
                // The value is stored as entered: inertias are small (0.00307 for Dp = 0.5), so a
                // rounding to 2 decimals would store 0.
                BFLFNGBCIADJKOPNJGMOJBCEPKHEGEFFFHLO = value;
                // OnKChanged is called because Ipx feeds CalculateKrx.
                OnKChanged(this, "Ipx");
                OnPropertyChanged("IpxDefault");
            }
        }
        /// <summary>
        /// Second moment of area of the current section. Examples: circular Dp = 0.5 gives π ×
        /// 0.0625 / 64 ≈ 0.00307. Square A = 0.4 gives 0.4 × 0.064 / 12 ≈ 0.00213.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetIpx()
        {
            switch (CurrentSection)
            {
                case AllSections.S00_Circular:
                    return System.Math.PI * Math.Pow(Dp, 4.0) / 64;
                case AllSections.S01_Square:
                    return Square_A * Math.Pow(Square_A, 3.0) / 12;
                // Any section other than circular or square uses the rectangle formula A × B³ /
                // 12. Example: A = 0.3, B = 0.6 gives 0.3 × 0.216 / 12 = 0.0054.
                default:
                    return Rectangle_A * Math.Pow(Rectangle_B, 3.0) / 12;
            }
        }

        /// <summary>
        /// The Ipx setter keeps this flag in step with each entry. Setting it directly to true
        /// makes Ipx return whatever entry was last stored.
        /// </summary>
        public bool IsIpxUserModified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GOHMOMEFBOHENMBMLFLJCPFJGOGLLHHMKODO;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (GOHMOMEFBOHENMBMLFLJCPFJGOGLLHHMKODO != value)
                {
                    GOHMOMEFBOHENMBMLFLJCPFJGOGLLHHMKODO = value;
                    // "IpxDefault" is raised here as well as from the Ipx setter, so listeners
                    // update when the flag changes from either place.
                    OnPropertyChanged("IpxDefault");
                }
            }
        }
    }
}
