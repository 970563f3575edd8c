/*
 * Sets the pile parameter captions, unit state and technology choices from the PileDataModel held
 * in DataProvider. ChangeInfo first applies defaults (length unit shown, second field editable),
 * then overrides them per section and notifies the view of the four captions. SecoundValueUnit
 * reads the two unit visibilities that ChangeInfo sets. PrepareItems picks BasicSelritecPile or
 * PrepareStandardMethod by application context. PrepareStandardMethod narrows the technology
 * options by pile type and keeps TechnologyOfRealization inside them.
 */
using ResultsModule;
using ResultsModule.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace PilesModule.ViewModel
{
    public partial class ParametersViewModel : INotifyPropertyChanged, IParametersViewModel, GeoCommonUtils.ControlUpdate.IControlUpdate
    {
        /// <summary>
        /// Gives the area sign only when the length unit is collapsed and the area unit is visible,
        /// which ChangeInfo sets only for the Rest section; any other combination gives the length
        /// sign.
        /// </summary>
        public string SecoundValueUnit 
        {
            get 
            {
                return SecoundValueLengthUnitVisibility == Visibility.Collapsed &&
                       SecoundValueAreaUnitVisibility == Visibility.Visible ?
                       ResultsModuleStrings.Pile_A__Sign : ResultsModuleStrings.Pile_L__Sign;
            } 
        }

        private void ChangeInfo()
        {
            // The cast requires DataProvider to be a PileDataModel; any other type throws
            // InvalidCastException here.
            PileDataModel currentType = (PileDataModel)DataProvider;
            // Defaults come before the switch, so each section starts with the length unit and an
            // editable second field, and the cases override only what differs.
            SecoundValueAreaUnitVisibility = Visibility.Collapsed;
            SecoundValueLengthUnitVisibility = Visibility.Visible;
            L2IsEnabled = true;
            L2IsReadonly = false;
            switch (currentType.SectionTypePileData)
            {
                case PileDataModel.AllSections.TotalTime:
                   // Both CFA machinery types get their own first caption; the other three
                   // captions match the remaining pile types.
                   if (currentType.CurrentType == PileDataModel.AllTypes.ForMachineryWithAugerSleeveCFA || currentType.CurrentType == PileDataModel.AllTypes.ForMachineryWithoutAugerSleeveCFA)
                   {
                       Label1 = ResultsModuleStrings.Pile_Tem_Tal_Sig;
                       Label2 = ResultsModuleStrings.Pile_SignOfPile_Str;
                       FirstValueLabel = ResultsModuleStrings.Pile_P_Sign_00;
                       SecondValueLabel = ResultsModuleStrings.Pile_S__Sign;
                   }
                   else
                   {
                       Label1 = ResultsModuleStrings.Pile_Time;
                       Label2 = ResultsModuleStrings.Pile_SignOfPile_Str;
                       FirstValueLabel = ResultsModuleStrings.Pile_P_Sign_00;
                       SecondValueLabel = ResultsModuleStrings.Pile_S__Sign;
                   }
                break;
                case PileDataModel.AllSections.PickingUp:
                    Label1 = ResultsModuleStrings.Pile_Press;
                    Label2 = ResultsModuleStrings.Pile_SignOfPile_Str;
                    FirstValueLabel = ResultsModuleStrings.Pile_P_Sign_00;
                    SecondValueLabel = ResultsModuleStrings.Pile_S__Sign;
                    // Picking up both disables the second field and makes it read-only.
                    L2IsEnabled = false;
                    L2IsReadonly = true;
                break;
                case PileDataModel.AllSections.UsefulPart:
                    Label1 = ResultsModuleStrings.Pile_L__Sign;
                    Label2 = ResultsModuleStrings.Pile_SignOfPile_Str;
                    FirstValueLabel = ResultsModuleStrings.Pile_P_Sign_00;
                    SecondValueLabel = ResultsModuleStrings.Pile_S__Sign;
                break;
                case PileDataModel.AllSections.Rest:
                    Label1 = ResultsModuleStrings.Pile_Period;
                    Label2 = ResultsModuleStrings.Pile_Length;
                    FirstValueLabel = ResultsModuleStrings.Pile_P_Sign_00;
                    SecondValueLabel = ResultsModuleStrings.Pile_S__Sign;
                    // Swapping these two visibilities makes SecoundValueUnit return the area sign
                    // for this section.
                    SecoundValueAreaUnitVisibility = Visibility.Visible;
                    SecoundValueLengthUnitVisibility = Visibility.Collapsed;
                break;
                case PileDataModel.AllSections.AllSections:
                       // Label2 and SecondValueLabel are not assigned here, so they keep the
                       // values the previous section set, yet they are still notified below.
                       // L2IsReadonly stays at its default of false.
                       Label1 = ResultsModuleStrings.Pile_Parameters;
                       FirstValueLabel = ResultsModuleStrings.Pile_P_Sign_00;
                       L2IsEnabled = false;
                       break;
            }
            // Raised after the switch so the view rereads all four captions, including any that
            // the chosen case left unchanged.
            OnPropertyChanged("Label1");
            OnPropertyChanged("Label2");
            OnPropertyChanged("FirstValueLabel");
            OnPropertyChanged("SecondValueLabel");
        }

        private void PrepareItems()
        { 
            // Outside console mode the BasicSelritecPile path runs. Console mode uses the standard
            // technology filter.
            bool temporary = !new GeoCommonUtils.ProjectProperties().ContextApplication.Equals(GeoCommonUtils.Enum.ContextApplicationEnum.ConsoleMode);
         
            if (temporary)
            {
                BasicSelritecPile();
            }
            else
            {
                PrepareStandardMethod();
            }
        }

        private void PrepareStandardMethod()
        { 
            PileDataModel currentType = (PileDataModel)DataProvider;
            PileDataModel.AllTypes type = currentType.CurrentType;

            // Maps the pile type to its allowed technology numbers. For example, Punching gives
            // {6}, and Vibration or Impact gives {4, 6, 7, 8, 9}. A type that is not listed falls
            // through to {0}.
            List<int> filteredTechnologies =
                type == PileDataModel.AllTypes.StandardMethod ? new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 } :
                type == PileDataModel.AllTypes.DrillingWithDeepening
                    || type == PileDataModel.AllTypes.ForMachineryWithAugerSleeveCFA
                    || type == PileDataModel.AllTypes.ForMachineryWithoutAugerSleeveCFA
                    || type == PileDataModel.AllTypes.ForMachineryWithAugerSleeveVFA ? new List<int> { 1, 2, 3 } :
                type == PileDataModel.AllTypes.ForMachineryWithoutAugerSleeveVFA
                    || type == PileDataModel.AllTypes.ForMachineryWithruberscrapperDDP
                    || type == PileDataModel.AllTypes.ForMachineryWithoutruberscrapperDDP ? new List<int> { 1 } :
                type == PileDataModel.AllTypes.Soil
                    || type == PileDataModel.AllTypes.Rock
                    || type == PileDataModel.AllTypes.Companion
                    || type == PileDataModel.AllTypes.GrabManually
                    || type == PileDataModel.AllTypes.DrillingUsingRotaryDrilling ? new List<int> { 10 } :
                type == PileDataModel.AllTypes.ImpactClusterDrilling ? new List<int> { 5 } :
                type == PileDataModel.AllTypes.Punching ? new List<int> { 6 } :
                type == PileDataModel.AllTypes.Vibration
                    || type == PileDataModel.AllTypes.Impact ? new List<int> { 4, 6, 7, 8, 9 } :
                new List<int> { 0 };

            // Filters the full technology list by these numbers to build the options offered in
            // the view.
            TechnologiesOptions = GetOptionsForTechnologyOfDrilling(GetAllTechnologiesOfDrilling(), filteredTechnologies);

            // A choice that is no longer among the options is reset to the first option, or to the
            // default value when the list is empty.
            if (!TechnologiesOptions.Contains(TechnologyOfRealization))
            {
                TechnologyOfRealization = TechnologiesOptions.FirstOrDefault();
            }
        }
    }
}
