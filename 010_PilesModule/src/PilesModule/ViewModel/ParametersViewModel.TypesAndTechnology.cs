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
        /// Resets the section to the first available one when the current section is not found among all sections.
        /// </summary>
        private void ValidateSection()
        {
            // A section found in AllSections is kept.
            if (AllSections.Find(p => p == Section) != null)
            {
                return;
            }

            Section = AllSections.FirstOrDefault();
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
                    // Every case takes the first technology option, so TechnologiesOptions must
                    // hold at least one item or this throws.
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
                default:
                    // Sections without a rule offer all seventeen types, indexes 0 to 16.
                    typeIndexes = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
                    break;
            }

            // Types are picked by position in AllTypes, so the indexes depend on its order.
            TypesOptions = FilterByIndices(AllTypes, typeIndexes);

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
