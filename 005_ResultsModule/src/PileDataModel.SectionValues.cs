/*
 * Exposes part of the pile model's section data to bound controls: the Ipy inertia, two generic
 * dimension slots and the change notification they use. Ipy is computed from the active section's
 * dimensions by GetIpy unless a typed value that differs from that result switches on the override
 * flag; after that the stored entry is returned. FirstValue and SecondValue route reads and writes
 * to a concrete dimension. They choose it by pile type first (steel pipes) and by section
 * otherwise, and each read also refreshes the matching label. Changes reach listeners through
 * OnPropertyChanged, whose handler list is updated with compare-and-swap loops.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using GeoCommonUtils.ControlUpdate;
using GeoSoilProfile;
using ResultsModule.Properties;

/// <summary>
/// The model class defining the Pile and its sections.
/// </summary>
namespace ResultsModule {

    public partial class PileDataModel : INotifyPropertyChanged, IDisposable, IControlUpdate  {

        #region All calculated section properties

        /// <summary>
        /// Read only pile section property. 
        /// </summary>
        public Double Ipy {
            get {
                // While a user override is active, the stored value is returned and the
                // section dimensions no longer affect Ipy.
                if (IsIpyUserModified) {
                    return HELPKAMMIHLNOMBONELAFMGBCEPMLODFCCLN;
                }
                // Without an override the value follows the current dimensions on every read, so
                // no stored copy can go stale.
                return GetIpy();
            }
            set {
                // Entering the computed value again clears the override. Any other value sets it.
                if (GetIpy() != value) {
                    IsIpyUserModified = true;
                }
                else {
                    IsIpyUserModified = false;
                }

                // The value is stored as entered, as Ipx: a rounding to two decimals would store
                // 0 for the usual inertias below 0.005.
                HELPKAMMIHLNOMBONELAFMGBCEPMLODFCCLN = value;
                OnKChanged(this, "Ipy");
                // The setter has no early return, so Ipy is notified even when the new value
                // equals the previous one.
                OnPropertyChanged("Ipy");
            }
        }

        /// <summary>
        ///   Ipy，对于圆形部分： π*（Dp的4次方）/64
        ///   Ipy, for circle sections: π*（Dp^4） /64，
        ///   
        //    对于常规矩形部分： B * （hk 的 3次方）/12。
        //    Ipy, for regular rect sections： B * （hk^3）/ 12
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double GetIpy() {
            // Worked values: a circle with Dp = 0.4 gives π*0.0256/64 ≈ 0.00126. A square with A =
            // 0.3 gives 0.0081/12 = 0.000675. A rectangle with B = 0.4 and A = 0.6 gives
            // 0.4*0.216/12 = 0.0072.
            if (CurrentSection == AllSections.S00_Circular) {
                return Math.PI * Math.Pow(Dp, 4) / 64;
            }
            // Every section other than circular and square, including complex and wall, falls
            // through to the rectangle formula, so their result depends on Rectangle_A and
            // Rectangle_B.
            return CurrentSection == AllSections.S01_Square
                ? (Square_A) * (Math.Pow(Square_A, 3)) / 12
                : (Rectangle_B) * (Math.Pow(Rectangle_A, 3)) / 12;
        }

        public Boolean IsIpyUserModified {
            get { return OKFOHDGDOOMLNCDJHAFEEGGLHEGEPCCBMPJC; }
            set {
                // Writing the same flag again returns here, so no redundant IsIpyUserModified
                // notification is raised.
                if (OKFOHDGDOOMLNCDJHAFEEGGLHEGEPCCBMPJC == value) {
                    return;
                }
                OKFOHDGDOOMLNCDJHAFEEGGLHEGEPCCBMPJC = value;
                OnPropertyChanged("IsIpyUserModified");
            }
        }


        #endregion

        #region Display control and section values

        /// <summary>
        /// 2015-9-14 Controled values.
        /// </summary>
        public Double FirstValue { get {
            // Steel pipe types take precedence over the section, so a pipe shows Pipe_Dw whatever
            // CurrentSection holds. Each branch also writes FirstValueName, which keeps the label
            // in step with the value returned.
            if (CurrentType == AllTypes.T02_SteelPipeClosed || CurrentType == AllTypes.T03_SteelPipeOppened) {
                FirstValueName = Strings.HC04002;
                return Pipe_Dw;
            }
            switch (CurrentSection) {
                case AllSections.S00_Circular:
                    FirstValueName = Strings.HC04005;
                    return Circle_D;
                case AllSections.S01_Square:
                    FirstValueName = Strings.HC05000;
                    return Square_A;
                case AllSections.S02_Rectangle:
                    FirstValueName = Strings.HC04007;
                    return Rectangle_A;
                case AllSections.S03_Complex:
                    FirstValueName = Strings.HC04008;
                    return Surface_A;
                case AllSections.S04_Wall:
                    FirstValueName = Strings.HC04006;
                    return Wall_D;
                default:
                    // A section outside the listed cases reads as 0 with an empty label.
                    FirstValueName = string.Empty;
                    return 0;
            }
        }
            set {
                // The comparison is against the dimension the getter shows now, so a value typed
                // for another section or type is still written.
                if (value == FirstValue) {
                    return;
                }
                // The backing field receives the value before the target dimension is chosen; the
                // early return above leaves it unchanged when the value matches what is shown.
                DMANLIFENJNDKMFPAFOKFFIBEOMJBIFOJEPD = value;
                // Routing mirrors the getter, pipe types first, so a value written here is the one
                // read back while type and section stay the same.
                if (CurrentType == AllTypes.T02_SteelPipeClosed || CurrentType == AllTypes.T03_SteelPipeOppened) {
                    Pipe_Dw = value;
                    return;
                }
                switch (CurrentSection) {
                    case AllSections.S00_Circular:
                        Circle_D = value;
                        return;
                    case AllSections.S01_Square:
                        Square_A = value;
                        return;
                    case AllSections.S02_Rectangle:
                        Rectangle_A = value;
                        return;
                    case AllSections.S03_Complex:
                        Surface_A = value;
                        return;
                    case AllSections.S04_Wall:
                        Wall_D = value;
                        return;
                    default:
                        SecondValueName = string.Empty;
                        return;
                }
            }
        }// 2015-9-14 add

        /// <summary>
        /// 2015-9-14 Controled.
        /// </summary>
        public String FirstValueName {
            get {
                // The read is kept only for its side effect. FirstValue's getter sets the label
                // field in every branch for the current type and section, so the name returned is
                // never left over from an earlier section.
                var value = FirstValue;
                return MJJCFHNDCMHMGPDOOJDCOJBFHIEGPANMEODO;
            }
            private set { MJJCFHNDCMHMGPDOOJDCOJBFHIEGPANMEODO = value; }
        }   // 2015-9-14 add

        /// <summary>
        /// 2015-9-14 Controled.
        /// </summary>
        public Double SecondValue { get {
            // As in FirstValue, steel pipe types win over the section and each branch sets the
            // label as it returns the value.
            if (CurrentType == AllTypes.T02_SteelPipeClosed || CurrentType == AllTypes.T03_SteelPipeOppened) {
                SecondValueName = Strings.HC04074;
                return Pipe_Dz;
            }
            switch (CurrentSection) {
                case AllSections.S00_Circular:
                    SecondValueName = Strings.HC04004;
                    return Circle_Dp;
                // Square and wall sections expose no second dimension here: they read 0 with an
                // empty label.
                case AllSections.S01_Square:
                    SecondValueName = string.Empty;
                    return 0;
                case AllSections.S02_Rectangle:
                    SecondValueName = Strings.HC04056;
                    return Rectangle_B;
                case AllSections.S03_Complex:
                    SecondValueName = Strings.HC04009;
                    return Circuit_O;
                case AllSections.S04_Wall:
                    SecondValueName = string.Empty;
                    return 0;
                default:
                    SecondValueName = string.Empty;
                    return 0;
            }
        }
            set {
                if (value == SecondValue) {
                    return;
                }
                // The field is written even for square, wall and unlisted sections, where the
                // switch below sets no dimension. A later SecondValue read still returns 0 for
                // them.
                ALEOEBINAEPBGJHOEPNIOJFHIHNAEDIHMJPH = value;
                if (CurrentType == AllTypes.T02_SteelPipeClosed || CurrentType == AllTypes.T03_SteelPipeOppened) {
                    Pipe_Dz = value;
                    return;
                }
                switch (CurrentSection) {
                    case AllSections.S00_Circular:
                        Circle_Dp = value;
                        return;
                    case AllSections.S01_Square:
                        SecondValueName = string.Empty;
                        return;
                    case AllSections.S02_Rectangle:
                        Rectangle_B = value;
                        return;
                    case AllSections.S03_Complex:
                        Circuit_O = value;
                        return;
                    case AllSections.S04_Wall:
                        return;
                    default:
                        return;
                }
            }
        } // 2015-9-14 add

        /// <summary>
        /// 2015-9-14 Controled.
        /// </summary>
        public String SecondValueName {
            get {
                // Read for its side effect only, as in FirstValueName, so the label matches the
                // current type and section.
                var value = SecondValue;
                return FOJIJJEDEPCJJKLNOGGPMJJENCIOHONFLODB;
            }
            private set { FOJIJJEDEPCJJKLNOGGPMJJENCIOHONFLODB = value; }
        } // 2015-9-14 add

        #endregion

        #region Implement IPropertyChang interface
        /// <summary>
        /// Fired when some property gets modified.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                // Subscription needs no lock. The combined list is swapped in only if the field
                // still holds the list it was built from. Otherwise CompareExchange returns the
                // newer list and the loop rebuilds from it, so concurrent adds are not lost.
                PropertyChangedEventHandler current = propertyChangedHandler;
                PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    var combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref propertyChangedHandler, combined, previous);
                } while (current != previous);
            }
            remove {
                PropertyChangedEventHandler current = propertyChangedHandler;
                PropertyChangedEventHandler previous;
                do {
                    previous = current;
                    // Removing a handler that is not subscribed yields the same list, so the swap
                    // succeeds unchanged and the loop ends after one pass.
                    var remaining = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref propertyChangedHandler, remaining, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// 2015-9-14 Chagned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnPropertyChanged(String propertyName) {
            // A null name returns without notifying, so this method never raises the
            // all-properties form of the event.
            if (propertyName == null) {
                return;
            }
            // Handlers run synchronously on the calling thread in subscription order, with this
            // model as sender.
            if (propertyChangedHandler != null) {
                propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
            }

        }
        #endregion
    }
}
