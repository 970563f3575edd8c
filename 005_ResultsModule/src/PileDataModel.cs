/*
 * Holds a pile model's type choices, section and stiffness values, load results and change events,
 * and serializes it without its event subscribers. The parameterless constructor fills the pile id
 * list from the current RobotGeoData: when that data has a selection it records every pile id and
 * calls LoadFromPile for each pile marked for calculation, otherwise it uses one pile id 1 with
 * LoadDefaults. The second constructor stores row and column counts and four R values, then loads
 * from the given pile only on request. CalculateN1N2 builds one temporary model per pile, reads
 * its N1N2 and disposes it, returning the values in pile order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using GeoCommonUtils.ControlUpdate;
using GeoRobot;
using GeoSoilProfile;

namespace ResultsModule
{
    [Serializable]
    public partial class PileDataModel : INotifyPropertyChanged, IDisposable, IControlUpdate
    {
        /// <summary>Pile types, in the order of the resources Pile_P_Type_00 to _16.</summary>
        public enum AllTypes
        {
            /// <summary>
            /// Each member's numeric value is its position, 0 to 16, which is what keeps it matched
            /// to its resource suffix; inserting or reordering a member shifts the value of every
            /// later one.
            /// </summary>
            T00_User, T01_PrefabricatedReinforcedConcrete, T02_SteelPipeClosed, T03_SteelPipeOppened, T04_SteelFromShapes,
            T05_Franki, T06_Vibro, T07_Vibrex, T08_Fundex, T09_TUBEX, T10_Atlas, T11_Omega, T12_MicroInjection, T13_CFA,
            T14_Wolfsholz, T15_BoredWithoutInjection, T16_BoredWithInjection
        }

        /// <summary>Technologies, in the order of Pile_P_Technology_00 to _09.</summary>
        public enum AllTechnologies
        {
            /// <summary>
            /// T03 to T08 share a base name but still get the distinct values 3 to 8 from their
            /// positions, so the mapping to the resources rests on the numbers, not on the names.
            /// </summary>
            T00_BeatenIn, T01_VibratedIn, T02_FlushedIn, T03_BadgeredIn, T04_BadgeredIn, T05_BadgeredIn, T06_BadgeredIn,
            T07_BadgeredIn, T08_BadgeredIn, T09_ScrewIn
        }

        /// <summary>Cross-sections, in the order of Pile_P_Section_00 to _04.</summary>
        public enum AllSections { S00_Circular, S01_Square, S02_Rectangle, S03_Complex, S04_Wall }

        /// <summary>Pile functions, in the order of Pile_P_Function_00 and _01.</summary>
        public enum AllFunctions { F00_Permanent, F01_Temporary }

        /// <summary>Support layouts, in the order of Pile_M_Positioning_00 and _01: uniform, or two zones.</summary>
        public enum AllSupportsDistributions { NoHI, ListOfPointsIsUsed }

        private const double Epsilon = 1e-7;
        private const double ResistanceKoeff = 1e+9;

        /// <summary>
        /// Subscribers are not written out with the model, so after deserialization this is null
        /// and OnKChanged does nothing until handlers subscribe again.
        /// </summary>
        [NonSerialized]
        private KChangedHandler kChanged;

        /// <summary>
        /// Not serialized, so a deserialized model always starts with this set to false.
        /// </summary>
        [NonSerialized]
        public bool IsLayoutUpdating;

        /// <summary>
        /// Static, so it is shared by every PileDataModel and is not part of any serialized
        /// instance.
        /// </summary>
        private static PileDataModel instance;

        private bool isInitialized;
        private double length;
        private double width;
        private double depth;

        private AllTypes pileType;
        private string pileTypeName;
        private AllTechnologies technology;
        private string technologyName = string.Empty;
        private AllSections sectionType;
        private string sectionTypeName = string.Empty;
        private AllFunctions function;
        private string functionName = string.Empty;
        private AllSupportsDistributions supportsDistribution;
        private string supportsDistributionName = string.Empty;

        /// <summary>
        /// Filled only by the parameterless constructor, which also sets pileCount to its count;
        /// models made by the second constructor leave it null.
        /// </summary>
        private List<int> selectedPiles;
        private RobotGeoSection robotGeoSection;

        private int sectionId;
        private double area;
        private double sectionWidth;
        private double sectionHeight;
        private double diameter;
        private double elasticModulus;
        private double shearModulus;
        private double inertiaY;
        private double inertiaZ;
        private double torsionalInertia;
        private double topLevel;
        private double bottomLevel;
        private double embedmentDepth;

        private bool isLengthSet;
        private double userLength;
        private bool isDiameterSet;
        private double userDiameter;
        private bool isSoilProfileUsed;
        private bool isStiffnessSet;
        private double userStiffness;
        private double axialStiffness;
        private double lateralStiffness;
        private bool isAxialLimitSet;
        private double axialLimit;
        private bool isLateralLimitSet;
        private double lateralLimit;
        private bool isMomentLimitSet;
        private double momentLimit;
        private bool isTensionLimitSet;
        private double tensionLimit;
        private bool isShearLimitSet;
        private double shearLimit;
        private double bearingCapacity;
        private double frictionCapacity;

        private int layerCount;
        private int calculationCount;
        private double groundLevel;
        private double waterLevel;
        private double cutoffLevel;

        private int rowCount;
        private int columnCount;

        /// <summary>
        /// Null until the second constructor copies a pile's R values in; the parameterless
        /// constructor leaves all four null.
        /// </summary>
        private double? r11 = null;
        private double? r12 = null;
        private double? r21 = null;
        private double? r22 = null;

        private double k11;
        private double k12;
        private double k21;
        /// <summary>
        /// NaN compares unequal to every value, itself included, so any test for this starting
        /// state has to use double.IsNaN rather than ==.
        /// </summary>
        private double R11_temp = double.NaN;
        private double k22;
        private bool isR11Calculated;
        private double R12_temp = double.NaN;
        private double r12Value;
        private bool isR12Calculated;
        private double R21_temp = double.NaN;
        private double r21Value;
        private bool isR21Calculated;

        private CalculationDataModel calculationData;
        private int pileCount;

        private double forceX;
        private double forceY;
        private double forceZ;
        private double momentX;
        private double momentY;
        private double momentZ;
        private double displacement;
        private double rotation;
        private bool isForcesLoaded;
        private bool isDisplacementsLoaded;
        private bool isResultValid;
        private double maxForce;
        private bool isMaxForceExceeded;
        private double maxMoment;
        private bool isMaxMomentExceeded;
        private double utilization;
        private string utilizationText = string.Empty;
        private double settlement;
        private string settlementText = string.Empty;

        /// <summary>
        /// The fields behind the properties of the other pieces. The user values of M1s, M1w and M2
        /// start as NaN, the mark of "not entered yet" that their calculated setters test.
        /// </summary>
        private static PileDataModel sharedModel;
        private RobotGeoSection HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ;
        private AllTypes CFDKCNPKJKNHPJAPGANJJODFBAFIENNGMEEO;
        private AllTechnologies EEOLABONPAMBKPFIACMFEBCEKBMMMHDKPJCN;
        private AllSections HAIDEFPGNAPHEEICNBDMMDHNFBCCDAMHPKOM;
        private AllFunctions CAOMPOOANNGDCJKOHNPLFKDJECFJJCIIEEPD;
        private AllSupportsDistributions ALJLFANLBANEHKDOJNHHGDJJCFBIFFEMFOBJ;
        private CalculationDataModel FMNLAFKNPHKNHFJGGBGDEGAOCBNNEDMPOOFI;
        private int LCJENMBOMDKPDBBOKJAGIDJEBNJNJKNAILOJ, DIONFMDCKPHEMOEPLKCMFKGMGFMBGGBJHJGA, APIMJEJMLMLDGDKJFCICFEDBLEBANPEJCKDF,
            NABAHDELNEGJOENKOIMHLDNIJDJMOMJGNCOH, NDCFHPBNOFCLLHDFOINIBOFJGMOKIBGGJDLJ;
        private string LNLDPHECCLJKGKNOJGGCOEGMKDHNAFCHEGAI, GFJLMHCMCNFFOLJHFIGFMDCJFABJGIMGPGPB, FHLPOOPFDNHLKHPIHJFFKCJOCPDDKLIFKKFL,
            PKNHGNKKNCAGPMOCALOJDJOKKNCHEJDACAHP, IILJNPMMBKBNJKFPCPEHBOFIHNFONIICFAFK, MJJCFHNDCMHMGPDOOJDCOJBFHIEGPANMEODO,
            FOJIJJEDEPCJJKLNOGGPMJJENCIOHONFLODB;
        private double? LIMFMLKJFCECCJACFHBAPNMKGFFHHNIMDFKM, FMBKFACPOJNJGCKENFDODNEIBFBHBJEKGGPJ, MNKPLFCLKBKEBINEALEGLHBCOAPGCAAPOJDH,
            KCBJLILECMPHGHDODAHHPKBMNJOPCNCCLKGC;
        private bool FBJPNGAPAIKCAPPBJKOBMCKFIPMFDOHPKFIK, GEPFFBMPLGCOACJLDAAOKBGJIPEDMIEMEOJB, NHHOCFGHLCFBCDFFNKPEABGPGCBIOPIJPCPM,
            OEMNBCNAGDGJMEJMEIJEGINPLHKMCHPPCPDN, FEMPGJIMJIFGFOPABEMBAOGNLDBKMIFKJDFA, KBPMIABIJNIKFGCMONEHKMPIKICMLABKHEMF,
            PBDKDMNKBBAHPCLANABBOBFKLKJFFMEPBHGI, FCEDLDBMDFDPBOCFBBJPACNKFDJDLIEGDNEI, BMNCMBOPHEKNGDODNFJBGBAFIHNADHDALPKM,
            OCMCFKAMNLDMLAAJGKIFFDGLNCEOKLDLHJDN, PPBCDDOJPHFPKFLIIFPPNNIEHDEKBDMDEAFN, NGAFKEFHBMOGGOCOAEPMFMILMMMELHCAIGMM,
            LODMCJHPEKDKPOBIPPKEPDDLDLMGMHFDGMAL, DHLDCMPCCPAGLNENCDHBADPDHJAMJNINGKLF, GAOIBJLBMBBMAJGIKHGLFNBKKNPAPOMNNGLH,
            MAAFCCBEJAGFBNDEEEIBPJKOJCGLNMAFCJEF, GOHMOMEFBOHENMBMLFLJCPFJGOGLLHHMKODO, OKFOHDGDOOMLNCDJHAFEEGGLHEGEPCCBMPJC;
        private double MOHFHIMMMECKHLGAMKNAKDDDMLPINFDIPFCG, LPPJKMMCHIGHMOFLLGAIIBLEPDIPLLMFGCOO, MPPCEOIKEKINNKPCKKADFFHHIAKNJLKEEIPG,
            DOMGKMCNCFDGIHHCBOHFAIIBMPCHEPEEPCHI, IELABCEODPBNLKPDJPGGHOPIFINMDOIHEPHC, IJDFOJDHOOLBEDJNPCGMHBLLCBAIMOCFGDIP,
            GCCLJPAKIDBJJMGMEPJJLIOCHAEMGHGIDANK, PBBBCFIIHOMJOJFBCJIFLNMNBGMNEMNDGEDO, GOKHCDCGOFJKEDCJBLADLFOLHJEMJLBMJDKE,
            HHALIAIHHFBDBIMGGFFMMMCJJMFCHABMHJIE, BCEJAKKHLNEMPECJAKDGHPBBAHHFDJFKGDOI, FFAGJKKOLCILKBEGJLPIOKMDOCHOPGCLDPJO,
            AMJALJEHLIAHMIKAHBGMPNEJIKKLPLHPPEHA, DOCDLLCAACMPPMCDOPCHGHENHCFGJLCDEDLP, KJLIHFHIEHCJPOJDLPOOCGEGLLFGGNAJODCP,
            MAFLLFOJDMBPOPKCAKMAAFHEAALHIIJAAGAK, BLLLCGFHNOBNEGGMJDDBJMKLJJDDNJPHNKJB, CFGEHOABGFCDHJELNNLIKGGDEOADGNAPDHDJ,
            KIEELMMNGLPLDCBLCJKAAAHOGHLDGACIOLKC, CKPBGCENKGOJLEMMLHKANOIPLMAMBHJCOBEF, LFJNGHKFLPNBKBJANHDAOJGDDFNJBIBEJEKI,
            AIHLANKOKIONKKDIBHENCCFMOEDKFHJCKBJI, IBCPAACMOLDJNMFBEIJJNDFBNHKPGJFKDOJN, HCIEEDPGADOJJILHGLALBEOLMGMHJBKJOKJA,
            AAOAKJNPPDDEFAHLNJFCGJAGMABNDOOOGHCG, IMOMGFJJCBFMEGIDBDKPBGANADEGMEIBFEED, LJBAEBKNGJEICAOKCKIGDMGNGAMAPHEFJDNI,
            FFEKGCMLBKLLFMJCIGDOGLMFHODGJPKFIFOP, GLKHIIEOAMKAFJFOCICIPLAHELACGPOCPCBM, NHEMGAGAHLJMMCFLGKHGCPBDOEPPAPEPBHDO,
            CHPACEKFPFOAIEMBAJPBGDHALLMCBEGDEPGB, ALEEMBMMEHIDMBAOICHPDDMBLPCJGPIFNHHG, OOABHDMCOLOAFJLGDCCOJMIKNJPIMECJBDLK,
            IJNJADCABOIMNNJNDLCKEPCPEEMPNGODBMBI, MCPPFHEANPIPJNPFNKLPFJKGMCACELBFNINE, DGNEGOOHCMKFCPDBDOLADFDELCLFHMPHGDIH,
            ALINPCDLEILBEHPHNHAJHAKPOLJBKOHGFEML, ONJHFDDPKHOAACFJEOMMCLENJJDBEABDEFKO, FEEAPNBDJDNKIPJNNNCCLNPFEGAPJHEJEHLM,
            DPIMIGPODIHAIIGEEIJLOHOOBGCDOHKCHGIP, PLLCPGJOBPAAELOFHPLDNFBMONAPJMEDDNLF, PNMIAFJKFDNFBLPNJFKFPDKKJNFHCJKLIHIE,
            HPCHMHOOGFFHLKJMPKJONOIDANNLMEIGPMAI, OGKBKDADDONKENKMAIHFFBBNNFJJFOAMIJAL, BFLFNGBCIADJKOPNJGMOJBCEPKHEGEFFFHLO,
            HELPKAMMIHLNOMBONELAFMGBCEPMLODFCCLN, DMANLIFENJNDKMFPAFOKFFIBEOMJBIFOJEPD, ALEOEBINAEPBGJHOEPNIOJFHIHNAEDIHMJPH;
        private double GNLNDKKGGHAPPFGMDKKKHBBBMBNJIBEIGMHA = double.NaN, LJJCHBMHBKAAFEIEEFOBJPFENFGFMMNOLIHN = double.NaN,
            CJCEAKOPMNEFOMPKPENNJLEMJANKFFEFPAGF = double.NaN;
        /// <summary>
        /// Not serialized, so after deserialization this handler field is null.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        /// Not serialized either, so subscribers to property changes must attach again after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Both accessors update kChanged without a lock: they read the current delegate, build the
        /// new list, and store it only if the field still holds what was read. Otherwise they retry
        /// with the newer list, so two threads subscribing at once do not drop each other's
        /// handler.
        /// </summary>
        public event KChangedHandler KChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                KChangedHandler current = kChanged;
                KChangedHandler original;
                do
                {
                    original = current;
                    KChangedHandler combined = (KChangedHandler)Delegate.Combine(original, value);
                    // CompareExchange returns the value the field held before the call; when that
                    // equals original the swap took place and the loop ends, otherwise current
                    // carries the newer list into the next pass.
                    current = Interlocked.CompareExchange(ref kChanged, combined, original);
                }
                while ((object)current != original);
            }
            // Same retry loop as add, with Delegate.Remove; removing a handler that was never
            // added returns the list unchanged, so the first exchange succeeds and the loop exits
            // after one pass.
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                KChangedHandler current = kChanged;
                KChangedHandler original;
                do
                {
                    original = current;
                    KChangedHandler reduced = (KChangedHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref kChanged, reduced, original);
                }
                while ((object)current != original);
            }
        }

        /// <summary>
        /// Calls every KChanged subscriber in subscription order with the given sender and name,
        /// and does nothing when none are attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnKChanged(object sender, string name)
        {
            if (kChanged != null)
            {
                kChanged(sender, name);
            }
        }

        /// <summary>
        /// Private, so instances are created only by members of this class, such as CalculateN1N2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PileDataModel()
        {
            selectedPiles = new List<int>();

            // The branch decides where the pile list comes from: the piles of the current
            // RobotGeoData when it has a selection, otherwise a single default pile.
            if (RobotGeoData.GetThis.IsSelectedData)
            {
                // Every pile's id is added whether or not it is marked, so pileCount counts all
                // piles; with five piles of which two are marked, pileCount is 5 and LoadFromPile
                // runs twice.
                foreach (RobotGeoPile pile in RobotGeoData.GetThis.Piles)
                {
                    this.selectedPiles.Add(pile.Id);
                    if (pile.IsSelectedForCalculation)
                    {
                        this.LoadFromPile(pile);
                    }
                }

                this.pileCount = this.selectedPiles.Count;
            }
            else
            {
                // Fallback for when RobotGeoData has no selection: a single pile with id 1 filled
                // from defaults, so pileCount is 1 instead of 0.
                selectedPiles.Add(1);
                LoadDefaults();
                pileCount = 1;
            }

            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x188));
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one leaves selectedPiles null and pileCount
        /// at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PileDataModel(RobotGeoPile pile, int rowCount, int columnCount, double _R11, double _R12, double _R21, double _R22, bool isGetFromGui)
        {
            // Counts and R values are stored before LoadFromPile runs, so they are already in
            // place for any code that reads them during loading.
            this.rowCount = rowCount;

            this.columnCount = columnCount;
            
            this.r11 = _R11;
            this.r12 = _R12;
            this.r21 = _R21;
            this.r22 = _R22;

            // With isGetFromGui false the model holds only the counts and the four R values.
            if (isGetFromGui)
            {
                LoadFromPile(pile);
            }
        }

        /// <summary>
        /// Returns one N1N2 value per pile, in the order of RobotGeoData.GetThis.Piles; with three
        /// piles the list has three entries, entry i belonging to the i-th pile, and with no piles
        /// it is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<double> CalculateN1N2(int rowCount, int columnCount)
        {
            List<double> n1n2Mas = new List<double>();

            foreach (RobotGeoPile pile in RobotGeoData.GetThis.Piles)
            {
                // Each pile supplies its own R11 to R22, and isGetFromGui is always true here, so
                // every temporary model loads from its pile; using disposes the model as soon as
                // N1N2 has been read.
                using (var pileData = new PileDataModel(pile, rowCount, columnCount, pile.R11, pile.R12, pile.R21, pile.R22, true))
                {
                    n1n2Mas.Add(pileData.N1N2);
                }

            }

            return n1n2Mas;
        }
    }
}
