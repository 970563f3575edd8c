using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using GeoCommonUtils;
using GeoCommonUtils.ControlUpdate;
using GeoCommonUtils.Enum;
using ResultsModule;

namespace PilesModule.ViewModel
{

    public partial class ParametersViewModel : INotifyPropertyChanged, IParametersViewModel, IControlUpdate
    {
        /// <summary>
        /// Resets the section to the first available one when the current section is found among all sections.
        /// </summary>
        private void ValidateSection()
        {
            // The model and the section indexes below only feed a local list that is not read
            // again in this method.
            var model = PileDataModel.GetPileModel();
            List<int> sectionIndexes = null;

            if (model.CurrentType == PileDataModel.AllTypes.Pile)
            {
                if (model.CurrentTechnology == PileDataModel.AllTechnologies.Driving ||
                    model.CurrentTechnology == PileDataModel.AllTechnologies.Boring ||
                    model.CurrentTechnology == PileDataModel.AllTechnologies.All)
                {
                    sectionIndexes = new List<int> { 1, 2, 3, 4 };
                }
                else
                {
                    sectionIndexes = new List<int> { 1 };
                }
            }

            // Returns early when Section is missing from AllSections (or both are null); only a
            // section found in AllSections is replaced by the first one, so a valid selection is
            // never kept.
            if (Section != AllSections.Find(p => p == Section))
            {
                return;
            }

            Section = AllSections.FirstOrDefault();
        }

        /// <summary>
        /// Fills the sections options according to the technology and type of the current model.
        /// </summary>
        private void UpdateSectionsOptions()
        {
            var model = PileDataModel.GetPileModel();
            List<int> sectionIndexes;

            // Driving, Boring and All unlock sections 1 to 4; any other technology leaves only
            // section 1.
            if (model.CurrentTechnology == PileDataModel.AllTechnologies.Driving ||
                model.CurrentTechnology == PileDataModel.AllTechnologies.Boring ||
                model.CurrentTechnology == PileDataModel.AllTechnologies.All)
            {
                sectionIndexes = new List<int> { 1, 2, 3, 4 };
            }
            else
            {
                sectionIndexes = new List<int> { 1 };
            }

            // Scheme and PileCap override the technology-based list, so they always get only
            // section index 1 whatever the technology.
            if (model.CurrentType == PileDataModel.AllTypes.Scheme ||
                model.CurrentType == PileDataModel.AllTypes.PileCap)
            {
                sectionIndexes = new List<int> { 1 };
            }

            // Options are picked by position in AllSections, so reordering AllSections changes
            // which sections each rule offers.
            SectionsOptions = FilterByIndexes(AllSections, sectionIndexes);

            bool isSectionFound = false;
            foreach (var section in SectionsOptions)
            {
                if (section == Section)
                {
                    isSectionFound = true;
                    // Assigns the item taken from SectionsOptions, so Section ends up as the
                    // option instance that compared equal.
                    Section = section;
                    break;
                }
            }

            if (isSectionFound)
            {
                return;
            }

            // Falls back to the first option; with an empty option list this sets Section to its
            // default value.
            Section = SectionsOptions.FirstOrDefault();
        }

        private void UpdateTechnology()
        {
            // Outside the BIM context a default technology is applied; in BIM the current
            // technology is left to the BIM path.
            if (ProjectProperties.GetThis.ContextApplication != ContextApplicationEnum.BIM)
            {
                SetDefaultTechnology();
            }
            else
            {
                UpdateBimTechnology();
            }
        }

        private void UpdateBimTechnology()
        {
        }

        /// <summary>
        /// Selects the first technology for the current section.
        /// </summary>
        private void SetDefaultTechnology()
        {
            switch (PileDataModel.GetPileModel().CurrentSection)
            {
                case PileDataModel.AllSections.Layers:
                    // Every case takes the first technology option, so TechnologiesOptions must
                    // hold at least one item or this throws.
                    TechnologyOfRealization = TechnologiesOptions[0];
                    break;
                case PileDataModel.AllSections.SoilPr1:
                    TechnologyOfRealization = TechnologiesOptions[0];
                    break;
                case PileDataModel.AllSections.SoilPr2:
                    TechnologyOfRealization = TechnologiesOptions[0];
                    break;
                case PileDataModel.AllSections.SoilPr3:
                    TechnologyOfRealization = TechnologiesOptions[0];
                    break;
                case PileDataModel.AllSections.Technology:
                    TechnologyOfRealization = TechnologiesOptions[0];
                    break;
                default:
                    TechnologyOfRealization = TechnologiesOptions[0];
                    break;
            }
        }

        private void UpdateTypes()
        {
            // Outside BIM the types come from the context; only in BIM are the options narrowed by
            // section here.
            if (ProjectProperties.GetThis.ContextApplication != ContextApplicationEnum.BIM)
            {
                UpdateTypesFromContext();
            }
            else
            {
                UpdateTypesOptions();
            }
        }

        /// <summary>
        /// Fills the types options according to the section and type of the current model.
        /// </summary>
        private void UpdateTypesOptions()
        {
            var model = PileDataModel.GetPileModel();
            List<int> typeIndexes;

            switch (model.CurrentSection)
            {
                case PileDataModel.AllSections.Layers:
                    // In Layers, Scheme and PileCap keep types 2 and 3 so the user can switch
                    // between them; other types get every index except 2 and 3.
                    if (model.CurrentType == PileDataModel.AllTypes.Scheme ||
                        model.CurrentType == PileDataModel.AllTypes.PileCap)
                    {
                        typeIndexes = new List<int> { 2, 3 };
                    }
                    else
                    {
                        typeIndexes = new List<int> { 0, 1, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
                    }
                    break;
                case PileDataModel.AllSections.SoilPr1:
                case PileDataModel.AllSections.SoilPr2:
                    typeIndexes = new List<int> { 0, 1 };
                    break;
                case PileDataModel.AllSections.SoilPr3:
                    typeIndexes = new List<int> { 0, 1, 4 };
                    break;
                default:
                    // Sections without a rule offer all seventeen types, indexes 0 to 16.
                    typeIndexes = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
                    break;
            }

            // Types are picked by position in AllTypes, so the indexes depend on its order.
            TypesOptions = FilterByIndexes(AllTypes, typeIndexes);

            bool isTypeFound = false;
            foreach (var type in TypesOptions)
            {
                if (type == Type)
                {
                    isTypeFound = true;
                    break;
                }
            }

            // A current type still among the options is kept; otherwise the first option is
            // chosen, or the default value when none are left.
            if (isTypeFound)
            {
                return;
            }

            Type = TypesOptions.FirstOrDefault();
        }
    }
}
