/*
 * Binds a pile's localization settings (the counts M and N and the optional values R11, R12, R21
 * and R22) to a view by reading and writing them straight through the shared model from
 * PileDataModel.GetPileModel(), so this class keeps no copy of them. The setters of M and N reset
 * or seed the matching R values, then store the new count and call the model's UpdateN. Changing
 * Id switches the model to another pile and re-raises every dependent notification. The
 * constructor registers the instance with ControlUpdate, whose callback re-raises all
 * notifications in bulk. The Enabled flags depend on the selected-pile count and on M or N.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using PilesModule.View;
using System.Windows;
using ResultsModule;
using GeoCommonUtils.Enum;
using GeoCommonUtils.ControlUpdate;

namespace PilesModule.ViewModel
{
    public class LocalizationViewModel : INotifyPropertyChanged, ILocalizationViewModel, IControlUpdate
    {
        /// <summary>
        /// Default choices 1 to 9 for M. They are replaced by a single entry when the model already
        /// has M above 1 at first read.
        /// </summary>
        private List<int> _mNval = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        private ListCollectionView ListViewMValues = null;

        public ListCollectionView MValues
        {
            get
            {
                // Built once and then cached, so the list reflects M only as it was on first
                // access. For example, M of 4 gives just {4}, while M of 1 keeps 1 to 9.
                if (ListViewMValues == null)
                {
                    if (PileDataModel.GetPileModel().M > 1)
                        _mNval = new List<int>() { PileDataModel.GetPileModel().M };
                    ListViewMValues = new ListCollectionView(_mNval);
                }
                return ListViewMValues;
            }
        }

        private List<int> _nVal = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        private ListCollectionView ListViewNValues = null;

        public ListCollectionView NValues
        {
            get
            {
                if (ListViewNValues == null)
                {
                    // Same rule as MValues, applied to N.
                    if (PileDataModel.GetPileModel().N > 1)
                        _nVal = new List<int>() { PileDataModel.GetPileModel().N };
                    ListViewNValues = new ListCollectionView(_nVal);
                }
                return ListViewNValues;
            }
        }

        public int M
        {
            get => PileDataModel.GetPileModel().M;
            set
            {
                // An equal value returns early, so no R value is reset and no notification is
                // raised.
                if (value == PileDataModel.GetPileModel().M)
                    return;

                // The old M is read here before it is overwritten below. M of 1 has no R21 or R22.
                // M of 2 keeps only R22, seeded with 1 when coming from 1. Any other value seeds
                // both with 1 only when coming from below 3: going from 2 to 4 sets R21 and R22 to
                // 1, while going from 4 to 5 keeps them. These values go through the R setters,
                // which raise their own notifications.
                if (value == 1)
                {
                    R21 = null;
                    R22 = null;
                }
                else if (value == 2)
                {
                    R21 = null;
                    if (PileDataModel.GetPileModel().M == 1)
                        R22 = 1;
                }
                else if (PileDataModel.GetPileModel().M < 3)
                {
                    R21 = 1;
                    R22 = 1;
                }
                PileDataModel.GetPileModel().M = value;
                OnPropertyChanged(nameof(M));
                // The Enabled flags depend on M, so the view must re-read them after the change.
                OnPropertyChanged(nameof(EnabledR21));
                OnPropertyChanged(nameof(EnabledR22));
                // Runs after M is stored, so the model works from the new count.
                PileDataModel.GetPileModel().UpdateN();
            }
        }

        public int N
        {
            get => PileDataModel.GetPileModel().N;
            set
            {
                if (value == PileDataModel.GetPileModel().N)
                    return;

                // Mirrors the M setter for N, acting on R11 and R12 instead.
                if (value == 1)
                {
                    R11 = null;
                    R12 = null;
                }
                else if (value == 2)
                {
                    R11 = null;
                    if (PileDataModel.GetPileModel().N == 1)
                        R12 = 1;
                }
                else if (PileDataModel.GetPileModel().N < 3)
                {
                    R11 = 1;
                    R12 = 1;
                }
                PileDataModel.GetPileModel().N = value;
                OnPropertyChanged(nameof(N));
                OnPropertyChanged(nameof(EnabledR11));
                OnPropertyChanged(nameof(EnabledR12));
                PileDataModel.GetPileModel().UpdateN();
            }
        }


        public double? R11
        {
            get => PileDataModel.GetPileModel().R11;
            set
            {
                // With nullable comparison, null equals only null, so clearing an already empty
                // value raises nothing.
                if (value == PileDataModel.GetPileModel().R11) return;
                PileDataModel.GetPileModel().R11 = value;
                OnPropertyChanged(nameof(R11));
            }
        }

        public double? R12
        {
            get => PileDataModel.GetPileModel().R12;
            set
            {
                if (value == PileDataModel.GetPileModel().R12) return;
                PileDataModel.GetPileModel().R12 = value;
                OnPropertyChanged(nameof(R12));
            }
        }

        public double? R21
        {
            get => ResultsModule.PileDataModel.GetPileModel().R21;
            set
            {
                if (value == PileDataModel.GetPileModel().R21) return;
                PileDataModel.GetPileModel().R21 = value;
                OnPropertyChanged(nameof(R21));
            }

        }
        public double? R22
        {
            get => ResultsModule.PileDataModel.GetPileModel().R22;
            set
            {
                if (value == ResultsModule.PileDataModel.GetPileModel().R22) return;
                PileDataModel.GetPileModel().R22 = value;
                OnPropertyChanged(nameof(R22));
            }
        }

        public int Id
        {
            get => PileDataModel.GetPileModel().Id;
            set
            {
                if (value == PileDataModel.GetPileModel().Id) return;
                // The model now points at another pile, so every property read through it may have
                // changed, hence the full list of notifications.
                PileDataModel.GetPileModel().ChangePile(value);
                OnPropertyChanged(nameof(Id));
                OnPropertyChanged(nameof(M));
                OnPropertyChanged(nameof(N));
                OnPropertyChanged(nameof(R11));
                OnPropertyChanged(nameof(R21));
                OnPropertyChanged(nameof(R12));
                OnPropertyChanged(nameof(R22));
                OnPropertyChanged(nameof(EnabledR11));
                OnPropertyChanged(nameof(EnabledR12));
                OnPropertyChanged(nameof(EnabledR21));
                OnPropertyChanged(nameof(EnabledR22));
            }
        }

        public bool IfOnlyOnePileSelected
        {
            // Decides all four Enabled flags: R values are editable only when exactly one pile is
            // selected.
            get => PileDataModel.GetPileModel().NumberOfPilesSelected == 1;
        }

        public bool IfMoreThanOnePileSelected
        {
            // True whenever the count is not exactly one, including zero.
            get => !IfOnlyOnePileSelected;
        }

        public bool EnabledR11
        {
            get
            {
                bool isOnlyOnePile = (IfOnlyOnePileSelected);
                bool EnabledR11 = false;
                if (isOnlyOnePile)
                {
                    // R11 needs N of at least 3, which matches the N setter clearing R11 for N of
                    // 1 or 2.
                    EnabledR11 = PileDataModel.GetPileModel().N > 2;
                }
                return EnabledR11;
            }
        }

        public bool EnabledR12
        {
            get
            {
                bool EnabledR12 = false;
                bool isOnlyOnePile = IfOnlyOnePileSelected;
                if (isOnlyOnePile)
                {
                    // R12 needs N of at least 2, so N of 2 enables R12 but not R11.
                    EnabledR12 = PileDataModel.GetPileModel().N > 1;
                }
                return EnabledR12;
            }
        }

        public bool EnabledR21
        {
            get
            {
                bool EnabledR21 = false;
                bool isOnlyOnePile = IfOnlyOnePileSelected;
                if (isOnlyOnePile)
                {
                    // R21 needs M of at least 3, matching the M setter clearing it for M of 1 or
                    // 2.
                    EnabledR21 = PileDataModel.GetPileModel().M > 2;
                }
                return EnabledR21;
            }
        }
        public bool EnabledR22
        {
            get
            {
                bool EnabledR22 = false;
                bool isOnlyOnePile = IfOnlyOnePileSelected;
                if (isOnlyOnePile)
                {
                    // R22 needs M of at least 2.
                    EnabledR22 = PileDataModel.GetPileModel().M > 1;
                }
                return EnabledR22;
            }
        }

        public Visibility PileNumberVisibility
        {
            get
            {
                var visib = Visibility.Collapsed;
                // Collapsed only in the OnlyColumns context; every other context shows the pile
                // number.
                if (GeoCommonUtils.ProjectProperties.GetThis.ContextApplication != ContextApplicationEnum.OnlyColumns)
                    visib = Visibility.Visible;
                return visib;
            }
        }

        public List<int> AllPileNmbers => PileDataModel.GetPileModel().AllPileNmbers;


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // Null names and absent subscribers are skipped.
            if (propertyName != null && PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        private ILocalizationView _currentView;
        public ILocalizationView CurrentView
        {
            get => _currentView;
            set => _currentView = value;
        }

        /// <summary>
        /// Links both ways: the view receives this instance as its CurrentViewModel, then the
        /// instance joins the shared ControlUpdate registry.
        /// </summary>
        public LocalizationViewModel(ILocalizationView view)
        {
            CurrentView = view;
            CurrentView.CurrentViewModel = this;
            GeoCommonUtils.ControlUpdate.ControlUpdate.Add(this);
        }

        public void ControlUpdate()
        {
            // Re-raises every bound property so the view re-reads all values from the model,
            // including the Enabled flags that depend on the selection count.
            OnPropertyChanged(nameof(EnabledR11));
            OnPropertyChanged(nameof(EnabledR12));
            OnPropertyChanged(nameof(EnabledR21));
            OnPropertyChanged(nameof(EnabledR22));
            OnPropertyChanged(nameof(Id));
            OnPropertyChanged(nameof(M));
            OnPropertyChanged(nameof(N));
            OnPropertyChanged(nameof(R11));
            OnPropertyChanged(nameof(R12));
            OnPropertyChanged(nameof(R21));
            OnPropertyChanged(nameof(R22));
        }

        public void MNControlUpdate()
        {
            // Continues only when the pile's M and N are both 1; any other combination returns at
            // once.
            if (PileDataModel.GetPileModel().M != 1 || PileDataModel.GetPileModel().N != 1)
                return;
            M = 1;
            N = 1;
        }
    }
}
