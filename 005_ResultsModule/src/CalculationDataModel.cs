/*
 * Stores the values of one layer spanning levels Z to Z + H, together with flags telling whether
 * several of them were edited by a user, and reports changes through INotifyPropertyChanged. Only
 * some setters raise PropertyChanged, and they do so only when the new value differs from the
 * stored one; the rest assign silently. NotifyPropertyChanged is the single path from those
 * setters to subscribers. IsBaseLayer is the only member that reads outside state, comparing the
 * layer's range with the pile level from PileDataModel on every read.
 */
using System;
using System.ComponentModel;
using GeoSoilProfile;
using System.Runtime.CompilerServices;


namespace ResultsModule
{
    /// <summary>
    /// Serialization covers every field except the event's delegate, so a deserialized copy keeps
    /// its values but starts with no subscribers.
    /// </summary>
    [Serializable]
    public class CalculationDataModel : INotifyPropertyChanged
    {

        /// <summary>
        /// Holds two integers with plain accessors and raises no change notifications.
        /// </summary>
        protected class EditedValues
        {
            private int xField;

            public int X
            {
                get { return this.xField; }
                set { this.xField = value; }
            }

            private int yField;

            public int Y
            {
                get { return this.yField; }
                set { this.yField = value; }
            }
        }

        /// <summary>
        /// The field: target puts NonSerialized on the event's backing delegate field, which the
        /// event itself cannot carry; without it serialization would try to write every subscriber
        /// along with the data.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The methods carry NoInlining, which keeps each a separate call, so a stack trace or
        /// profiler sees them by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NotifyPropertyChanged(String info)
        {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the null test and the call cannot make the call hit null; with no
            // subscribers nothing is raised.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Backing field for Fi, declared apart from its property further down; Fi assigns it
        /// without notification.
        /// </summary>
        private double _Fi;
        /// <summary>
        /// Leaves every field at its default: numbers 0, flags false, strings null, and Hz and
        /// GammaPrim null rather than 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CalculationDataModel()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CalculationDataModel(bool isSaturated)
        {
            // Goes through the property, which raises nothing, and no handler could be attached
            // yet in any case.
            IsSaturated = isSaturated;
        }


        /// <summary>
        /// Each UserModified flag is stored on its own and notifies only on a real change. No
        /// member of this class sets or reads these flags, so callers must keep a flag in step with
        /// its value, for example IsA2UserModified with A2.
        /// </summary>
        bool _IsA2UserModified;
        public bool IsA2UserModified
        {
            get { return _IsA2UserModified; }
            set
            {
                if (_IsA2UserModified != value)
                {
                    _IsA2UserModified = value;
                    NotifyPropertyChanged("IsA2UserModified");
                }
            }
        }

        bool _IsSsUserModified;
        public bool IsSsUserModified
        {
            get { return _IsSsUserModified; }
            set
            {
                if (_IsSsUserModified != value)
                {
                    _IsSsUserModified = value;
                    NotifyPropertyChanged("IsSsUserModified");
                }
            }
        }

        bool _IsSwUserModified;
        public bool IsSwUserModified
        {
            get { return _IsSwUserModified; }
            set
            {
                if (_IsSwUserModified != value)
                {
                    _IsSwUserModified = value;
                    NotifyPropertyChanged("IsSwUserModified");
                }
            }
        }

        double _A2;
        public double A2
        {
            get { return _A2; }
            set
            {
                // Notifying setters compare with != before storing, so assigning the current value
                // raises nothing; since NaN never equals itself, assigning NaN raises the event
                // every time.
                if (_A2 != value)
                {
                    _A2 = value;
                    // The string must match the property name exactly; renaming A2 without
                    // changing it leaves bindings to A2 without updates.
                    NotifyPropertyChanged("A2");
                }
            }
        }

        double _Sw;
        public double Sw
        {
            get { return _Sw; }
            set
            {
                if (_Sw != value)
                {
                    _Sw = value;
                    NotifyPropertyChanged("Sw");
                }
            }
        }

        double _Ss;
        public double Ss
        {
            get { return _Ss; }
            set
            {
                if (_Ss != value)
                {
                    _Ss = value;
                    NotifyPropertyChanged("Ss");
                }
            }
        }

        /// <summary>
        /// TangensAlpha and MoistureType assign without raising PropertyChanged, so a binding to
        /// them is not told of changes; the same holds for every design layer member below except
        /// GammaPrim, Zc, Hzi and Sn.
        /// </summary>
        double _TangensAlpha;
        public double TangensAlpha
        {
            get { return _TangensAlpha; }
            set
            {
                _TangensAlpha = value;
            }
        }

        string _MoistureType;
        public string MoistureType
        {
            get { return _MoistureType; }
            set
            {
                _MoistureType = value;
            }
        }

        double? _Hz = null;
        public double? Hz
        {
            get { return _Hz; }
            set
            {
                // The lifted comparison treats two nulls as equal and null as different from any
                // number, so going from null to 0 raises "Hz" while assigning null over null does
                // not.
                if (_Hz != value)
                {
                    _Hz = value;
                    NotifyPropertyChanged("Hz");
                }
            }
        }

        bool _IsZcUserModified;
        public bool IsZcUserModified
        {
            get { return _IsZcUserModified; }
            set
            {
                if (_IsZcUserModified != value)
                {
                    _IsZcUserModified = value;
                    NotifyPropertyChanged("IsZcUserModified");
                }
            }
        }

        bool _IsSnUserModified;
        public bool IsSnUserModified
        {
            get { return _IsSnUserModified; }
            set
            {
                if (_IsSnUserModified != value)
                {
                    _IsSnUserModified = value;
                    NotifyPropertyChanged("IsSnUserModified");
                }
            }
        }

        bool _IsGammaPrimUserModified;
        public bool IsGammaPrimUserModified
        {
            get { return _IsGammaPrimUserModified; }
            set
            {
                if (_IsGammaPrimUserModified != value)
                {
                    _IsGammaPrimUserModified = value;
                    NotifyPropertyChanged("IsGammaPrimUserModified");
                }
            }
        }

        // Design layer properties

        long _Ident;
        public long Ident
        {
            get { return _Ident; }
            set { _Ident = value; }
        }
        double _GammaD;
        public double GammaD
        {
            get { return _GammaD; }
            set { _GammaD = value; }
        }
        double _Ni;
        public double Ni
        {
            get { return _Ni; }
            set { _Ni = value; }
        }
        double _GammaS;
        public double GammaS
        {
            get { return _GammaS; }
            set { _GammaS = value; }
        }
        bool _IsCohesive;
        public bool IsCohesive
        {
            get { return _IsCohesive; }
            set { _IsCohesive = value; }
        }
        double _IdIl;
        public double IdIl
        {
            get { return _IdIl; }
            set { _IdIl = value; }
        }

        bool _IsSaturated;
        public bool IsSaturated
        {
            get { return _IsSaturated; }
            set { _IsSaturated = value; }
        }
        public double Fi
        {
            get { return _Fi; }
            set { _Fi = value; }
        }
        double _T0;
        public double T0
        {
            get { return _T0; }
            set { _T0 = value; }
        }

        double? _GammaPrim = null;
        public double? GammaPrim
        {
            get { return _GammaPrim; }
            set 
            {
                // Same nullable rule as Hz: it starts null, which stays distinct from 0, and only
                // a real change notifies.
                if (_GammaPrim != value)
                {
                    _GammaPrim = value;
                    NotifyPropertyChanged("GammaPrim");
                }
            }
        }


        /// <summary>
        /// Z and H define the layer's range and raise nothing, so a change to either also changes
        /// IsBaseLayer without any event.
        /// </summary>
        double _Z;
        public double Z
        {
            get { return _Z; }
            set { _Z = value; }
        }
        double _Zc;
        public double Zc
        {
            get { return _Zc; }
            set
            {
                if (_Zc != value)
                {
                    _Zc = value;
                    NotifyPropertyChanged("Zc");
                }
            }
        }
        double _Hzi;
        public double Hzi
        {
            get { return _Hzi; }
            set
            {
                if (_Hzi != value)
                {
                    _Hzi = value;
                    NotifyPropertyChanged("Hzi");
                }
            }
        }
        double _H;
        public double H
        {
            get { return _H; }
            set { _H = value; }
        }
        long _Color;
        public long Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        string _Symbol;
        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }
        /// <summary>
        /// LayerNumber and LayerNumberDesignation are stored independently; nothing keeps the
        /// number and its text in step.
        /// </summary>
        int _LayerNumber;
        public int LayerNumber
        {
            get { return _LayerNumber; }
            set { _LayerNumber = value; }
        }
        string _LayerNumberDesignation;
        public string LayerNumberDesignation
        {
            get { return _LayerNumberDesignation; }
            set { _LayerNumberDesignation = value; }
        }
        double _E0;
        public double E0
        {
            get { return _E0; }
            set { _E0 = value; }
        }
        double _Sn;
        public double Sn
        {
            get { return _Sn; }
            set
            {
                if (_Sn != value)
                {
                    _Sn = value;
                    NotifyPropertyChanged("Sn");
                }
            }
        }
        public bool IsBaseLayer
        {
            get
            {
                // Recomputed on every read with nothing cached and no PropertyChanged of its own,
                // so it reflects the pile model as it stands at the moment of reading.
                PileDataModel pile = PileDataModel.GetPileModel();
                // The pile base level is LevelOfCap minus Length. The bottom bound is strict and
                // the top bound inclusive, so a base lying on a boundary stands on the layer below
                // it. For example, cap 10 and length 8 give a base level of 2, which lies inside a
                // layer with Z = 1 and H = 3 and on one with Z = -1 and H = 3, but not one with Z = 2.
                if (!(pile.LevelOfCap - pile.Length > Z)) return false;
                // With H of 0 or below, the range from Z to Z + H is empty, so such a layer is
                // never reported as the base layer.
                if (!(pile.LevelOfCap - pile.Length <= (Z + H))) return false;
                return true;
            }
        }
        string _LayerName;
        public string LayerName
        {
            get { return _LayerName; }
            set { _LayerName = value; }
        }
        double _M0;
        public double M0
        {
            get { return _M0; }
            set { _M0 = value; }
        }
        double _G0;
        public double G0
        {
            get { return _G0; }
            set { _G0 = value; }
        }
        double _Q0;
        public double Q0
        {
            get { return _Q0; }
            set { _Q0 = value; }
        }
        /// <summary>
        /// Consolidation, like MoistureType and Symbol, is free text with no check on its content
        /// and stays null until assigned.
        /// </summary>
        string _Consolidation;
        public string Consolidation
        {
            get { return _Consolidation; }
            set { _Consolidation = value; }
        }
    }
}
