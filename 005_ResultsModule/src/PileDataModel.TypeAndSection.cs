/*
 * Keeps a pile's type, section, technology, function, support distribution, geometry and levels as
 * properties over private fields. Most setters skip equal values. Only TypeName, CurrentSection,
 * CurrentSupportsDistribution, Id, Length, LevelOfCap, Circle_D, Circle_Dp and Square_A raise
 * PropertyChanged. ChangePile reloads the model from a pile found in RobotGeoData.GetThis.Piles
 * and then writes the user's saved inputs back over the loaded values. The expression-bodied
 * members at the end are read-only aliases that forward to GetPileModel, ControlUpdate,
 * CurrentType, CurrentTechnologie and CurrentFunction.
 */
namespace ResultsModule
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using GeoCommonUtils;
    using GeoCommonUtils.ControlUpdate;
    using GeoRobot;
    using global::ResultsModule.Resource;

    public partial class PileDataModel : INotifyPropertyChanged, IDisposable, IControlUpdate
    {
        /// <summary>
        /// Switches this model to the pile whose Id is _id while keeping the user's Hn, AI, Hz,
        /// Length and cap level. If no pile in RobotGeoData.GetThis.Piles has that Id,
        /// nothing changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangePile(int _id)
        {
            // The early exit compares _id with sharedModel's Id, not this object's own Id. When
            // they match, no pile is loaded and none of the five values below are read or written.
            if (_id == sharedModel.Id)
            {
                return;
            }

            // These values are read before the reset because LoadFromPile
            // can overwrite them. Reading them afterwards would put the new pile's defaults back
            // instead of the user's input.
            double hnTemp = this.Hn;
            // AI and Length are read from the shared model returned by GetPileModel, not from this
            // object. The restored values are the ones shown for editing.
            PileDataModel pdEdit = GetPileModel();
            double aiTemp = pdEdit.AI;
            double hzTemp = this.Hz;
            double lengthTemp = pdEdit.Length;
            // All five values are now in locals, so the order in which they are restored below
            // does not affect what each one gets.
            double levelOfCapTemp = this.LevelOfCap;

            // This is a linear scan that stops at the first match. If two piles share an Id, only
            // the first is loaded. If none matches, the locals are dropped and this object keeps
            // its current state.
            foreach (RobotGeoPile aPile in RobotGeoData.GetThis.Piles)
            {
                if (+aPile.Id == _id)
                {
                    // LoadFromPile must run before the restores. If the order were swapped, the
                    // loaded pile's values would overwrite the user's inputs.
                    this.LoadFromPile(aPile);
                    this.Hn = hnTemp;
                    this.AI = aiTemp;
                    this.Hz = hzTemp;
                    // Length and LevelOfCap raise PropertyChanged here only if the restored value
                    // differs from the one LoadFromPile left. Hn and Hz raise nothing in either
                    // case.
                    this.Length = lengthTemp;
                    this.LevelOfCap = levelOfCapTemp;
                    break;
                }
            }
        }

        /// <summary>
        /// This is a plain flag with no change notification. The equality check in the setter only
        /// avoids a redundant write.
        /// </summary>
        public bool IfInterpolDefiniedByUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FBJPNGAPAIKCAPPBJKOBMCKFIPMFDOHPKFIK;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (FBJPNGAPAIKCAPPBJKOBMCKFIPMFDOHPKFIK != value)
                {
                    FBJPNGAPAIKCAPPBJKOBMCKFIPMFDOHPKFIK = value;
                }
            }
        }

        /// <summary>
        /// No PropertyChanged is raised, so a binding to InterpolationLevel is not refreshed when
        /// this setter changes it.
        /// </summary>
        public double InterpolationLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return KJLIHFHIEHCJPOJDLPOOCGEGLLFGGNAJODCP;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (KJLIHFHIEHCJPOJDLPOOCGEGLLFGGNAJODCP != value)
                {
                    KJLIHFHIEHCJPOJDLPOOCGEGLLFGGNAJODCP = value;
                }
            }
        }

        /// <summary>
        /// Hn raises no change notification. ChangePile relies on reading and writing it directly
        /// around LoadFromPile.
        /// </summary>
        public double Hn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AMJALJEHLIAHMIKAHBGMPNEJIKKLPLHPPEHA;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (AMJALJEHLIAHMIKAHBGMPNEJIKKLPLHPPEHA != value)
                {
                    AMJALJEHLIAHMIKAHBGMPNEJIKKLPLHPPEHA = value;
                }
            }
        }

        public double Hz
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DOCDLLCAACMPPMCDOPCHGHENHCFGJLCDEDLP;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (DOCDLLCAACMPPMCDOPCHGHENHCFGJLCDEDLP != value)
                {
                    DOCDLLCAACMPPMCDOPCHGHENHCFGJLCDEDLP = value;
                }
            }
        }

        /// <summary>
        /// No notification is raised. CheckedRadio, SelectedTypeIndex and CurrentPileType all read
        /// this value on every access.
        /// </summary>
        public AllTypes CurrentType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CFDKCNPKJKNHPJAPGANJJODFBAFIENNGMEEO;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (CFDKCNPKJKNHPJAPGANJJODFBAFIENNGMEEO != value)
                {
                    CFDKCNPKJKNHPJAPGANJJODFBAFIENNGMEEO = value;
                }
            }
        }

        /// <summary>
        /// PropertyChanged("TypeName") is raised only on a real change. Setting "A" twice raises
        /// the event once.
        /// </summary>
        public string TypeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LNLDPHECCLJKGKNOJGGCOEGMKDHNAFCHEGAI;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (LNLDPHECCLJKGKNOJGGCOEGMKDHNAFCHEGAI == value)
                {
                    return;
                }

                LNLDPHECCLJKGKNOJGGCOEGMKDHNAFCHEGAI = value;
                OnPropertyChanged("TypeName");
            }
        }

        /// <summary>
        /// The technology is stored without raising PropertyChanged, so views must read it again
        /// themselves or through SelectedTechnologyIndex.
        /// </summary>
        public AllTechnologies CurrentTechnologie
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return EEOLABONPAMBKPFIACMFEBCEKBMMMHDKPJCN;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (EEOLABONPAMBKPFIACMFEBCEKBMMMHDKPJCN != value)
                {
                    EEOLABONPAMBKPFIACMFEBCEKBMMMHDKPJCN = value;
                    if (value == AllTechnologies.T00_BeatenIn)
                    {
                        EEOLABONPAMBKPFIACMFEBCEKBMMMHDKPJCN = AllTechnologies.T00_BeatenIn;
                    }
                }
            }
        }

        /// <summary>
        /// Setting an empty string stores ResultsModuleStrings.Pile_P_Technology_00 instead. A null
        /// value is stored as null. No change event is raised for this name.
        /// </summary>
        public string CurrentTechnologyOfRealizationName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GFJLMHCMCNFFOLJHFIGFMDCJFABJGIMGPGPB;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (GFJLMHCMCNFFOLJHFIGFMDCJFABJGIMGPGPB != value)
                {
                    GFJLMHCMCNFFOLJHFIGFMDCJFABJGIMGPGPB = value;
                    if (value == string.Empty)
                    {
                        GFJLMHCMCNFFOLJHFIGFMDCJFABJGIMGPGPB = ResultsModuleStrings.Pile_P_Technology_00;
                    }
                }
            }
        }

        /// <summary>
        /// PropertyChanged("CurrentSection") is raised only when the enum value actually changes.
        /// </summary>
        public AllSections CurrentSection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return HAIDEFPGNAPHEEICNBDMMDHNFBCCDAMHPKOM;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (HAIDEFPGNAPHEEICNBDMMDHNFBCCDAMHPKOM == value)
                {
                    return;
                }

                HAIDEFPGNAPHEEICNBDMMDHNFBCCDAMHPKOM = value;
                OnPropertyChanged("CurrentSection");
            }
        }

        /// <summary>
        /// The setter writes the value unconditionally and raises no notification, so assigning the
        /// same name again has no observable effect.
        /// </summary>
        public string CurrentSectionName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FHLPOOPFDNHLKHPIHJFFKCJOCPDDKLIFKKFL;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FHLPOOPFDNHLKHPIHJFFKCJOCPDDKLIFKKFL = value;
            }
        }

        /// <summary>
        /// No notification is raised. FunctionIndex reads this value on each access.
        /// </summary>
        public AllFunctions CurrentFunction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CAOMPOOANNGDCJKOHNPLFKDJECFJJCIIEEPD;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (CAOMPOOANNGDCJKOHNPLFKDJECFJJCIIEEPD != value)
                {
                    CAOMPOOANNGDCJKOHNPLFKDJECFJJCIIEEPD = value;
                }
            }
        }

        /// <summary>
        /// The value is stored as given, with no equality check and no event.
        /// </summary>
        public string CurrentFunctionName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return PKNHGNKKNCAGPMOCALOJDJOKKNCHEJDACAHP;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                PKNHGNKKNCAGPMOCALOJDJOKKNCHEJDACAHP = value;
            }
        }

        /// <summary>
        /// PropertyChanged("CurrentSupportsDistribution") is raised only on a real change.
        /// Assigning the current value returns early.
        /// </summary>
        public AllSupportsDistributions CurrentSupportsDistribution
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ALJLFANLBANEHKDOJNHHGDJJCFBIFFEMFOBJ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (ALJLFANLBANEHKDOJNHHGDJJCFBIFFEMFOBJ == value)
                {                    
                    return;
                }
                ALJLFANLBANEHKDOJNHHGDJJCFBIFFEMFOBJ = value;
                OnPropertyChanged("CurrentSupportsDistribution");
            }
        }

        /// <summary>
        /// This is a plain stored string with no notification.
        /// </summary>
        public string CurrentSupportsDistributionName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IILJNPMMBKBNJKFPCPEHBOFIHNFONIICFAFK;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                IILJNPMMBKBNJKFPCPEHBOFIHNFONIICFAFK = value;
            }
        }

        /// <summary>
        /// The backing list is created on first read. It is then sorted in place on every get, and
        /// the same instance is returned. For example, a stored list [5, 2, 9] becomes [2, 5, 9]
        /// both in the returned list and in selectedPiles itself. Callers that add to the returned
        /// list change the model's list directly.
        /// </summary>
        public List<int> AllPileNmbers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (selectedPiles == null)
                {
                    selectedPiles = new List<int>();
                }
                selectedPiles.Sort();
                return selectedPiles;
            }
        }

        /// <summary>
        /// The section object reference is stored and returned as is, with no notification.
        /// </summary>
        public RobotGeoSection RSection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                HGMJNMLIEFPACPPHCBAKCOOPDAKMHAABKFOJ = value;
            }
        }

        /// <summary>
        /// PropertyChanged("Id") is raised only when the value changes. ChangePile compares against
        /// sharedModel's Id, not this one.
        /// </summary>
        public int Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LCJENMBOMDKPDBBOKJAGIDJEBNJNJKNAILOJ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (LCJENMBOMDKPDBBOKJAGIDJEBNJNJKNAILOJ != value)
                {
                    LCJENMBOMDKPDBBOKJAGIDJEBNJNJKNAILOJ = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// The comparison is exact double equality. Because NaN never equals NaN, setting NaN
        /// always passes the check and raises PropertyChanged("Length") each time.
        /// </summary>
        public double Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return MOHFHIMMMECKHLGAMKNAKDDDMLPINFDIPFCG;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (MOHFHIMMMECKHLGAMKNAKDDDMLPINFDIPFCG == value)
                {
                    return;
                }

                MOHFHIMMMECKHLGAMKNAKDDDMLPINFDIPFCG = value;
                OnPropertyChanged("Length");
            }
        }

        /// <summary>
        /// The event is raised only on a change. ChangePile restores this value after LoadFromPile,
        /// so a cap level the user entered survives a pile switch.
        /// </summary>
        public double LevelOfCap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LPPJKMMCHIGHMOFLLGAIIBLEPDIPLLMFGCOO;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (LPPJKMMCHIGHMOFLLGAIIBLEPDIPLLMFGCOO != value)
                {
                    LPPJKMMCHIGHMOFLLGAIIBLEPDIPLLMFGCOO = value;
                    OnPropertyChanged("LevelOfCap");
                }
            }
        }

        /// <summary>
        /// The event is raised only when the value differs by exact comparison. A value such as 0.5
        /// assigned twice raises it once.
        /// </summary>
        public double Circle_D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return MPPCEOIKEKINNKPCKKADFFHHIAKNJLKEEIPG;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (MPPCEOIKEKINNKPCKKADFFHHIAKNJLKEEIPG == value)
                {
                    return;
                }

                MPPCEOIKEKINNKPCKKADFFHHIAKNJLKEEIPG = value;
                OnPropertyChanged("Circle_D");
            }
        }

        /// <summary>
        /// This follows the same change-only notification pattern as Circle_D.
        /// </summary>
        public double Circle_Dp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DOMGKMCNCFDGIHHCBOHFAIIBMPCHEPEEPCHI;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (DOMGKMCNCFDGIHHCBOHFAIIBMPCHEPEEPCHI == value)
                {
                    return;
                }

                DOMGKMCNCFDGIHHCBOHFAIIBMPCHEPEEPCHI = value;
                OnPropertyChanged("Circle_Dp");
            }
        }

        /// <summary>
        /// The event is raised only when the stored value actually changes.
        /// </summary>
        public double Square_A
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IELABCEODPBNLKPDJPGGHOPIFINMDOIHEPHC;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (IELABCEODPBNLKPDJPGGHOPIFINMDOIHEPHC == value)
                {
                    return;
                }

                IELABCEODPBNLKPDJPGGHOPIFINMDOIHEPHC = value;
                OnPropertyChanged("Square_A");
            }
        }

        /// <summary>
        /// The names the service and the piles screen use for the shared model, its refresh, its
        /// type, technology and function.
        /// </summary>
        public static PileDataModel Instance => GetPileModel();

        /// <summary>
        /// This forwards to ControlUpdate and does no work of its own.
        /// </summary>
        public void UpdateParameters() => ControlUpdate();

        /// <summary>
        /// The remaining aliases have no setters. Each one is re-evaluated on every read, so it
        /// always returns the current value of the property it forwards to. None raises a change
        /// event under its own name.
        /// </summary>
        public AllTypes CheckedRadio => CurrentType;

        public AllTypes SelectedTypeIndex => CurrentType;

        public AllTypes CurrentPileType => CurrentType;

        public AllTechnologies SelectedTechnologyIndex => CurrentTechnologie;

        public AllFunctions FunctionIndex => CurrentFunction;
    }
}
