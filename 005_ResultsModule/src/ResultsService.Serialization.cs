/*
 * Saves and restores a results session through ISerializable. GetObjectData writes the shared
 * project properties, the shared pile data, the soil data service and the calculated results under
 * four keys, and the protected constructor reads them back under the same keys. On load, the
 * shared project and pile instances are overwritten from the stored copies, so restoring changes
 * state outside this object. CopySelected takes soil data and results from another results service
 * and then notifies listeners. A2Validation rejects open steel pipe piles when HbDw or the soil
 * index falls outside fixed limits.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ResultsModule.Component;
using GeoSoilProfile;
using GeoSoilProfile.SoilViewer;
using GeoSoilDatabase.DB;
using GeoCommonUtils;
using ResultsModule.View;
using System.Windows;

namespace ResultsModule
{
    /// <summary>
    /// Class represents results from calculation module.
    /// </summary>
    public partial class ResultsService : IResultsValidation, IResultsService, ISerializable, INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResultsService"/> class from serialized data.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        protected ResultsService(SerializationInfo info, StreamingContext context)
        {
            // The collections are created before any data is read, so they are never null after
            // construction, even when the soil and results block below gives up.
            this.kxPoints = new ObservableCollection<KResults>();
            this.kResults_v = new ObservableCollection<KResults>();
            this.kxResults_v = new ObservableCollection<kResults>();
            this.kResults_m = new ObservableCollection<KResults>();
            this.kxResults_m = new ObservableCollection<kResults>();
            this.DefaultValuesCollection = new List<DefaultValues>();
            this.kResults_filtered = new ObservableCollection<KResults>();
            this._ResultNames = new ObservableCollection<string>();

            this.InitializeDefaultValues();

            // Scanning the entries lets data saved without project properties still load, because
            // info.GetValue throws for a key that is absent.
            bool projectPropertiesMissing = true;
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Name == "ProjectProperties")
                {
                    projectPropertiesMissing = false;
                }
            }

            if (!projectPropertiesMissing)
            {
                ProjectProperties projectProperties = (ProjectProperties)info.GetValue("ProjectProperties", typeof(ProjectProperties));
                // Results saved for a different project id are refused with an exception before
                // the shared project instance is touched.
                if (projectProperties.ProjectId != ProjectProperties.Instance.ProjectId)
                {
                    throw new SerializationException("The saved results cannot be loaded.");
                }

                // The stored project properties are copied into the shared instance rather than
                // replacing it.
                ProjectProperties.Instance.CopySelected(projectProperties);
            }

            // Pile parameters are read outside the try block, so a missing or unreadable
            // PileParameters entry makes the whole load fail.
            PileDataModel pileDataModel = (PileDataModel)info.GetValue("PileParameters", typeof(PileDataModel));
            PileDataModel.Instance.CopySelected(pileDataModel);
            // UpdateParameters runs after the copy so it works on the loaded values.
            PileDataModel.Instance.UpdateParameters();

            // An exception in this block is caught and dropped, so the object keeps whatever was
            // set before it.
            try
            {
                GeoDataService geoData = (GeoDataService)info.GetValue("GeoDataService", typeof(GeoDataService));
                this.SetSoilsModel(geoData);

                ObservableCollectionExtended<CalculationDataModel> calculated = (ObservableCollectionExtended<CalculationDataModel>)info.GetValue("CalculatedResults", typeof(ObservableCollectionExtended<CalculationDataModel>));
                // A null collection keeps the empty-or-existing _CalculatedResults instead of
                // replacing it with null.
                if (calculated != null)
                {
                    this._CalculatedResults = calculated;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Event to check propertychanged.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Writes the results into serialization info.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names must match the ones read in the serialization constructor, or
            // loading will not find them.
            info.AddValue("ProjectProperties", ProjectProperties.Instance);
            info.AddValue("PileParameters", PileDataModel.Instance);
            info.AddValue("GeoDataService", this.geoDataService);
            info.AddValue("CalculatedResults", this._CalculatedResults);
        }

        /// <summary>
        /// Copies soil data and calculated results from another results service.
        /// </summary>
        /// <param name="resultsService">Source results service.</param>
        public void CopySelected(IResultsService resultsService)
        {
            // The soil data is copied into the existing service, while the results are assigned
            // from the source's CalculatedResults as they are.
            this.geoDataService.CopySelected((GeoDataService)resultsService.GetGeoDataService);
            this._CalculatedResults = resultsService.CalculatedResults;
            // Listeners of both CalculatedResults and Results are told to refresh after the swap.
            this.OnPropertyChanged("CalculatedResults");
            this.OnPropertyChanged("Results");
        }

        /// <summary>
        /// Method for property notification. Raises event that property has changed.
        /// </summary>
        /// <param name="propertyName">Name of property.</param>
        public void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local before the null check, so a listener removed
            // between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (propertyName != null && handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Snvalidation method.
        /// </summary>
        /// <param name="calculationDataModel">Calculation Model.</param>
        /// <returns>Empty.</returns>
        public string SnValidation(CalculationDataModel calculationDataModel)
        {
            return null;
        }

        /// <summary>
        /// A2validation method.
        /// </summary>
        /// <param name="resultsService">Calculation Model.</param>
        /// <param name="dataModel">Data model.</param>
        /// <returns>Error.</returns>
        public string A2Validation(IResultsService resultsService, GeoSoilDataModel dataModel)
        {
            // Only the first pile parameter entry decides the check; every other pile type returns
            // null.
            switch (this.PileParameters[0].CheckedRadio)
            {
                case PileDataModel.AllTypes.T03_SteelPipeOppened:
                    {
                        // The cast requires the argument to be a ResultsService; for example an
                        // HbDw of 3.5 returns the error at once.
                        if (((ResultsService)resultsService).HbDw < 4.0)
                        {
                            return ModelHelper.Error;
                        }

                        // G_IDIL below 0.4 fails for any soil; for cohesive soil it must also stay
                        // at or below 0.5, so 0.45 passes and 0.6 fails.
                        if (dataModel.G_IDIL < 0.4)
                        {
                            return ModelHelper.Error;
                        }

                        // The cohesive limit on IL applies only to cohesive soil; other soils
                        // skip it.
                        if (dataModel.G_IsCohesive == true)
                        {
                            if (dataModel.G_IDIL > 0.5)
                            {
                                return ModelHelper.Error;
                            }
                        }
                    }

                    break;

                default:
                    break;
            }

            // A null return means no error was found.
            return null;
        }
    }
}
