using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using GeoCommonUtils.ControlUpdate;
using GeoCommonUtils.NavigationMatrix.Settings;
using GeoRobot;
using GeoSoilProfile;
using ResultsModule.Misc;
using ResultsModule.Output;
using ResultsModule.Properties;
using ResultsModule.Results;

namespace ResultsModule
{
    [Serializable]
    public partial class PileDataModel : INotifyPropertyChanged, IDisposable, IControlUpdate
    {
        private const double Epsilon = 1e-7;
        private const double ResistanceKoeff = 1e+9;

        /// <summary>
        /// Handlers are not serialized; after deserialization the field is null until subscribers
        /// add themselves again.
        /// </summary>
        [NonSerialized]
        private KChangedHandler kChanged;

        [NonSerialized]
        public bool IsLayoutUpdating;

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
        /// These stay null in the parameterless constructor; only the grid constructor assigns
        /// them.
        /// </summary>
        private double? r11 = null;
        private double? r12 = null;
        private double? r21 = null;
        private double? r22 = null;

        private double k11;
        private double k12;
        private double k21;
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
        /// Subscribers are not part of the serialized state; after deserialization this is null and
        /// no change notices reach anyone until handlers are added again.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler propertyChanged;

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
                    // Delegates are immutable, so Combine builds a new one; CompareExchange swaps
                    // it in only if no other thread replaced the field since it was read,
                    // otherwise the loop retries with the newer value.
                    current = Interlocked.CompareExchange(ref kChanged, combined, original);
                }
                while ((object)current != original);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                KChangedHandler current = kChanged;
                KChangedHandler original;
                do
                {
                    original = current;
                    // Same retry loop as add: Remove yields a new delegate, which is stored only
                    // if the field still holds the one it was built from.
                    KChangedHandler reduced = (KChangedHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref kChanged, reduced, original);
                }
                while ((object)current != original);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnKChanged(object sender, string name)
        {
            // Does nothing when no handler is attached.
            if (kChanged != null)
            {
                kChanged(sender, name);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PileDataModel()
        {
            // Every pile id goes into this list, but only piles flagged for calculation are loaded
            // below, so pileCount counts all piles, not just the loaded ones.
            selectedPiles = new List<int>();

            if (RobotGeoData.GetThis.IsLoaded)
            {
                foreach (RobotGeoPile pile in RobotGeoData.GetThis.Piles)
                {
                    this.selectedPiles.Add(pile.Id);
                    if (pile.IsSelectedForCalculation)
                    {
                        this.LoadPile(pile);
                    }
                }

                this.pileCount = this.selectedPiles.Count;
            }
            else
            {
                selectedPiles.Add(1);
                LoadPile();
                pileCount = 1;
            }

            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0x188));
        }

        /// <summary>
        /// Builds a short-lived model for one pile and one grid layout; the four stiffness values
        /// are stored as given, and pile data is read only when isGetFromGui is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PileDataModel(RobotGeoPile pile, int rowCount, int columnCount, double _R11, double _R12, double _R21, double _R22, bool isGetFromGui)
        {
            this.rowCount = rowCount;

            this.columnCount = columnCount;
            
            this.r11 = _R11;
            this.r12 = _R12;
            this.r21 = _R21;
            this.r22 = _R22;

            if (isGetFromGui)
            {
                LoadPileFromGui(pile);
            }
        }

        /// <summary>
        /// Returns one value per pile, in the order of RobotGeoData.GetThis.Piles, using that
        /// pile's own stiffness values; with no piles the list is empty. For example, three piles
        /// on a 2 by 3 grid give a list of three values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<double> CalculateN1N2(int rowCount, int columnCount)
        {
            List<double> n1n2Mas = new List<double>();

            foreach (RobotGeoPile pile in RobotGeoData.GetThis.Piles)
            {
                // Each temporary model is disposed as soon as its value has been read, so none
                // outlives one loop pass.
                using (var pileData = new PileDataModel(pile, rowCount, columnCount, pile.R11, pile.R12, pile.R21, pile.R22, true))
                {
                    var result = pileData.N1N2;
                    
                    n1n2Mas.Add(result);
                }

            }

            return n1n2Mas;
        }
    }
}
