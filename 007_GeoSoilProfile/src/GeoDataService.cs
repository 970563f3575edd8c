/*
 * Holds an ordered collection of soil layers together with water level, interpolation and strata
 * settings, and reports changes through PropertyChanged. Every change to the layer collection
 * rebuilds the strata list. It also re-subscribes to the layers, so that a layer's own property
 * change is raised again under the same name, and recomputes ParametersEnabled. Most setters do
 * nothing when the value is unchanged and raise a notification otherwise. CopySelected takes over
 * another service's layer objects and settings, relinks each layer to its predecessor and mutes
 * the water level warning while it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GeoSoilDatabase;
using System.Windows;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using GeoSoilDatabase.DB;

namespace GeoSoilProfile
{
    [Serializable]
    public class GeoDataService : IGeoDataService, INotifyPropertyChanged
    {
        /// <summary>
        /// Subscribers are excluded from serialization, so a deserialized instance starts with no
        /// listeners and OnPropertyChanged does nothing until something subscribes again.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Add and remove use a lock-free retry loop. They build the combined delegate from a
        /// snapshot and store it only if the field still holds that snapshot. If another thread
        /// changed the field in between, they retry with the new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler2;
                PropertyChangedEventHandler originalHandler = _propertyChanged;
                do
                {
                    handler2 = originalHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, handler2);
                } while (originalHandler != handler2);
            }
            remove
            {
                PropertyChangedEventHandler handler2;
                PropertyChangedEventHandler originalHandler = _propertyChanged;
                do
                {
                    handler2 = originalHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, handler2);
                } while (originalHandler != handler2);
            }
        }

        private int _activeViewerId;
        private bool _iloscOsiadajacychChecked = false;
        private int _iloscOsiadajacych;

        /// <summary>
        /// Ordered layers, each linked to its predecessor through SetNewPreviousModel. The previous
        /// model of the last layer supplies the Z that WaterLevel compares against.
        /// </summary>
        private ObservableCollection<GeoSoilDataModel> _soilData;

        /// <summary>
        /// Created once and afterwards only cleared and refilled, so views bound to StrataList keep
        /// the same instance.
        /// </summary>
        private ObservableCollection<int> _strataList;

        private double _waterLevel;
        private double _minimumScale = 0.1;
        /// <summary>
        /// Two separate levels are kept: the user's value and the configured default. The
        /// InterpolationLevel getter and setter pick one of them by IsInterpolationDefinedByUser.
        /// </summary>
        private double _interpolationLevel = 0.33;
        private double _defaultInterpolationLevel = 0.33;

        private bool _interpolationIsDefinedByUser = false;
        private bool _IsWaterPresent;
        private bool _parametersEnabled = true;

        //turn off the drawing on the viewer. It means stratum can be checked, but it is not drawn. This is used when user switches on "pokaż po osiadaniu" checkbox
        private bool _isDrawingDisabled = false;

        //set while the state of another service is copied; suppresses the water level warning
        private bool _isCopying;

        private int _selectedProfile = 0;

        /// <summary>
        /// Marked optional so that serialized data without this field still loads, leaving the
        /// field at its default.
        /// </summary>
        [OptionalField]
        private LocalizationNameEnum _databaseLanguage;

        /// <summary>
        /// Starts with no layers and the strata list {0}; every layer added later is watched.
        /// </summary>
        public GeoDataService()
        {
            _soilData = new ObservableCollection<GeoSoilDataModel>();
            _soilData.CollectionChanged += _soilData_CollectionChanged;
            RefreshStrataList();
        }

        public bool ObColl_Move_SLWorkaround
        {
            get;
            set;
        }

        public ObservableCollection<GeoSoilDataModel> GetCollection()
        {
            return _soilData;
        }

        /// <summary>
        /// Returns the same instance as GetCollection.
        /// </summary>
        public ObservableCollection<GeoSoilDataModel> DataTestCollection
        {
            get => _soilData;
            set => _soilData = value;
        }

        /// <summary>
        /// Rebuilds the list in place and also resets IloscOsiadajacych to the first entry without
        /// raising its notification. Callers that need that notification raise it themselves.
        /// </summary>
        public ObservableCollection<int> RefreshStrataList()
        {
            if (_strataList == null)
            {
                _strataList = new ObservableCollection<int>();
            }

            //store previous index
            var tmpIndex = _strataList.Count;
            _strataList.Clear();
            _strataList.Add(0);

            if (_iloscOsiadajacychChecked)
            {
                var i = 1;
                // The loop yields 1 to Count-2. With 4 layers the list becomes {1, 2}. With 2 or
                // fewer layers the loop does not run and {0} stays. Only the first Remove finds a
                // 0.
                while (i < _soilData.Count - 1)
                {
                    _strataList.Remove(0);
                    _strataList.Add(i);
                    ++i;
                }
            }

            _iloscOsiadajacych = _strataList[0];

            if (tmpIndex != _strataList.Count)
            {
                OnPropertyChanged("StrataList");
            }

            // Raised on every call, unlike "StrataList", which is raised only when the count
            // changed.
            OnPropertyChanged("RefreshStrataList");

            return _strataList;

        }

        public ObservableCollection<int> StrataList { get { return _strataList; } }

        public bool IloscOsiadajacychChecked
        {
            get => _iloscOsiadajacychChecked;
            set
            {
                if (_iloscOsiadajacychChecked == value) return;

                _iloscOsiadajacychChecked = value;

                //need to refresh the list, because strata are ommited
                RefreshStrataList();

                // Both are raised because RefreshStrataList above wrote the IloscOsiadajacych
                // field directly.
                OnPropertyChanged("IloscOsiadajacychChecked");
                OnPropertyChanged("IloscOsiadajacych");
            }
        }

        public int ActiveViewerId
        {
            get
            {
                return _activeViewerId;
            }
            set
            {
                if (_activeViewerId == value) return;
                _activeViewerId = value; //e.g. 1, 2, 3
                OnPropertyChanged("ActiveViewerId");
            }
        }

        /// <summary>
        /// The getter's result depends on the mode flag, so switching the mode can change the
        /// returned value without either stored level changing.
        /// </summary>
        public double InterpolationLevel
        {
            get
            {
                //return different value depending on which mode is used (user defined or set in a view config file (*.sgviewerconfig)
                if (IsInterpolationDefinedByUser)
                {
                    return _interpolationLevel;
                }
                else
                {
                    //_defaultInterpolationLevel set by a config file
                    return _defaultInterpolationLevel;
                }

            }
            set
            {
                // A write goes only into the level of the active mode. The other stored level is
                // kept and becomes visible again when the mode is switched.
                if (IsInterpolationDefinedByUser)
                {
                    if (_interpolationLevel == value)
                    {
                        return;
                    }
                    _interpolationLevel = value;
                }
                else
                {
                    //might be that user uses the same sgb file and sgviewerconfig file. In theory nothing should happen
                    //also can be the method accepts "" orr null, and then _defaultInterpolationLevel was not set.
                    if (_defaultInterpolationLevel == value)
                    {
                        return;
                    }
                    _defaultInterpolationLevel = value;
                }
                OnPropertyChanged("InterpolationLevel");
            }
        }

        public bool IsWaterPresent
        {
            get => _IsWaterPresent;
            set
            {
                if (_IsWaterPresent == value)
                    return;

                _IsWaterPresent = value;
                OnPropertyChanged("IsWaterPresent");
            }
        }

        public bool IsDrawingDisabled
        {
            get => _isDrawingDisabled;
            // This setter raises no notification, so views must read the flag themselves.
            set
            {
                if (_isDrawingDisabled == value)
                {
                    return;
                }
                _isDrawingDisabled = value;
            }
        }

        public bool IsInterpolationDefinedByUser
        {
            get => _interpolationIsDefinedByUser;
            set
            {
                if (_interpolationIsDefinedByUser == value)
                {
                    return;
                }
                _interpolationIsDefinedByUser = value;

                //make sure to update the view
                OnPropertyChanged("InterpolationPropertyChanged");
                // Raised because the getter now reads the other backing field.
                OnPropertyChanged("InterpolationLevel");

            }
        }

        public double MinimumScale
        {
            get => _minimumScale;
            set
            {
                if (_minimumScale == value)
                {
                    return;
                }
                _minimumScale = value;

                OnPropertyChanged("MinimumScale");
            }
        }

        /// <summary>
        /// Plain storage with no change check and no notification.
        /// </summary>
        public int SelectedProfile
        {
            get => _selectedProfile;
            set => _selectedProfile = value;
        }

        public int IloscOsiadajacych
        {
            get
            {
                return _iloscOsiadajacych;
            }
            set
            {
                if (_iloscOsiadajacych == value) return;

                // Negative values are replaced by the first strata entry, or by 0 if the list is
                // empty. With list {1, 2}, setting -1 stores 1. The equality check runs before
                // this replacement, so the notification is raised even when the replaced value
                // equals the old one.
                if (value < 0)
                {
                    if (_strataList.Count <= 0)
                    {
                        _iloscOsiadajacych = 0;
                    }
                    else
                    {
                        _iloscOsiadajacych = _strataList[0];
                    }
                }
                else
                {
                    _iloscOsiadajacych = value;
                }

                OnPropertyChanged("IloscOsiadajacych");
            }
        }

        public double WaterLevel
        {
            get => _waterLevel;
            set
            {
                if (_waterLevel == value) return;

                _waterLevel = value;
                OnPropertyChanged("WaterLevel");

                //inform user that water level can not be smaller than min z
                if (!_isCopying && value < _soilData.Last().GetPreviousModel().Z)
                {
                    // The new value has already been stored and announced, so the message only
                    // informs and does not reject the value. Outside copying, the collection must
                    // not be empty, because Last throws on an empty sequence.
                    MessageBox.Show(GeoSoilDatabase.Resource.Strings.WaterLevelTooLow, GeoSoilDatabase.Resource.Strings.MessageBox_Information,
                        MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }



        public bool ParametersEnabled
        {
            get => _parametersEnabled;
            // Only the service sets this, and it is true exactly when there is more than one
            // layer.
            private set
            {
                if (_parametersEnabled == value) return;

                _parametersEnabled = value;
                OnPropertyChanged("ParametersEnabled");
            }
        }

        public LocalizationNameEnum DatabaseLanguage
        {
            get => _databaseLanguage;
            set => _databaseLanguage = value;
        }

        /// <summary>
        /// The strata list is refreshed first, before subscriptions change. Removed items are
        /// unhooked and added items are hooked, so a layer's property changes reach this service's
        /// subscribers.
        /// </summary>
        private void _soilData_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RefreshStrataList();

            if (_soilData != null)
            {
                if (e.OldItems != null)
                {
                    //free memory
                    foreach (GeoSoilDataModel item in e.OldItems)
                    {
                        item.PropertyChanged -= new PropertyChangedEventHandler(ev_propertyChanged);
                    }
                }

                if (e.NewItems != null)
                {
                    foreach (GeoSoilDataModel geo_le in e.NewItems)
                    {
                        geo_le.PropertyChanged += new PropertyChangedEventHandler(ev_propertyChanged);
                    }
                }
            }

            ParametersEnabled = _soilData.Count > 1;
        }

        /// <summary>
        /// Relays a layer's property name unchanged, so listeners cannot tell a layer change from a
        /// service change by name alone.
        /// </summary>
        private void ev_propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// The source's layer objects themselves are added, not copies, so both services share them
        /// afterwards. Each Add fires the collection handler, which refreshes strata and subscribes
        /// to the layer. The source must hold at least one layer, because Last throws on an empty
        /// sequence.
        /// </summary>
        public void CopySelected(GeoDataService _geoDataService)
        {
            //1. release current strata
            if (_soilData.Count > 1)
            {
                for (int i = 0; i < _soilData.Count; i++)
                {
                    _soilData[i].Dispose();
                }
            }
            _soilData.Clear();

            //2. take over strata of the source
            var sourceData = _geoDataService._soilData;
            // The loop adds all but the last layer and the line after it adds the last, so the
            // order matches the source.
            for (int i = 0; i < sourceData.Count - 1; i++)
            {
                _soilData.Add(sourceData[i]);
            }
            _soilData.Add(sourceData.Last());

            // The links are rebuilt for this collection: the first layer gets no predecessor and
            // layer s points to layer s-1.
            _soilData[0].SetNewPreviousModel(null);
            for (int s = 1; s < sourceData.Count; s++)
            {
                _soilData[s].SetNewPreviousModel(_soilData[s - 1]);
            }

            //3. copy everything but strata
            _strataList.Clear();

            // Overwrites the list that the Add calls above had rebuilt, so the source's strata are
            // kept.
            foreach (var item in _geoDataService._strataList)
            {
                _strataList.Add(item);
            }
            OnPropertyChanged("StrataList");

            IsWaterPresent = _geoDataService._IsWaterPresent;
            ParametersEnabled = _soilData.Count > 1;

            // Suppresses the water level message while the copied value is assigned.
            _isCopying = true;
            WaterLevel = _geoDataService._waterLevel;

            // The fields are written directly first, so that the notification raised when the mode
            // property changes reports the copied level.
            _interpolationLevel = _geoDataService._interpolationLevel;
            _defaultInterpolationLevel = _geoDataService._defaultInterpolationLevel;
            IsInterpolationDefinedByUser = _geoDataService._interpolationIsDefinedByUser;

            // These fields are written directly, bypassing the setter, so RefreshStrataList does
            // not run and overwrite the copied list and count. The notifications are raised
            // manually instead.
            _iloscOsiadajacychChecked = _geoDataService._iloscOsiadajacychChecked;
            OnPropertyChanged("IloscOsiadajacychChecked");

            _iloscOsiadajacych = _geoDataService._iloscOsiadajacych;
            OnPropertyChanged("IloscOsiadajacych");
            OnPropertyChanged("ActiveViewerId");
            _isCopying = false;

        }

        /// <summary>
        /// Notifies client about property change
        /// </summary>
        /// <param name="propertyName"> Name of the property</param>
        public void OnPropertyChanged(string propertyName)
        {
            // Invokes the backing field, so nothing happens when there are no subscribers.
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public Type GetServiceType()
        {
            // Returns the runtime type, so a derived instance reports the derived type.
            return GetType();
        }
    }
}
