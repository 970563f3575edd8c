/*
 * Keeps a drawable pile extension and the soil-profile scale in step with the shared pile model
 * returned by PileDataModel.GetPileModel(). The constructor reads that model, fills a
 * PileParameters from either the single-zone (NoHI) fields or the two-zone fields, and builds a
 * KxPile from it. It then subscribes to the model's PropertyChanged event and registers with
 * ControlUpdate. The handler and ControlUpdate() rebuild the extension or rescale the profile,
 * then raise "PileExtension" or "DataModel" so the bound view reads the new values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using ResultsModule;
using PilesModule.View;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using GeoSoilProfile.Extensions;
using GeoCommonUtils.ControlUpdate;

namespace PilesModule.ViewModel
{
    public class PositioningViewModel : INotifyPropertyChanged, IPositioningViewModel, IControlUpdate
    {        
        IGeoDataService _dataModel;
        IPositioningView _currentView;
        PileParameters _pileParameters;
        /// <summary>
        /// Support list handed to every KxPile built here; it is reassigned from the model whenever
        /// distribution settings change.
        /// </summary>
        List<double> _supportsDistribution;
        KxPile _pileExtension;
        PileDataModel _results;

        /// <summary>
        /// Each rebuild replaces this instance rather than changing it, so a consumer must read it
        /// again after "PileExtension" is raised. The setter casts, so assigning any extension that
        /// is not a KxPile throws InvalidCastException.
        /// </summary>
        public GeoSoilProfile.Extensions.ExtensionBase.IViewerExtension PileExtension { get { return this._pileExtension; } private set { this._pileExtension = (KxPile)value; } }

        public IGeoDataService DataModel
        {
            get { return this._dataModel; }
            set { this._dataModel = value; }
        }

        public PositioningViewModel(IPositioningView view, IGeoDataService geoDataService, IResultsService resultsSrvice, IUnitService unitService) 
        {
            this._pileParameters = new PileParameters();
            this.CurrentView = view;
            this._dataModel = geoDataService;            

            this._results = PileDataModel.GetPileModel();
            // The scale is the pile span below the cap plus a tenth of it, e.g. Length 12 and
            // LevelOfCap 2 give 10 + 1 = 11; later updates use an eighth instead, giving 11.25.
            this.DataModel.MinimumScale = this._results.Length - this._results.LevelOfCap + (this._results.Length - this._results.LevelOfCap) / 10d;

            this._results.PropertyChanged += new PropertyChangedEventHandler(_pile_PropertyChanged);

            _supportsDistribution = this._results.SupportsDistribution;

            this._pileParameters.bPileSize = this._results.D;
            // In NoHI mode the whole length is one zone, so the second depth and spacing are zero
            // and both quantities take NumberOfSupports.
            this._pileParameters.hDepth1 = this._results.CurrentSupportsDistribution == PileDataModel.AllSupportsDistributions.NoHI ? this._results.Length : this._results.HI;
            this._pileParameters.hDepth2 = this._results.CurrentSupportsDistribution == PileDataModel.AllSupportsDistributions.NoHI ? 0d : this._results.HII;
            this._pileParameters.aSpacing1 = this._results.CurrentSupportsDistribution == PileDataModel.AllSupportsDistributions.NoHI ? this._results.SupportsDist_A : this._results.AI;
            this._pileParameters.aSpacing2 = this._results.CurrentSupportsDistribution == PileDataModel.AllSupportsDistributions.NoHI ? 0d : this._results.AII;
            this._pileParameters.aQuantity1 = this._results.CurrentSupportsDistribution == PileDataModel.AllSupportsDistributions.NoHI ? this._results.NumberOfSupports : this._results.NumberOfHISupports;
            this._pileParameters.aQuantity2 = this._results.CurrentSupportsDistribution == PileDataModel.AllSupportsDistributions.NoHI ? this._results.NumberOfSupports : this._results.NumberOfHIISupports;

            this._pileExtension = new KxPile(_supportsDistribution, this._pileParameters);            
            
            // Adds this instance to the ControlUpdate list, so ControlUpdate() below can be called
            // from outside this class.
            GeoCommonUtils.ControlUpdate.ControlUpdate.Add(this);
        }

        public void _pile_PropertyChanged(object sender, PropertyChangedEventArgs e) 
        {
            // While the model reports a layout update, the switch is skipped, but the code after
            // this block still runs.
            if (!this._results.IsLayoutUpdating)
            {
                // Fetched again so every case reads the model's current values instead of the copy
                // cached at construction.
                this._results = PileDataModel.GetPileModel();
                PileDataModel results = this._results;

                switch (e.PropertyName)
                {
                    case "Length":
                    case "LevelOfCap":
                        {
                            this._pileExtension.itemsSource = results.SupportsDistribution;
                            GeoSoilDataModel.ProfileScale = results.Length - results.LevelOfCap + (results.Length - results.LevelOfCap) / 8d;

                            // With exactly two entries the first entry's H takes the new scale.
                            // With more, the second-to-last entry's H becomes scale plus the Z of
                            // the model before it, but only when -scale is below that Z. For
                            // example, scale 11.25 and Z -5 give H 6.25, while Z -20 gives H 1.
                            if (this._dataModel.DataTestCollection.Count == 2)
                            {
                                this._dataModel.DataTestCollection[0].H = GeoSoilDataModel.ProfileScale;
                            }
                            else if (this._dataModel.DataTestCollection.Count > 2)
                            {
                                this._dataModel.DataTestCollection[this._dataModel.DataTestCollection.Count - 2].H = -GeoSoilDataModel.ProfileScale < this._dataModel.DataTestCollection[this._dataModel.DataTestCollection.Count - 2].GetPreviousModel().Z ? GeoSoilDataModel.ProfileScale + this._dataModel.DataTestCollection[this._dataModel.DataTestCollection.Count - 2].GetPreviousModel().Z : 1d;
                            }

                            this.DataModel.MinimumScale = results.Length - results.LevelOfCap + (results.Length - results.LevelOfCap) / 8d;
                            this.OnPropertyChanged("DataModel");
                            break;
                        }

                    case "SupportsDistribution":
                        {
                            this._pileExtension.itemsSource = results.SupportsDistribution;
                            // The list is set on the old instance, which is then replaced by a new
                            // KxPile built from the same list.
                            this._pileExtension = new KxPile(results.SupportsDistribution, this._pileParameters);
                            this.OnPropertyChanged("PileExtension");
                            break;
                        }

                    case "CurrentSupportsDistribution":
                    case "SupportsDist_A":
                    case "NumberOfSupports":
                    case "AI":
                    case "AII":
                    case "HI":
                    case "HII":
                        {
                            this._pileParameters.bPileSize = results.D;

                            if (results.CurrentSupportsDistribution == PileDataModel.AllSupportsDistributions.NoHI)
                            {
                                _supportsDistribution = results.SupportsDistribution;
                                this._pileParameters.hDepth1 = results.Length;
                                this._pileParameters.hDepth2 = 0d;
                                this._pileParameters.aSpacing1 = results.SupportsDist_A;
                                this._pileParameters.aSpacing2 = 0d;
                                this._pileParameters.aQuantity1 = results.NumberOfSupports;
                                this._pileParameters.aQuantity2 = results.NumberOfSupports;
                            }
                            else
                            {
                                _supportsDistribution = results.SupportsDistribution;
                                // A zero upper-zone count falls back to the total
                                // NumberOfSupports.
                                this._pileParameters.aQuantity1 = (results.NumberOfHISupports == 0) ? results.NumberOfSupports : results.NumberOfHISupports;
                                this._pileParameters.aQuantity2 = results.NumberOfHIISupports;
                                this._pileParameters.aSpacing1 = results.AI;
                                this._pileParameters.aSpacing2 = results.AII;
                                this._pileParameters.hDepth1 = results.HI;
                                this._pileParameters.hDepth2 = results.HII;
                            }

                            this._pileExtension = new KxPile(results.SupportsDistribution, this._pileParameters);
                            this.OnPropertyChanged("PileExtension");
                            break;
                        }
                }

                // Raised after every property name, including names that match no case.
                this.OnPropertyChanged("PileExtension");
            }

            // D is copied into the current extension even during a layout update. A nonzero
            // ActiveViewerId stops here, before the rebuild below.
            this._pileExtension.pileParameters.bPileSize = PileDataModel.GetPileModel().D;
            if (this.DataModel.ActiveViewerId != 0) { return; }

            // Rebuilt from the cached _results, which is not fetched again while IsLayoutUpdating
            // is true.
            this._pileExtension = new KxPile(this._results.SupportsDistribution, this._pileParameters);
            this.OnPropertyChanged("PileExtension");
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            // Does nothing when there are no subscribers or when the name is null.
            if (ReferenceEquals(PropertyChanged, null) || propertyName == null) { return; }

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public IPositioningView CurrentView
        {
            get { return this._currentView; }

            set 
            {
                this._currentView = value;
                // Links the view back to this view model, so a null view throws
                // NullReferenceException here.
                this._currentView.CurrentViewModel = this;
            }
        }

        /// <summary>
        /// Repeats the Length/LevelOfCap rescaling from the property handler, using the cached
        /// _results without fetching the model again, then raises "DataModel".
        /// </summary>
        public void ControlUpdate()
        {
            GeoSoilDataModel.ProfileScale = this._results.Length - this._results.LevelOfCap + (this._results.Length - this._results.LevelOfCap) / 8d;

            if (this._dataModel.DataTestCollection.Count == 2)
            {
                this._dataModel.DataTestCollection[0].H = GeoSoilDataModel.ProfileScale;
            }
            else if (this._dataModel.DataTestCollection.Count > 2)
            {
                this._dataModel.DataTestCollection[this._dataModel.DataTestCollection.Count - 2].H = -GeoSoilDataModel.ProfileScale < this._dataModel.DataTestCollection[this._dataModel.DataTestCollection.Count - 2].GetPreviousModel().Z ? GeoSoilDataModel.ProfileScale + this._dataModel.DataTestCollection[this._dataModel.DataTestCollection.Count - 2].GetPreviousModel().Z : 1d;
            }

            this.DataModel.MinimumScale = this._results.Length - this._results.LevelOfCap + (this._results.Length - this._results.LevelOfCap) / 8d;

            OnPropertyChanged("DataModel");
        }
    }
}
