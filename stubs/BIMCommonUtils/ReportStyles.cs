// Stand-in for the maker's shared library BIMCommonUtils (the names and styles of the reports),
// written from the callers in 001 ReportModule: the templates' resource names and languages, the
// placeholders the templates hold, the image markers, the resource keys of the labels, the fixed
// texts and the style of the cells the parser adds.
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace BIMCommonUtils.ReportProcesor.Resources
{
    public static class ReportStyles
    {
        /// <summary>Style of the table cells the parser adds: border brush, border thickness, padding.</summary>
        public static Style CellStyle { get; } = new Style(typeof(TableCell))
        {
            Setters =
            {
                new Setter(TableCell.BorderBrushProperty, Brushes.Black),
                new Setter(TableCell.BorderThicknessProperty, new Thickness(0.5)),
                new Setter(TableCell.PaddingProperty, new Thickness(3, 1, 3, 1)),
            },
        };

        /// <summary>Names of the templates among the calling assembly's resources; any other printout language takes the English one.</summary>
        public const string TemplatePathEnglish = "ReportTemplateEnglish.xaml";
        public const string TemplatePathPolish = "ReportTemplatePolish.xaml";
        public const string TemplatePath = TemplatePathEnglish;

        /// <summary>Printout languages (culture names) that have their own template.</summary>
        public const string LanguagePolish = "pl-PL";
        public const string LanguageEnglish = "en-US";

        public const string DocumentTitleFirstPageText = "Report";
        public const string DocumentType = "Calculation note";
        public const string PageHeaderText = "Calculation note";
        public const string PageFooterText = "End of report";
        public const string AreaValueSeparator = " = ";
        public const string DimensionValueSeparator = " = ";
        public const string SecondParameterPrefix = ", ";
        public const string SecondParameterSeparator = " = ";

        /// <summary>Resource keys of the labels of the project's name, element and description.</summary>
        public const string ProjectNameLabel = "Report_ProjectNameLabel";
        public const string ElementNameLabel = "Report_ElementNameLabel";
        public const string DescriptionLabel = "Report_DescriptionLabel";

        /// <summary>Image markers: the names of the templates' image containers.</summary>
        public const string ImagePanelKxReportName = "ImagePanelKx";
        public const string ImagePanelKxReductionReportName = "ImagePanelKxReduction";
        public const string ImagePanelKtReportName = "ImagePanelKt";
        public const string ImagePanelKtReductionReportName = "ImagePanelKtReduction";

        // Placeholders.
        public const string ProjectHeader = "$ProjectHeader$";
        public const string ProjectHeaderDocumentType = "$ProjectHeaderDocumentType$";
        public const string PageHeader = "$PageHeader$";
        public const string PageFooter = "$PageFooter$";
        public const string ProjectName = "$ProjectName$";
        public const string ElementName = "$ElementName$";
        public const string ProjectDescription = "$ProjectDescription$";
        public const string PileId = "$PileId$";
        public const string FirstParameterValue = "$FirstParameterValue$";
        public const string SecondParameterValue = "$SecondParameterValue$";
        public const string PileTypeNBPS = "$PileTypeNBPS$";
        public const string PileTypeName = "$PileTypeName$";
        public const string PileType = "$PileType$";
        public const string PileLength = "$PileLength$";
        public const string UnitStructureDimension = "$UnitStructureDimension$";
        public const string UnitStructureDimension2 = "$UnitStructureDimension2$";
        public const string UnitStructureDimension3 = "$UnitStructureDimension3$";
        public const string UnitStructureDimension4 = "$UnitStructureDimension4$";
        public const string UnitStructureDimension5 = "$UnitStructureDimension5$";
        public const string UnitStructureDimension6 = "$UnitStructureDimension6$";
        public const string UnitStructureDimension7 = "$UnitStructureDimension7$";
        public const string UnitStructureDimension8 = "$UnitStructureDimension8$";
        public const string UnitStructureDimension9 = "$UnitStructureDimension9$";
        public const string UnitStructureDimension10 = "$UnitStructureDimension10$";
        public const string UnitStructureDimension11 = "$UnitStructureDimension11$";
        public const string UnitStructureDimension12 = "$UnitStructureDimension12$";
        public const string UnitSectionDimension = "$UnitSectionDimension$";
        public const string UnitSectionDimension2 = "$UnitSectionDimension2$";
        public const string UnitSectionDimension3 = "$UnitSectionDimension3$";
        public const string UnitSectionDimension4 = "$UnitSectionDimension4$";
        public const string UnitArea = "$UnitArea$";
        public const string UnitMomentOfInertia = "$UnitMomentOfInertia$";
        public const string UnitMomentOfInertia2 = "$UnitMomentOfInertia2$";
        public const string UnitStress = "$UnitStress$";
        public const string UnitStress2 = "$UnitStress2$";
        public const string UnitStress3 = "$UnitStress3$";
        public const string UnitStress4 = "$UnitStress4$";
        public const string UnitStress5 = "$UnitStress5$";
        public const string UnitStress6 = "$UnitStress6$";
        public const string UnitStress7 = "$UnitStress7$";
        public const string UnitStress8 = "$UnitStress8$";
        public const string UnitStress9 = "$UnitStress9$";
        public const string UnitStress10 = "$UnitStress10$";
        public const string UnitForceByLength = "$UnitForceByLength$";
        public const string UnitForceByLength2 = "$UnitForceByLength2$";
        public const string UnitForceByLength3 = "$UnitForceByLength3$";
        public const string UnitForceByLength4 = "$UnitForceByLength4$";
        public const string UnitFY = "$UnitFY$";
        public const string UnitFY2 = "$UnitFY2$";
        public const string UnitAngle = "$UnitAngle$";
        public const string UnitAngle2 = "$UnitAngle2$";
        public const string UnitSpecificWeight = "$UnitSpecificWeight$";
        public const string WaterLevel = "$WaterLevel$";
        public const string LevelOfCap = "$LevelOfCap$";
        public const string InterpolationLevel = "$InterpolationLevel$";
        public const string PileHardness = "$PileHardness$";
        public const string ReactionCoefficient = "$ReactionCoefficient$";
        public const string Krx = "$Krx$";
        public const string Kry = "$Kry$";
    }
}
