/*
 * Partial of the results service holding the model-facing state and the calculation entry points.
 * Most header, tooltip, axis and result-collection properties switch between two modes on
 * _SelectedKResults (zero versus any other value). Soil-data events from the geo data service
 * reset or replace entries of _CalculatedResults. The expected order is InitializeSoilsCollection
 * to store the soil data, SetModel to build _CalculatedResults, then CalculateModel to fill
 * kxPoints and kResults_v, refresh the spring results, run CalculateKt, update the tables and
 * raise change notifications.
 */
#pragma warning disable 1591
namespace ResultsModule
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;

    using GeoCommonUtils;
    using GeoCommonUtils.Resources;
    using GeoSoilDatabase.DB;
    using GeoSoilProfile;
    using GeoSoilProfile.SoilViewer;
    using ResultsModule.Component;

    using ResultsModule.Resource;

    public partial class ResultsService : IResultsValidation, IResultsService, ISerializable, INotifyPropertyChanged
    {

# region model objects

        /// <summary>
        /// Returns kxResults_v in mode zero and kxResults_m otherwise; the empty setter discards
        /// any assigned value, so bindings can only read it.
        /// </summary>
        public ObservableCollection<GeoSoilProfile.SoilViewer.kResults> kResultsFiltered
        {
            get
            {
                if (this._SelectedKResults == 0)
                    return kxResults_v;
                else return kxResults_m;
            }
            set { }
        }

        /// <summary>
        /// Header text chosen from resources by mode. Like the other header and tooltip properties
        /// here, the setter ignores writes.
        /// </summary>
        public string KxKsColumnHeader
        {
            get
            {
                return _SelectedKResults == 0 ? ResultsModuleStrings.ResultsModule_Rig_Kx : ResultsModuleStrings.ResultsModule_Rig_Ks;
            }
            set { }
        }
        public string KyKwColumnHeader
        {
            get
            {
                return _SelectedKResults == 0 ? ResultsModuleStrings.ResultsModule_Rig_Kf : ResultsModuleStrings.ResultsModule_Rig_Kw;
            }
            set { }
        }

        /// <summary>
        /// Differs from KxKsColumnHeader only by letter case and the lowercase resource keys it
        /// reads.
        /// </summary>
        public string kxksColumnHeader
        {
            get
            {
                return _SelectedKResults == 0 ? ResultsModuleStrings.ResultsModule_Rig_kx : ResultsModuleStrings.ResultsModule_Rig_ks;
            }
            set { }
        }
        public string kykwColumnHeader
        {
            get
            {
                return _SelectedKResults == 0 ? ResultsModuleStrings.ResultsModule_Rig_kf : ResultsModuleStrings.ResultsModule_Rig_kw;
            }
            set { }
        }

        public string KpKtToolTip
        {
            get
            {
                return _SelectedKResults == 0 ? ResultsModuleStrings.ResultsModule_Rig_kp_tooltip : ResultsModuleStrings.ResultsModule_Rig_kt_tooltip;
            }
            set { }
        }

        /// <summary>
        /// Rebuilds the shared _ResultNames on every read, clearing it first so repeated reads do
        /// not pile up entries. The same collection instance is returned each time, so any holder
        /// sees its contents replaced. It tests the SelectedKResults property, not the field.
        /// </summary>
        public ObservableCollection<string> kAxis
        {
            get
            {
                _ResultNames.Clear();
                if (this.SelectedKResults == 0)
                {
                    _ResultNames.Add(ResultsModuleStrings.ResultsModule_Direction_X);
                    _ResultNames.Add(ResultsModuleStrings.ResultsModule_Direction_Y);
                }
                else
                {
                    _ResultNames.Add(ResultsModuleStrings.ResultsModule_Pressed);
                    _ResultNames.Add(ResultsModuleStrings.ResultsModule_Pulled);
                }
                return _ResultNames;
            }
            set { }
        }

        /// <summary>
        /// The stored value has no meaning of its own; CalculateModel flips it so every completed
        /// calculation raises a change notification.
        /// </summary>
        public bool KxChartRefresh
        {
            get
            {
                return kxChartRefresh;
            }
            set
            {
                kxChartRefresh = value;
                OnPropertyChanged("KxChartRefresh");
            }
        }

        /// <summary>
        /// Plain storage without notification, also written by InitializeSoilsCollection.
        /// </summary>
        public bool IsWaterPresent
        {
            get
            {
                return isWaterPresent;
            }
            set
            {
                isWaterPresent = value;
            }
        }

        public double WaterLevel
        {
            get
            {
                return waterLevel;
            }
            set
            {
                waterLevel = value;
            }
        }

        /// <summary>
        /// True only when a service is attached and DataTestCollection holds at least two entries.
        /// A null collection or a count of one both count as no soil.
        /// </summary>
        public bool IsAnySoil
        {
            get
            {
                if (geoDataService != null)
                {
                    if (geoDataService.DataTestCollection == null || geoDataService.DataTestCollection.Count() <= 1)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else return false;
            }
        }

        #endregion

        /// <summary>
        /// Each subscription sits in its own try block, so a failure in GetCollection does not stop
        /// the PropertyChanged subscription. Exceptions are swallowed, and a null argument is still
        /// stored in the field.
        /// </summary>
        public void SetSoilsModel(IGeoDataService geoDataService) 
        {
            this.geoDataService = geoDataService;
            try
            {
                geoDataService.GetCollection().CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ResultsService_CollectionChanged);
            }
            catch { }
            try
            {
                geoDataService.PropertyChanged += new PropertyChangedEventHandler(geoDataService_PropertyChanged);
            }
            catch { }
        }

        /// <summary>
        /// The setter replaces the service without subscribing to its events, unlike SetSoilsModel.
        /// </summary>
        public IGeoDataService GetGeoDataService
        {
            get
            {
                return geoDataService;
            }
            set
            {
                geoDataService = value;
            }
        }

        /// <summary>
        /// ClearData resets the soil data. Otherwise the handler exits when _CalculatedResults has
        /// more entries than the service collection minus one, or when the property is named
        /// "value". Only after those checks does it touch a calculated entry.
        /// </summary>
        public void geoDataService_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ClearData")
            {
                ResetSoilCollectionData();
            }
            else if (_CalculatedResults.Count > geoDataService.GetCollection().Count() - 1)
            {
                return;
            }
            else if (e.PropertyName == "value")
            {
                return;
            }
            else if (_CalculatedResults.Count > 0)
            {
                // Only the first pair is ever examined. For idents A,A the entry at index 1 is
                // replaced and the loop stops; for A,B it returns with no change. With a single
                // entry, that entry is replaced.
                for (int i = 0; i < _CalculatedResults.Count; i++)
                {
                    if (i + 1 < _CalculatedResults.Count)
                    {
                        if (_CalculatedResults[i].Ident != _CalculatedResults[i + 1].Ident)
                        {
                            return;
                        }
                        else
                        {
                            _CalculatedResults[i + 1] = new CalculationDataModel();
                            break;
                        }
                    }
                    else
                    {
                        _CalculatedResults[i] = new CalculationDataModel();
                    }
                }
            }
        }

        #region event handlers

        /// <summary>
        /// Reacts only to Remove actions, and only while DataTestCollection is non-null and the
        /// removed index falls inside _CalculatedResults. For example, with 3 results and
        /// OldStartingIndex 1, AddItemAt receives index 1.
        /// </summary>
        public void ResultsService_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (geoDataService.DataTestCollection != null)
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove && _CalculatedResults.Count > 0)
                {
                    if (_CalculatedResults.Count > e.OldStartingIndex)
                    {
                        AddItemAt(_CalculatedResults, e.OldStartingIndex);
                    }
                }
        }
        #endregion

        #region protected methods

        // Build new soils collection
        protected ObservableCollectionExtended<CalculationDataModel> SetModel()
        {
            // Builds from _SoilData and the previous results, stores the outcome back in the field
            // and returns that same reference.
            _CalculatedResults = SoilCollectionPreparation(_SoilData, _CalculatedResults);
            return _CalculatedResults;
        }

        // Solve pile problem and build chart table
        protected void CalculateModel(ObservableCollectionExtended<CalculationDataModel> soilCollectionData)
        {
            // The global NoRes flag skips the whole calculation and leaves earlier results in
            // place.
            if (GeneralConfiguration.NoRes) return;
            // Both lists are cleared first because the loop below appends to kxPoints.
            if (kResults_v.Count > 0) kResults_v.Clear();
            if (kxPoints.Count > 0) kxPoints.Clear();

            // Iterates _CalculatedResults, not the parameter, which is used only for
            // _ReferenceDepth.
            for (int j = 0; j < _CalculatedResults.Count; j++)
            {
                _CalculatedResults[j].Fi = GetFi(_CalculatedResults[j]);
                // The non-short-circuit OR is safe on null: the lifted comparison null <= 0 yields
                // false. A positive GammaPrim already present is kept.
                if ((_CalculatedResults[j].GammaPrim == null | (_CalculatedResults[j].GammaPrim <= 0)))
                    _CalculatedResults[j].GammaPrim = GetGammaPrim(_CalculatedResults[j]);
                // GetHzi receives the whole collection, in which entries before j have already
                // been updated during this pass.
                _CalculatedResults[j].Hzi = GetHzi(_CalculatedResults[j], _CalculatedResults);
                _CalculatedResults[j].TangensAlpha = CalculateTangensAlpha(_CalculatedResults[j].IdIl, _CalculatedResults[j].IsCohesive);
                CalculateInitialValuesOfArrays(pileDataModel, _CalculatedResults[j], kxPoints);
            }

            double levelOfCap = pileDataModel.LevelOfCap;
            {
                // Pile tip level measured from the cap. For Length 12 and LevelOfCap 0.5, this
                // gives -11.5; display increments are then inserted at both 0.5 and -11.5.
                double levelOfPile = -(pileDataModel.Length - levelOfCap);
                kxPoints = UpdateDisplayIncrement(kxPoints, levelOfCap);
                kxPoints = UpdateDisplayIncrement(kxPoints, levelOfPile);

                _ReferenceDepth = GetInterpolationLevel(soilCollectionData);

                // Each point is copied into kResults_v, which was emptied above.
                foreach (GeoSoilProfile.SoilViewer.KResults item in kxPoints)
                {
                    kResults_v.Add(item);
                }

                // The Kx springs at the supports are built here; CalculateKt builds the Kt profile
                // and its springs, so kResultsFiltered reads whichever matches the selected mode.
                RefreshKxResults(kResults_v, ref kxResults_v);
                // Runs after the Kx refresh, so both result sets are current before
                // UpdateResultsTables and the notifications.
                CalculateKt(pileDataModel);
                UpdateResultsTables();
                // Negating guarantees a changed value, so the setter always raises its
                // notification.
                KxChartRefresh = !KxChartRefresh;
                OnPropertyChanged(ResultsModuleStrings.ResultsModule_OnPropertyChanged_SoilValues);
                OnPropertyChanged(ResultsModuleStrings.ResultsModule_OnPropertyChanged_kAxis);
                return;
            }
        }

        /// <summary>
        /// Creates the list lazily with pileDataModel once. Later calls do not add again even if
        /// pileDataModel has changed, but they always raise the notification.
        /// </summary>
        protected void SetParameters()
        {
            if (_PileParameters == null)
            {
                _PileParameters = new ObservableCollection<PileDataModel>();
                _PileParameters.Add(pileDataModel);
            }
            OnPropertyChanged(ResultsModuleStrings.ResultsModule_OnPropertyChanged_PileParameters);

        }

        /// <summary>
        /// Stores the inputs only and computes nothing.
        /// </summary>
        protected void InitializeSoilsCollection(ObservableCollection<GeoSoilDataModel> soilDataModel, bool isWaterPresent, double waterLevel, int startUmNumber)
        {
            _SoilData = soilDataModel;
            this.isWaterPresent = isWaterPresent;
            this.waterLevel = waterLevel;
            this.startLayerNumber = startUmNumber;
        }
        protected void InitializeSoilsCollection(ObservableCollection<GeoSoilDataModel> soilDataModel, bool isWaterPresent, double waterLevel, int startUmNumber, double interpolationLevel, bool isInterpolDefiniedByUser)
        {
            _SoilData = soilDataModel;
            this.isWaterPresent = isWaterPresent;
            this.waterLevel = waterLevel;
            this.startLayerNumber = startUmNumber;
            // When the level is user-defined, the service's existing InterpolationLevel is kept
            // and copied into pileDataModel unchanged.
            if (!isInterpolDefiniedByUser) geoDataService.InterpolationLevel = GetInterpolationLevel(isInterpolDefiniedByUser, startUmNumber);
            pileDataModel.IfInterpolDefiniedByUser = isInterpolDefiniedByUser;
            pileDataModel.InterpolationLevel = geoDataService.InterpolationLevel;
            if (!isInterpolDefiniedByUser) geoDataService.InterpolationLevel = GetInterpolationLevel(isInterpolDefiniedByUser, startUmNumber);
            // Assigns the current collection back through the PileParameters property.
            PileParameters = _PileParameters;
        }
        #endregion
    }

}
#pragma warning restore 1591
