/*
 * Exposes the pile model's support-distribution settings to a WPF view, reading and writing every
 * value straight through PileDataModel.GetPileModel() so no numbers are copied here. Picking a
 * distribution by its localized text stores the matching enum index and name in the model. It also
 * flips two visibility flags so that either the spacing A or the zone fields (HI, AI, AII) are
 * shown. Setters change the model only when the value differs, then raise PropertyChanged. Culture
 * changes and ControlUpdate calls make bound controls re-read their values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ResultsModule;
using PilesModule.View;
using System.Windows.Controls;
using System.Windows;
using GeoCommonUtils.ControlUpdate;
using BIMCommonUtils;
using BIMCommonUtils.Resources;

namespace PilesModule.ViewModel
{
    public class SolveModelViewModel : System.ComponentModel.INotifyPropertyChanged, ISolveModelViewModel, IControlUpdate
    {
        // ==================
        // == Constructor ==
        // ==================
        public SolveModelViewModel(ISolveModelView view)
        {
            // An empty property name in PropertyChangedEventArgs tells WPF bindings that all
            // properties changed, so every label and the localized distribution list are re-read
            // in the new language.
            CultureInfoResourceManager.CultureInfoChanged += (_, __) => OnPropertyChanged("");
            PileDataModel pDataModel = PileDataModel.GetPileModel();
            // Reading AllSupportsDistriburions here also fills the allSupportsDistributions field
            // that the setter searches with IndexOf; going through the setter writes the name back
            // to the model and sets the visibility flags.
            if ((int)pDataModel.CurrentSupportsDistribution < AllSupportsDistriburions.Count)
                SupportsDistributionAlongAxis = AllSupportsDistriburions[(int)pDataModel.CurrentSupportsDistribution];
            // The flags are set directly as well, so they hold even when the model's index lies
            // outside the list and the setter above was skipped.
            aIsEnabled = (pDataModel.CurrentSupportsDistribution != PileDataModel.AllSupportsDistributions.ListOfPointsIsUsed);
            ZonesEnabled = !aIsEnabled;
            // Registers this instance with the shared ControlUpdate list.
            GeoCommonUtils.ControlUpdate.ControlUpdate.Add(this);
        }

        private string currentDistributionAlongAxis;

        public string SupportsDistributionAlongAxis
        {
            get 
            {
                int index = (int)PileDataModel.GetPileModel().CurrentSupportsDistribution;
                // Calling AllSupportsDistriburions first rebuilds the field in the current culture
                // before it is indexed below; with two entries, an index of 2 or more falls back
                // to the last text given to the setter, which is null until one is set.
                if (index < AllSupportsDistriburions.Count())
                {
                    // Reading the selection also re-syncs both visibility flags, raising their
                    // change events when they differ.
                    AIsVisible = (PileDataModel.GetPileModel().CurrentSupportsDistribution != PileDataModel.AllSupportsDistributions.ListOfPointsIsUsed);
                    ZonesAreVisible = !AIsVisible;
                    return allSupportsDistributions[index];
                }
                else
                {
                    return currentDistributionAlongAxis;
                }
            } 
            set
            {
                // A value not in the list gives IndexOf of -1 and is ignored, so the model keeps
                // its current distribution.
                int index = allSupportsDistributions.IndexOf(value);
                if (index < 0)
                    return;
                currentDistributionAlongAxis = value;
                PileDataModel.GetPileModel().CurrentSupportsDistribution = (PileDataModel.AllSupportsDistributions)index;
                PileDataModel.GetPileModel().CurrentSupportsDistributionName = currentDistributionAlongAxis;
                AIsVisible = (PileDataModel.GetPileModel().CurrentSupportsDistribution != PileDataModel.AllSupportsDistributions.ListOfPointsIsUsed);
                ZonesAreVisible = !AIsVisible;
                OnPropertyChanged("SupportsDistributionAlongAxis");
            }
        }

        // "Supports Distribution" (A) along the pile
        public double A
        {
            get { return PileDataModel.GetPileModel().SupportsDist_A; }
            set
            {
                if (value != PileDataModel.GetPileModel().SupportsDist_A)
                {
                    PileDataModel.GetPileModel().SupportsDist_A  = value;
                    OnPropertyChanged("A");
                }
            }
        }

        public double HI
        {
            get { return PileDataModel.GetPileModel().HI; }
            set
            {
                // A zone boundary is accepted only within the pile: with Length 10, HI = 8 is
                // stored while HI = 12 is dropped without any notice.
                bool ZoneExists = value <= PileDataModel.GetPileModel().Length;
                if (value != PileDataModel.GetPileModel().HI && ZoneExists)
                {
                    PileDataModel.GetPileModel().HI = value;
                    OnPropertyChanged("HI");
                    // HII has no setter here and is read from the model, so it is announced as
                    // well to make bindings re-read it after HI changes.
                    OnPropertyChanged("HII");
                }
            }
        }
        public double HII
        {
            get { return PileDataModel.GetPileModel().HII; }
        }

        public double AI
        {
            get { return PileDataModel.GetPileModel().AI; }
            set
            {
                // The local is only an inequality test; the model is written and the change raised
                // just when the value differs.
                bool ZoneExists = (value != PileDataModel.GetPileModel().AI);
                if (ZoneExists)
                {
                    PileDataModel.GetPileModel().AI = value;
                    OnPropertyChanged("AI");
                }
            }
        }

        public double AII
        {
            get { return PileDataModel.GetPileModel().AII; }
            set
            {
                bool ZoneExists = (value != PileDataModel.GetPileModel().AII);
                if (ZoneExists)
                {
                    PileDataModel.GetPileModel().AII = value;
                    OnPropertyChanged("AII");
                }
            }
        }

        // =================================
        // == "Supports Distribution" - LIST
        // =================================
        private List<string> allSupportsDistributions;
        public List<string> AllSupportsDistriburions
        {
            get
            {
                // A new list is built on every read so its entries follow the current resource
                // culture; each read also replaces the field used by the
                // SupportsDistributionAlongAxis accessors.
                allSupportsDistributions = new List<string>();
                allSupportsDistributions.Add(ResultsModule.Resource.ResultsModuleStrings.Pile_M_Positioning_00);
                allSupportsDistributions.Add(ResultsModule.Resource.ResultsModuleStrings.Pile_M_Positioning_01);
                return allSupportsDistributions;
            }
        }


        private bool aIsEnabled;
        /// <summary>
        /// Backed by aIsEnabled; the constructor and the distribution accessors keep it the
        /// opposite of ZonesAreVisible.
        /// </summary>
        public bool AIsVisible
        {
            get { return aIsEnabled; }
            set
            {
                bool ZoneExists = (value != aIsEnabled);
                if (ZoneExists)
                {
                    aIsEnabled = value;
                    OnPropertyChanged("AIsVisible");
                }
            }
        }

        private bool ZonesEnabled;
        public bool ZonesAreVisible
        {
            get { return ZonesEnabled; }
            set
            {
                bool ZoneExists = (value != ZonesEnabled);
                if (ZoneExists)
                {
                    ZonesEnabled = value;
                    OnPropertyChanged("ZonesAreVisible");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string  propertyName)
        {
            // A null name is dropped, while an empty name passes through; PropertyChanged is null
            // while nothing is subscribed.
            if (propertyName != null && PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public ISolveModelView CurrentView
        {
            get { return null; }
            set { }
        }

        public void ControlUpdate()
        {
            // Raises change notices under the names held in the ResultsModuleIDs constants, so
            // bindings that use those names refresh.
            OnPropertyChanged(ResultsModule.Resource.ResultsModuleIDs.Pile_M_Positioning_02);
            OnPropertyChanged(ResultsModule.Resource.ResultsModuleIDs.Pile_M_Positioning_04);
            OnPropertyChanged(ResultsModule.Resource.ResultsModuleIDs.Pile_M_Positioning_05);
            OnPropertyChanged(ResultsModule.Resource.ResultsModuleIDs.Pile_M_Positioning_06_1);
            OnPropertyChanged(ResultsModule.Resource.ResultsModuleIDs.Pile_M_Positioning_09);
            OnPropertyChanged(ResultsModule.Resource.ResultsModuleIDs.Pile_M_Positioning_10);
            OnPropertyChanged(ResultsModule.Resource.ResultsModuleIDs.Pile_M_Positioning_07);
            OnPropertyChanged(ResultsModule.Resource.ResultsModuleIDs.Pile_M_Positioning_08);
        }
    }
}
