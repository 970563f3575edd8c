/*
 * Fills a pile model's fields either from a RobotGeoPile or from fixed defaults, and hands out one
 * shared model instance. LoadFromPile copies the pile's cross section, Id and absolute vertical
 * length, then derives geometry for round or non-round sections and classifies the section and its
 * type. It also reads row counts from the RobotGeoData singleton, maps the four R values and sets
 * fixed constants. LoadSectionFromPile repeats only the section part and leaves all other fields
 * as they were. LoadDefaults writes a full fixed state without any pile. Each loader starts with a
 * check that, when true, returns before any field is written.
 */
using System;
using System.ComponentModel;
using GeoRobot;
using GeoCommonUtils.ControlUpdate;
using System.Windows;
using System.Runtime.CompilerServices;
using BIMCommonUtils;

namespace ResultsModule
{
    /// <summary>
    /// Модель свай
    /// </summary>
    public partial class PileDataModel : INotifyPropertyChanged, IDisposable, IControlUpdate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFromPile(RobotGeoPile pile)
        {
            // When this check with argument 32 returns true, nothing is loaded and every field
            // keeps its earlier value.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(32))
            {
                return;
            }
            // Both fields are reset to double.MaxValue on every full load, so values from an
            // earlier pile are not kept.
            AAOAKJNPPDDEFAHLNJFCGJAGMABNDOOOGHCG = double.MaxValue;
            IMOMGFJJCBFMEGIDBDKPBGANADEGMEIBFEED = double.MaxValue;
            HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ = pile.CrossSection;
            LCJENMBOMDKPDBBOKJAGIDJEBNJNJKNAILOJ = pile.Id;
            // Math.Abs stores the length as a positive number whatever sign VerticalLength
            // returns; for example -12.5 is stored as 12.5.
            MOHFHIMMMECKHLGAMKNAKDDDMLPINFDIPFCG = Math.Abs(pile.VerticalLength());
            if (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.IsRound)
            {
                MPPCEOIKEKINNKPCKKADFFHHIAKNJLKEEIPG = pile.CrossSection.Width;
                DOMGKMCNCFDGIHHCBOHFAIIBMPCHEPEEPCHI = MPPCEOIKEKINNKPCKKADFFHHIAKNJLKEEIPG;
                // These are the perimeter and area of a circle whose diameter is Width: for Width
                // 0.4, 0.4·π ≈ 1.2566 and π·0.2·0.2 ≈ 0.1257.
                PBBBCFIIHOMJOJFBCJIFLNMNBGMNEMNDGEDO = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width * Math.PI;
                GOKHCDCGOFJKEDCJBLADLFOLHJEMJLBMJDKE = Math.PI * (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width / 2) * (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width / 2);
                FFAGJKKOLCILKBEGJLPIOKMDOCHOPGCLDPJO = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
                // Width minus both walls. For a solid section the thickness is 0, so this
                // equals the width.
                BCEJAKKHLNEMPECJAKDGHPBBAHHFDJFKGDOI = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width - 2 * HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Thickness;
            }
            else
            {
                // Non-round sections take the section's own Area instead of a computed one, and
                // Circuit_O is set to zero instead of a perimeter.
                IELABCEODPBNLKPDJPGGHOPIFINMDOIHEPHC = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
                IJDFOJDHOOLBEDJNPCGMHBLLCBAIMOCFGDIP = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
                GCCLJPAKIDBJJMGMEPJJLIOCHAEMGHGIDANK = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Height;
                HHALIAIHHFBDBIMGGFFMMMCJJMFCHABMHJIE = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
                Circuit_O = 0;
                GOKHCDCGOFJKEDCJBLADLFOLHJEMJLBMJDKE = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Area;
            }
            // Only a round section with a positive wall thickness counts as a closed steel pipe; a
            // solid round section or any non-round section gets the user type.
            CFDKCNPKJKNHPJAPGANJJODFBAFIENNGMEEO = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.IsRound && HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Thickness > 0 ? AllTypes.T02_SteelPipeClosed : AllTypes.T00_User;
            // Round is checked first; otherwise equal Height and Width give square and anything
            // else gives rectangle. For example, 0.3 by 0.3 is square and 0.3 by 0.5 is rectangle.
            HAIDEFPGNAPHEEICNBDMMDHNFBCCDAMHPKOM = (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.IsRound ? AllSections.S00_Circular : HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Height == HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width ? AllSections.S01_Square : AllSections.S02_Rectangle);
            // Runs after the classification above and overrides it, so a section with zero Height
            // and zero Width becomes complex, even though 0 == 0 would have made it square, and
            // even when it is round.
            if (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Height == 0 && HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width == 0)
            {
                HAIDEFPGNAPHEEICNBDMMDHNFBCCDAMHPKOM = AllSections.S03_Complex;
            }
            // Row counts come from the shared RobotGeoData instance, not from the pile, so they
            // match whatever that instance holds at load time.
            DIONFMDCKPHEMOEPLKCMFKGMGFMBGGBJHJGA = RobotGeoData.GetThis.RowByXCount;
            APIMJEJMLMLDGDKJFCICFEDBLEBANPEJCKDF = RobotGeoData.GetThis.RowByYCount;
            // Each R value is compared with 0 by exact equality: zero is stored as null, and any
            // other value, even a tiny nonzero one, is kept as it is.
            if (pile.R11 == 0)
            {
                this.R11 = null;
            }
            else
            {
                this.R11 = pile.R11;
            }
            if (pile.R12 == 0)
            {
                this.R12 = null;
            }
            else
            {
                this.R12 = pile.R12;
            }
            if (pile.R21 == 0)
            {
                this.R21 = null;
            }
            else
            {
                this.R21 = pile.R21;
            }
            if (pile.R22 == 0)
            {
                this.R22 = null;
            }
            else
            {
                this.R22 = pile.R22;
            }
            // LoadDefaults writes the same constants and the same length copy, so after either
            // loader these fields differ only in the length.
            LJBAEBKNGJEICAOKCKIGDMGNGAMAPHEFJDNI = 0.5;
            FFEKGCMLBKLLFMJCIGDOGLMFHODGJPKFIFOP = MOHFHIMMMECKHLGAMKNAKDDDMLPINFDIPFCG;
            GLKHIIEOAMKAFJFOCICIPLAHELACGPOCPCBM = 0.25;
            NHEMGAGAHLJMMCFLGKHGCPBDOEPPAPEPBHDO = 0.5;
            LPPJKMMCHIGHMOFLLGAIIBLEPDIPLLMFGCOO = 0;
            // Ix and Iy are read from RSection after all section fields above have been assigned.
            BFLFNGBCIADJKOPNJGMOJBCEPKHEGEFFFHLO = RSection.Ix;
            HELPKAMMIHLNOMBONELAFMGBCEPMLODFCCLN = RSection.Iy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSectionFromPile(RobotGeoPile pile)
        {
            // Same early-return check as the other loaders, here with argument 36.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(36))
            {
                return;
            }
            // Only section-related fields are rewritten; the MaxValue fields, row counts, R values
            // and constants from an earlier load stay as they were.
            HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ = pile.CrossSection;
            LCJENMBOMDKPDBBOKJAGIDJEBNJNJKNAILOJ = pile.Id;
            MOHFHIMMMECKHLGAMKNAKDDDMLPINFDIPFCG = Math.Abs(pile.VerticalLength());
            if (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.IsRound)
            {
                MPPCEOIKEKINNKPCKKADFFHHIAKNJLKEEIPG = pile.CrossSection.Width;
                DOMGKMCNCFDGIHHCBOHFAIIBMPCHEPEEPCHI = MPPCEOIKEKINNKPCKKADFFHHIAKNJLKEEIPG;
                PBBBCFIIHOMJOJFBCJIFLNMNBGMNEMNDGEDO = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width * Math.PI;
                GOKHCDCGOFJKEDCJBLADLFOLHJEMJLBMJDKE = Math.PI * (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width / 2) * (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width / 2);
                FFAGJKKOLCILKBEGJLPIOKMDOCHOPGCLDPJO = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
                BCEJAKKHLNEMPECJAKDGHPBBAHHFDJFKGDOI = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width - 2 * HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Thickness;
            }
            else
            {
                IELABCEODPBNLKPDJPGGHOPIFINMDOIHEPHC = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
                IJDFOJDHOOLBEDJNPCGMHBLLCBAIMOCFGDIP = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
                GCCLJPAKIDBJJMGMEPJJLIOCHAEMGHGIDANK = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Height;
                HHALIAIHHFBDBIMGGFFMMMCJJMFCHABMHJIE = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
                // This non-round branch sets to zero the perimeter field that the round branch
                // computes, while LoadFromPile sets Circuit_O to zero instead.
                PBBBCFIIHOMJOJFBCJIFLNMNBGMNEMNDGEDO = 0;
                GOKHCDCGOFJKEDCJBLADLFOLHJEMJLBMJDKE = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Area;
            }
            CFDKCNPKJKNHPJAPGANJJODFBAFIENNGMEEO = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.IsRound && HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Thickness > 0 ? AllTypes.T02_SteelPipeClosed : AllTypes.T00_User;
            // No zero-size override follows, so a non-round section with zero Height and zero
            // Width is classed as square here, not complex as in LoadFromPile.
            HAIDEFPGNAPHEEICNBDMMDHNFBCCDAMHPKOM = (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.IsRound ? AllSections.S00_Circular : HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Height == HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width ? AllSections.S01_Square : AllSections.S02_Rectangle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDefaults()
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(40))
            {
                return;
            }
            // Starts from a default section and gives it a size of 1.0 by 1.0; the round-derived
            // values below use that width, so the perimeter is π ≈ 3.1416 and the area is π/4 ≈
            // 0.7854.
            HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ = default(RobotGeoSection);
            HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width = 1.0;
            HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Height = 1.0;
            LCJENMBOMDKPDBBOKJAGIDJEBNJNJKNAILOJ = 1;
            MOHFHIMMMECKHLGAMKNAKDDDMLPINFDIPFCG = 10.0;
            // The value 0.4 is set on its own, apart from the section width of 1.0, and is copied
            // into the next field.
            MPPCEOIKEKINNKPCKKADFFHHIAKNJLKEEIPG = 0.4;
            DOMGKMCNCFDGIHHCBOHFAIIBMPCHEPEEPCHI = MPPCEOIKEKINNKPCKKADFFHHIAKNJLKEEIPG;
            PBBBCFIIHOMJOJFBCJIFLNMNBGMNEMNDGEDO = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width * Math.PI;
            GOKHCDCGOFJKEDCJBLADLFOLHJEMJLBMJDKE = Math.PI * (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width / 2) * (HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width / 2);
            FFAGJKKOLCILKBEGJLPIOKMDOCHOPGCLDPJO = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
            BCEJAKKHLNEMPECJAKDGHPBBAHHFDJFKGDOI = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width - HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Thickness;
            IELABCEODPBNLKPDJPGGHOPIFINMDOIHEPHC = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
            IJDFOJDHOOLBEDJNPCGMHBLLCBAIMOCFGDIP = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
            GCCLJPAKIDBJJMGMEPJJLIOCHAEMGHGIDANK = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Height;
            HHALIAIHHFBDBIMGGFFMMMCJJMFCHABMHJIE = HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ.Width;
            CFDKCNPKJKNHPJAPGANJJODFBAFIENNGMEEO = AllTypes.T00_User;
            // Defaults also set both row counts to 1, set the technology to beaten-in and set four
            // fields to null; the pile loaders write none of these four fields.
            CurrentTechnologie = AllTechnologies.T00_BeatenIn;
            DIONFMDCKPHEMOEPLKCMFKGMGFMBGGBJHJGA = 1;
            APIMJEJMLMLDGDKJFCICFEDBLEBANPEJCKDF = 1;
            LIMFMLKJFCECCJACFHBAPNMKGFFHHNIMDFKM = null;
            FMBKFACPOJNJGCKENFDODNEIBFBHBJEKGGPJ = null;
            MNKPLFCLKBKEBINEALEGLHBCOAPGCAAPOJDH = null;
            KCBJLILECMPHGHDODAHHPKBMNJOPCNCCLKGC = null;
            LJBAEBKNGJEICAOKCKIGDMGNGAMAPHEFJDNI = 0.5;
            FFEKGCMLBKLLFMJCIGDOGLMFHODGJPKFIFOP = MOHFHIMMMECKHLGAMKNAKDDDMLPINFDIPFCG;
            GLKHIIEOAMKAFJFOCICIPLAHELACGPOCPCBM = 0.25;
            NHEMGAGAHLJMMCFLGKHGCPBDOEPPAPEPBHDO = 0.5;
            LPPJKMMCHIGHMOFLLGAIIBLEPDIPLLMFGCOO = 0;
        }

        /// <summary>
        /// Returns one shared instance: when sharedModel is null it is created with the
        /// parameterless constructor, and every later call returns that same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PileDataModel GetPileModel() { if(sharedModel == null) { sharedModel = new PileDataModel(); } return sharedModel; }
    }
}
