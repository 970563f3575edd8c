/*
 * Narrows the technology and section choices offered for a pile to those allowed for the pile type
 * currently held in the shared pile data model, then adjusts the selected technology and section
 * to fit. The pile type's number picks a fixed pair of index lists, and these pick entries from
 * the full technology and section lists. A second method sends updating down a BIM or a standalone
 * path, depending on the project's application context.
 */
using GeoCommonUtils;
using GeoCommonUtils.Enum;
using GeoCommonUtils.ControlUpdate;
using ResultsModule;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using BIMCommonUtils;
using GeoSoilDatabase;
using GeoSoilProfile;
using System.Windows;

namespace PilesModule.ViewModel
{
    public partial class ParametersViewModel : INotifyPropertyChanged, IParametersViewModel, IControlUpdate
    {
        private void UpdateOptions()
        {
            PileDataModel pileDataModel = PileDataModel.GetPileModel();
            // The switch below works on the enum's underlying number, so reordering the pile type
            // enum would change which options each type gets.
            int pileTypeIndex = (int)pileDataModel.CurrentPileType;

            // Technology indices count from 1 and section indices from 0. For example, types 2, 3
            // and 4 give technologies {1,2,3}, which are filtered as positions 0, 1 and 2 of
            // AllTechnologies, and only the first section.
            List<int> technologyIndices;
            List<int> sectionIndices;
            switch (pileTypeIndex)
            {
                case 0:
                    technologyIndices = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
                    sectionIndices = new List<int> { 0, 1, 2 };
                    break;
                case 1:
                    technologyIndices = new List<int> { 1, 2, 3 };
                    sectionIndices = new List<int> { 0, 1, 2 };
                    break;
                case 2:
                case 3:
                case 4:
                    technologyIndices = new List<int> { 1, 2, 3 };
                    sectionIndices = new List<int> { 0 };
                    break;
                case 5:
                case 6:
                case 7:
                    technologyIndices = new List<int> { 1 };
                    sectionIndices = new List<int> { 0 };
                    break;
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                    technologyIndices = new List<int> { 10 };
                    sectionIndices = new List<int> { 0 };
                    break;
                case 13:
                    technologyIndices = new List<int> { 5 };
                    sectionIndices = new List<int> { 0 };
                    break;
                case 14:
                    technologyIndices = new List<int> { 6 };
                    sectionIndices = new List<int> { 0 };
                    break;
                case 15:
                case 16:
                    technologyIndices = new List<int> { 4, 6, 7, 8, 9 };
                    sectionIndices = new List<int> { 0 };
                    break;
                default:
                    technologyIndices = new List<int> { 0 };
                    sectionIndices = new List<int> { 0 };
                    break;
            }

            ///How the available options for pile Technology to be chosen.
            // The technology indices are the norm's numbers, 1 for the first technology.
            TechnologiesOptions = FilterByIndices(AllTechnologies, technologyIndices.Select(i => i - 1).ToList());

            ///How the available options for pile Section to be chosen.
            SectionsOptions = FilterByIndices(AllSections, sectionIndices);

            // Pile type 0 takes its technology and section names straight from the data model and
            // does not check them against the filtered options. Other types keep the current
            // selection only while it is still offered.
            if (pileTypeIndex == 0)
            {
                if (!(AllSections.Count < 0 || AllTypes.Count < 0))
                {
                    TechnologyOfRealization = pileDataModel.CurrentTechnologyOfRealizationName;
                    Section = pileDataModel.CurrentSectionName;
                }
            }
            else
            {
                // For example, switching to type 13 leaves only technology 5, so any other earlier
                // choice is replaced by that single option.
                if (!TechnologiesOptions.Contains(TechnologyOfRealization))
                {
                    // FirstOrDefault gives the default value if the filtered list is empty, for
                    // example when none of the indices match an entry in AllTechnologies.
                    TechnologyOfRealization = TechnologiesOptions.FirstOrDefault();
                }

                if (!SectionsOptions.Contains(Section))
                {
                    Section = SectionsOptions.FirstOrDefault();
                }
            }

            ///How the available options for pile Function to be chosen.
            FunctionsOptions.Clear();
            // Function choices do not depend on pile type; every entry of AllFunctions is copied
            // into a new list.
            FunctionsOptions = new List<string>(AllFunctions);
        }

        /// <summary>
        /// Chooses between the BIM and standalone update paths from the project-wide application
        /// context; any context other than BIM takes the standalone path.
        /// </summary>
        private void UpdateByApplicationContext()
        {
            if (ProjectProperties.GetThis.ContextApplication == ContextApplicationEnum.BIM)
            {
                UpdateForBimContext();
            }
            else
            {
                UpdateForStandaloneContext();
            }
        }
    }
}
