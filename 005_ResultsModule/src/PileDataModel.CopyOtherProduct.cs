// The lines of PileDataModel.CopySelected (PileDataModel.CopySelected.cs) written for another
// product's pile model: the calculation method, the bell, the pile kind and its context, the job
// and the twenty parameters, which this program's pile model has not; kept out of the build (see
// README).
using GeoCommonUtils.Enum;
using ResultsModule.Resource;

namespace ResultsModule
{
    public partial class PileDataModel
    {
        /// <summary>
        /// Copies the pile data of model onto this pile; the section, type and pile kind of both
        /// piles decide which values are taken and which are reset to defaults. Most values are
        /// copied as they are, and only the type and technology are reconciled with the pile kind.
        /// </summary>
        private void CopyOtherProductMembers(PileDataModel model)
        {
            // The calculation method is taken only when both piles are in the S00_Select section
            // and neither is a closed or open steel pipe (T02, T03); otherwise this pile keeps its
            // own method.
            if (this.CurrentSection == AllSections.S00_Select
                && this.CurrentType != AllTypes.T02_SteelPipeClosed
                && this.CurrentType != AllTypes.T03_SteelPipeOppened
                && model.CurrentSection == AllSections.S00_Select
                && model.CurrentType != AllTypes.T02_SteelPipeClosed
                && model.CurrentType != AllTypes.T03_SteelPipeOppened)
                this.CurrentMethod = model.CurrentMethod;

            // Abc is taken only when both piles are in the complex section (S03).
            if (this.CurrentSection == AllSections.S03_Complex && model.CurrentSection == AllSections.S03_Complex)
                this.Abc = model.Abc;
            // The shaft and bell sizes are copied in every section and context.
            this.ShaftDiameter = model.ShaftDiameter;
            this.BellDiameter = model.BellDiameter;
            this.InnerLength = model.InnerLength;
            this.BellDepth = model.BellDepth;

            // In the PileCpt context this pile keeps its own kind, and its type and technology are
            // made to fit that kind. In any other context the type, technology and kind are copied
            // together.
            if (ApplicationContext.Instance.ContextApplication == ContextApplicationEnum.PileCpt)
            {
                // When the kinds differ, nothing of the model's type is taken. The pile is reset
                // by its own family: a steel pipe becomes a closed pipe, any other type becomes
                // the user type, and both get the beaten-in technology. For example, an open pipe
                // (T03) becomes T02.
                if (this.PileKind != model.PileKind)
                {
                    if (this.CurrentType == AllTypes.T02_SteelPipeClosed
                        || this.CurrentType == AllTypes.T03_SteelPipeOppened)
                    {
                        this.CurrentType = AllTypes.T02_SteelPipeClosed;
                        this.TypeName = ResultsModuleStrings.Pile_P_Type_02;
                        this.Technology = AllTechnologies.T00_BeatenIn;
                        this.TechnologyName = ResultsModuleStrings.Pile_P_Technology_00;
                    }
                    else
                    {
                        this.CurrentType = AllTypes.T00_User;
                        this.TypeName = ResultsModuleStrings.Pile_P_Type_00;
                        this.Technology = AllTechnologies.T00_BeatenIn;
                        this.TechnologyName = ResultsModuleStrings.Pile_P_Technology_00;
                    }
                }
                else if (this.PileKind != 0)
                {
                    this.CurrentType = model.CurrentType;
                    this.TypeName = model.TypeName;
                    this.Technology = model.Technology;
                    this.TechnologyName = model.TechnologyName;
                }
                else if (this.CurrentType == AllTypes.T02_SteelPipeClosed
                    || this.CurrentType == AllTypes.T03_SteelPipeOppened)
                {
                    if (model.CurrentType == AllTypes.T02_SteelPipeClosed
                        || model.CurrentType == AllTypes.T03_SteelPipeOppened)
                    {
                        this.CurrentType = model.CurrentType;
                        this.TypeName = model.TypeName;
                        this.Technology = model.Technology;
                        this.TechnologyName = model.TechnologyName;
                    }
                    else
                    {
                        this.CurrentType = AllTypes.T02_SteelPipeClosed;
                        this.TypeName = ResultsModuleStrings.Pile_P_Type_02;
                        this.Technology = AllTechnologies.T00_BeatenIn;
                        this.TechnologyName = ResultsModuleStrings.Pile_P_Technology_00;
                    }
                }
                else if (model.CurrentType == AllTypes.T02_SteelPipeClosed
                    || model.CurrentType == AllTypes.T03_SteelPipeOppened)
                {
                    this.CurrentType = AllTypes.T00_User;
                    this.TypeName = ResultsModuleStrings.Pile_P_Type_00;
                    this.Technology = AllTechnologies.T00_BeatenIn;
                    this.TechnologyName = ResultsModuleStrings.Pile_P_Technology_00;
                }
                else
                {
                    this.CurrentType = model.CurrentType;
                    this.TypeName = model.TypeName;
                    this.Technology = model.Technology;
                    this.TechnologyName = model.TechnologyName;
                }
            }
            else
            {
                this.CurrentType = model.CurrentType;
                this.TypeName = model.TypeName;
                this.Technology = model.Technology;
                this.TechnologyName = model.TechnologyName;
                // Outside PileCpt the kind and its name follow the model as well.
                this.PileKind = model.PileKind;
                this.PileKindName = model.PileKindName;
            }

            // The job, the section values, the recommended logic index and all twenty parameters
            // are copied whatever the section, type or context.
            this.JobName = model.JobName;
            this.PPB = model.PPB;
            this.Area = model.Area;
            this.PPS = model.PPS;
            this.SizeB = model.SizeB;
            this.SectionModulusZ = model.SectionModulusZ;
            this.IInertiaMoment = model.IInertiaMoment;
            this.SectionModulusZ_S = model.SectionModulusZ_S;
            this.IInertiaMoment_S = model.IInertiaMoment_S;
            this.RecomendedLogicIndex = model.RecomendedLogicIndex;
            this.Parameter01 = model.Parameter01;
            this.Parameter02 = model.Parameter02;
            this.Parameter03 = model.Parameter03;
            this.Parameter04 = model.Parameter04;
            this.Parameter05 = model.Parameter05;
            this.Parameter06 = model.Parameter06;
            this.Parameter07 = model.Parameter07;
            this.Parameter08 = model.Parameter08;
            this.Parameter09 = model.Parameter09;
            this.Parameter10 = model.Parameter10;
            this.Parameter11 = model.Parameter11;
            this.Parameter12 = model.Parameter12;
            this.Parameter13 = model.Parameter13;
            this.Parameter14 = model.Parameter14;
            this.Parameter15 = model.Parameter15;
            this.Parameter16 = model.Parameter16;
            this.Parameter17 = model.Parameter17;
            this.Parameter18 = model.Parameter18;
            this.Parameter19 = model.Parameter19;
            this.Parameter20 = model.Parameter20;

            // The test reads this pile's logic index, not the model's. When it is 1, M and R11 to
            // R22 are copied, and the model's SelectedMethod overwrites any CurrentMethod set at
            // the top of the method.
            if (this.SelectedLogicIndex == 1)
            {
                this.M = model.M;
                this.CurrentMethod = model.SelectedMethod;
                this.R11 = model.R11;
                this.R12 = model.R12;
                this.R21 = model.R21;
                this.R22 = model.R22;
            }
        }
    }
}
