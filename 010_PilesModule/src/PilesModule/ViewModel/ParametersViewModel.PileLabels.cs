// Members of ParametersViewModel written for another product's vocabulary (label kinds
// AllLabels/CurrentLabel, sections chosen by the technologies Driving/Boring/All and the types
// Scheme/PileCap), which this program's pile model has not; kept out of the build (see README).
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ResultsModule;

namespace PilesModule.ViewModel
{
	public partial class ParametersViewModel
	{
		/// <summary>
		/// Sets the second value field's editability and colour, both caption pairs, and which unit
		/// (length or area) follows the second value. These come from the shared pile model's
		/// CurrentLabel, and for Label_03 also from CurrentType and for Label_04 also from
		/// CurrentSection. The branches are tested top to bottom and the first match wins. Every
		/// branch sets the same group of properties, so a branch that skipped one would leave the
		/// previous label's value on screen.
		/// </summary>
		partial void UpdatePileLabels()
		{
			// The labels follow the shared model from GetPileModel rather than a parameter, so
			// this must run after the model's label, type and section have been updated.
			ResultsModule.PileDataModel pileModel = ResultsModule.PileDataModel.GetPileModel();

			if (pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_01)
			{
				//Label_01 - equil_thickness 
				this.L2IsReadonly = false;
				// An enabled second field is drawn white and a disabled one light gray, and every
				// branch keeps these two settings in step.
				this.L2IsEnabled = true;
				this.L2BackgroundColour = "White";

				this.Label1 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label1_Wall_Thickness_Label;
				this.Label2 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label2_Wall_Thickness_Label;

				this.FirstValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign1_Wall_Thickness_Label;
				this.SecondValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_Wall_Thickness_Label;

				// Here the second value is a length, so its unit shows and the area unit is
				// hidden; each branch shows exactly one of the two.
				this.SecoundValueLengthUnitVisibility = Visibility.Visible;
				this.SecoundValueAreaUnitVisibility = Visibility.Collapsed;
			}
			else if (pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_02)
			{
				//Label_02 - d
				this.L2IsReadonly = false;
				this.L2IsEnabled = true;
				this.L2BackgroundColour = "White";

				this.Label1 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label1_Diameter_Label;
				this.Label2 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label2_Diameter_Label;

				this.FirstValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign1_Diameter_Label;
				this.SecondValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_Diameter_Label;

				this.SecoundValueLengthUnitVisibility = Visibility.Visible;
				this.SecoundValueAreaUnitVisibility = Visibility.Collapsed;
			}
			else if (pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_03 
				&& pileModel.CurrentType == ResultsModule.PileDataModel.AllTypes.IPE)
			{
				//Label_03 - t 
				this.L2IsReadonly = false;
				// Label_03 is split by CurrentType. An IPE type gets an editable t field with the
				// length unit, and any other type falls to the next branch, where the second field
				// is disabled.
				this.L2IsEnabled = true;
				this.L2BackgroundColour = "White";

				this.Label1 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label1_t_Label;//if its Label_03 and IPE - then you have kind of parameter t - and not A
				this.Label2 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label2_A_Label;

				this.FirstValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign1_t_Label;
				this.SecondValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_A_Label;

				this.SecoundValueLengthUnitVisibility = Visibility.Visible;
				this.SecoundValueAreaUnitVisibility = Visibility.Collapsed;
			}
			else if (pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_03 
				&& pileModel.CurrentType != ResultsModule.PileDataModel.AllTypes.IPE)
			{
				//Label_03 and !IPE - as above there is no t parameter
				this.L2IsReadonly = false;
				// Disabled but not read-only, so the field cannot be used at all, unlike the
				// read-only display that Label_07 and Label_10 give.
				this.L2IsEnabled = false;
				this.L2BackgroundColour = "LightGray";

				// Both captions read A, and the area unit follows the disabled second field.
				this.Label2 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label2_A_Label;
				this.Label1 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label1_A_Label;

				this.FirstValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_A_Label;
				this.SecondValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_A_Label;

				this.SecoundValueLengthUnitVisibility = Visibility.Collapsed;
				this.SecoundValueAreaUnitVisibility = Visibility.Visible;
			}
			else if (pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_04) 
			{
				//Label_04 - b 
				this.L2IsReadonly = false;

				// Label_04 also depends on the section: a Rectangle gets the B and h pair with h
				// editable, and any other section falls back to the single A with the second field
				// disabled.
				if (pileModel.CurrentSection == ResultsModule.PileDataModel.AllSections.Rectangle)
				{
					this.L2IsEnabled = true;
					this.L2BackgroundColour = "White";

					this.Label1 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label1_B_Label;
					this.Label2 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label2_h_Label;

					this.FirstValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_B_Label;
					this.SecondValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_H_Label;
				}
				else
				{
					this.L2IsEnabled = false;
					this.L2BackgroundColour = "LightGray";

					this.Label1 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label1_A_Label;
					this.Label2 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label2_A_Label;

					this.FirstValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_A_Label;
					this.SecondValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_A_Label;
				}

				// These are set after the inner if/else, so both section cases show the length
				// unit beside the second value.
				this.SecoundValueLengthUnitVisibility = Visibility.Visible;
				this.SecoundValueAreaUnitVisibility = Visibility.Collapsed;
			}
			else if (pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_05 
				|| pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_06 
				|| pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_09)
			{
				// Label_05, Label_06 and Label_09 share one layout: A and Iz, with the second
				// field editable and the area unit shown.
				this.L2IsReadonly = false;

				this.L2IsEnabled = true; 
				this.L2BackgroundColour = "White";

				this.Label1 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label1_A_Label;
				this.Label2 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label2_Iz_Label;

				this.FirstValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_A_Label;
				this.SecondValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_Iz_Label;
				
				this.SecoundValueLengthUnitVisibility = Visibility.Collapsed;
				
				this.SecoundValueAreaUnitVisibility = Visibility.Visible;
			}
			else if (pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_07)
			{
				// Read-only yet enabled and white, so Iy looks like an input field but cannot be
				// typed into. Label_08 below has the same captions with Iy editable, and Label_10
				// repeats this read-only layout.
				this.L2IsReadonly = true;
				this.L2IsEnabled = true;
				this.L2BackgroundColour = "White";

				this.Label1 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label1_A_Label;
				this.Label2 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label2_Iy_Label;

				this.FirstValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_A_Label;
				this.SecondValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_Iy_Label;

				this.SecoundValueLengthUnitVisibility = Visibility.Collapsed;
				this.SecoundValueAreaUnitVisibility = Visibility.Visible;
			}
			
			else if (pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_08)
			{
				this.L2IsReadonly = false;

				this.L2IsEnabled = true; 
				this.L2BackgroundColour = "White";

				this.Label1 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label1_A_Label;
				this.Label2 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label2_Iy_Label;

				this.FirstValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_A_Label;
				this.SecondValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_Iy_Label;

				this.SecoundValueLengthUnitVisibility = Visibility.Collapsed;
				this.SecoundValueAreaUnitVisibility = Visibility.Visible;
			}
			else if (pileModel.CurrentLabel == ResultsModule.PileDataModel.AllLabels.Label_10)
			{
				this.L2IsReadonly = true;

				this.L2IsEnabled = true; 
				this.L2BackgroundColour = "White";

				this.Label1 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label1_A_Label;
				this.Label2 = ResultsModule.Resource.ResultsModuleStrings.Pile_Label2_Iy_Label;

				this.FirstValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_A_Label;
				this.SecondValueLabel = ResultsModule.Resource.ResultsModuleStrings.Pile_Sign2_Iy_Label;

				this.SecoundValueLengthUnitVisibility = Visibility.Collapsed;
				this.SecoundValueAreaUnitVisibility = Visibility.Visible;
			}
			else
			{
				// A label that no branch handles changes none of the properties, so the previous
				// captions and field state stay on screen and only this warning reports it.
				System.Windows.MessageBox.Show("Unknown error occurred!", "Error!", MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

        /// <summary>
        /// Fills the sections options according to the technology and type of the current model.
        /// </summary>
        private void UpdateSectionsOptions()
        {
            // Builds the section choices from the model's technology and type. It then keeps the
            // current Section if the new choices still hold it, or otherwise selects the first
            // choice.
            var model = PileDataModel.GetPileModel();
            List<int> sectionIndexes;

            // Driving, Boring and All pass indexes 1 to 4 to FilterByIndexes, and any other
            // technology passes index 1 only.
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

            // This check runs after the technology check, so a Scheme or PileCap type narrows the
            // list to index 1 whatever the technology. For example, Driving with Scheme gives { 1
            // }, not { 1, 2, 3, 4 }.
            if (model.CurrentType == PileDataModel.AllTypes.Scheme ||
                model.CurrentType == PileDataModel.AllTypes.PileCap)
            {
                sectionIndexes = new List<int> { 1 };
            }

            // SectionsOptions is replaced before the search below, so the current Section is
            // tested against the new choices, not the old ones.
            SectionsOptions = FilterByIndexes(AllSections, sectionIndexes);

            bool isSectionFound = false;
            foreach (var section in SectionsOptions)
            {
                // The match uses ==, and the assignment sets Section to the item from the new list
                // that matched.
                if (section == Section)
                {
                    isSectionFound = true;
                    Section = section;
                    break;
                }
            }

            if (isSectionFound)
            {
                return;
            }

            // Reached only when the current Section is not among the new choices. FirstOrDefault
            // gives the first choice, or the type's default value when the list is empty.
            Section = SectionsOptions.FirstOrDefault();
        }
	}
}
