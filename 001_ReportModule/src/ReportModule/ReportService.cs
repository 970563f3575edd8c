/*
 * Builds the pile report as a WPF FlowDocument from a language-specific template. PrepareReports
 * first runs the result calculation and stops unless the soil and result collections hold data. It
 * then sets a wait cursor and calls FormReportedDocument, which picks and parses the template,
 * lets FillReportParameters write text, unit names, tables and charts into the parser, and
 * processes it into the document. The result goes into ReportDocument, whose setter raises
 * PropertyChanged. Chart drawing borrows the results viewer and puts its bindings back afterwards.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using BIMCommonUtils.Converters;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportProcesor;
using BIMCommonUtils.ReportProcesor.Resources;
using GeoCommonUtils;
using GeoSoilDatabase.Resource;
using GeoSoilProfile;
using GeoSoilProfile.SoilViewer;
using GeoSoilProfile.SoilViewer.Resource;
using ReportModule.Report;
using ResultsModule;
using ResultsModule.Report;
using Setter = System.Windows.Setter;

namespace ReportModule
{
    /// <summary>
    /// Reads data from the two injected services and from the ProjectProperties.GetThis and
    /// PileDataModel.GetPileModel() singletons, and exposes the finished report through
    /// ReportDocument.
    /// </summary>
    public class ReportService : IReportService, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so it is shared by every instance. It goes from 0 to 1 on the first report build
        /// and is never reset here, so the cell style edit runs at most once.
        /// </summary>
        private static int _isForSaveActive;
        /// <summary>
        /// A new parser is created on each build. FillReportParameters writes into this field, so
        /// it must run only after FormReportedDocument has assigned it.
        /// </summary>
        private ReportParser _wordTemplate;
        private readonly IResultsService _resultsService;
        private readonly IGeoDataService _geoDataService;
        /// <summary>
        /// The attribute tells serializers that honour NonSerialized to skip this field.
        /// </summary>
        [NonSerialized]
        private FlowDocument _reportDocument;

        /// <summary>
        /// The services are stored without null checks, and nearly every other member dereferences
        /// them.
        /// </summary>
        public ReportService(IResultsService resultsService, IGeoDataService geoDataService)
        {
            _resultsService = resultsService;
            _geoDataService = geoDataService;
        }

        public IResultsService ResultsService
        {
            get { return _resultsService; }
        }

        public IGeoDataService GeoDataService
        {
            get { return _geoDataService; }
        }

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the same document is
        /// set again, so bound views reload.
        /// </summary>
        public FlowDocument ReportDocument
        {
            get { return _reportDocument; }
            set
            {
                _reportDocument = value;
                OnPropertyChanged(nameof(ReportDocument));
            }
        }

        /// <summary>
        /// isForSave is passed through to the parser as the inverse of IsFontIndexForPrintChange.
        /// If a guard check fails, ReportDocument keeps its previous value.
        /// </summary>
        public void PrepareReports(bool isForSave)
        {
            // Runs before the checks so that the collection counts reflect freshly calculated
            // results.
            _resultsService.CalculateResults();

            // Report building stops when the soil collection holds one entry or fewer, or when any
            // of the four result collections or the pile parameters are empty. The wait cursor is
            // not set in that case, so nothing is left to reset.
            bool b = GeoDataService.GetCollection().Count <= 1
                     || _resultsService.PileParameters.Count <= 0
                     || _resultsService.KxResults.Count <= 0
                     || _resultsService.kxResults.Count <= 0
                     || _resultsService.KtResults.Count <= 0
                     || _resultsService.ktResults.Count <= 0;
            if (b) return;

            // This wait cursor is cleared at the end of FormReportedDocument, after the template
            // has been processed.
            Mouse.OverrideCursor = Cursors.Wait;

            ReportDocument = FormReportedDocument(isForSave);
        }

        private FlowDocument FormReportedDocument(bool isForSave)
        {
            // Edits the third setter of the shared ReportStyles.CellStyle, which the cast expects
            // to be a Setter that accepts a Thickness, and sets it to zero. Because the style is
            // shared, the change affects every later report.
            if (_isForSaveActive == 0)
            {
                Style style=ReportStyles.CellStyle;
                ((Setter)style.Setters[2]).Value = new Thickness(0);

                _isForSaveActive++;
            }

            #region Wczytanie szablonu raportu
            // Starts from the default TemplatePath and switches only on an exact match with the
            // Polish or English language constant. Any other printout language string keeps the
            // default template.
            string printoutLanguage = ProjectProperties.GetThis.PrintoutLanguage;
            string templatePath = ReportStyles.TemplatePath;
            if (printoutLanguage == ReportStyles.LanguagePolish)
            {
                templatePath = ReportStyles.TemplatePathPolish;
            }
            else if (printoutLanguage == ReportStyles.LanguageEnglish)
            {
                templatePath = ReportStyles.TemplatePathEnglish;
            }

            // The parser gets the template path together with the executing assembly.
            _wordTemplate= new ReportParser(
                templatePath,
                Assembly.GetExecutingAssembly());
            #endregion

            // The order of steps is fixed: set the font flag, analyse the template, fill the
            // placeholders, then process. A report not meant for saving gets the flag set to true.
            _wordTemplate.IsFontIndexForPrintChange = !isForSave;
            _wordTemplate.AnalizeReport();

            // The template is processed whether FillReportParameters fills everything, returns at
            // its guard, or returns before the charts.
            FillReportParameters();

            FlowDocument reportDocFromTemplate=(FlowDocument)_wordTemplate.ProcessTemplate();

            // Clears the wait cursor set in PrepareReports.
            Mouse.OverrideCursor = null;
            return reportDocFromTemplate;
        }

        private void FillReportParameters()
        {
            // Repeats the result checks from PrepareReports. If any of them fails, no placeholder
            // is written and the template is processed unfilled.
            if (_resultsService.KxResults.Count <= 0 || _resultsService.kxResults.Count <= 0
                || _resultsService.KtResults.Count <= 0 || _resultsService.ktResults.Count <= 0) return;

            // A fresh settings object per build, so every unit below reflects the settings at the
            // moment the report is made.
            RobotUnitSettings robotUnits = new RobotUnitSettings();

            #region Podstawienie parametrow do szablonu raportu

            // Pile id, names, section values and length come from this model. Levels and stiffness
            // values come from PileParameters[0] further down.
            PileDataModel pileDataModel = PileDataModel.GetPileModel();

            _wordTemplate[ReportStyles.ProjectHeader] = ReportStyles.DocumentTitleFirstPageText;
            _wordTemplate[ReportStyles.ProjectHeaderDocumentType] = ReportStyles.DocumentType;
            _wordTemplate[ReportStyles.PageHeader] = ReportStyles.PageHeaderText;
            _wordTemplate[ReportStyles.PageFooter] = ReportStyles.PageFooterText;

            // The labels are looked up for the printout language's culture rather than the UI
            // culture, so they match the chosen template.
            string projectNameLabel = GeoSoilDatabase.Resource.Strings.ResourceManager.GetString(ReportStyles.ProjectNameLabel, new CultureInfo(ProjectProperties.GetThis.PrintoutLanguage));
            string elementNameLabel = GeoSoilDatabase.Resource.Strings.ResourceManager.GetString(ReportStyles.ElementNameLabel, new CultureInfo(ProjectProperties.GetThis.PrintoutLanguage));
            string descriptionLabel = GeoSoilDatabase.Resource.Strings.ResourceManager.GetString(ReportStyles.DescriptionLabel, new CultureInfo(ProjectProperties.GetThis.PrintoutLanguage));

            // A null or empty field becomes an empty string. Otherwise the value reads newline,
            // label, newline, value; for example ProjectName "Bridge A" gives NewLine + label +
            // NewLine + "Bridge A".
            _wordTemplate[ReportStyles.ProjectName] = (ProjectProperties.GetThis.ProjectName != null && ProjectProperties.GetThis.ProjectName != string.Empty) ? ((Environment.NewLine + projectNameLabel + Environment.NewLine) + ProjectProperties.GetThis.ProjectName) : (string.Empty);
            _wordTemplate[ReportStyles.ElementName] = (ProjectProperties.GetThis.ElementName != null && ProjectProperties.GetThis.ElementName != string.Empty) ? ((Environment.NewLine + elementNameLabel + Environment.NewLine) + ProjectProperties.GetThis.ElementName) : (string.Empty);
            _wordTemplate[ReportStyles.ProjectDescription] = (ProjectProperties.GetThis.Description != null && ProjectProperties.GetThis.Description != string.Empty) ? ((Environment.NewLine + descriptionLabel + Environment.NewLine) + ProjectProperties.GetThis.Description) : (string.Empty);

            _wordTemplate[ReportStyles.PileId] = pileDataModel.Id.ToString();

            // An empty FirstValueName leaves the placeholder empty, with no value or unit.
            // Otherwise the text is the name, a separator, and the value formatted with its unit.
            string firstParameter = pileDataModel.FirstValueName;
            if (firstParameter != string.Empty)
            {
                // For complex sections the first value is shown as an area. Every other section type
                // shows it as a section dimension.
                if (pileDataModel.CurrentSection == PileDataModel.AllSections.S03_Complex)
                {
                    firstParameter = firstParameter + ReportStyles.AreaValueSeparator +
                        UnitsHelper.GetDisplayWithUnit(pileDataModel.FirstValue, robotUnits.RobotArea);
                }
                else
                {
                    firstParameter = firstParameter + ReportStyles.DimensionValueSeparator +
                        UnitsHelper.GetDisplayWithUnit(pileDataModel.FirstValue, robotUnits.RobotSectionDimension);
                }
            }
            _wordTemplate[ReportStyles.FirstParameterValue] = firstParameter;

            // The second value always uses the section dimension unit and carries a prefix before
            // its name. An empty name leaves the placeholder empty.
            string secondParameter = pileDataModel.SecondValueName;
            if (secondParameter != string.Empty)
            {
                secondParameter = ReportStyles.SecondParameterPrefix + secondParameter + ReportStyles.SecondParameterSeparator +
                    UnitsHelper.GetDisplayWithUnit(pileDataModel.SecondValue, robotUnits.RobotSectionDimension);
            }
            _wordTemplate[ReportStyles.SecondParameterValue] = secondParameter;

            _wordTemplate[ReportStyles.PileTypeNBPS] = pileDataModel.CurrentTechnologyOfRealizationName;
            _wordTemplate[ReportStyles.PileTypeName] = pileDataModel.TypeName;
            _wordTemplate[ReportStyles.PileType] = pileDataModel.CurrentSectionName;
            _wordTemplate[ReportStyles.PileLength] =
                UnitsHelper.GetDisplayWithUnit(pileDataModel.Length, robotUnits.RobotStructureDimension);

            // Each unit name is computed once and then written under every numbered key that needs
            // it.
            string unitStructureDimension = UnitsHelper.GetDisplayNameUnit(robotUnits.RobotStructureDimension);
            string unitSectionDimension = UnitsHelper.GetDisplayNameUnit(robotUnits.RobotSectionDimension);
            string unitArea = UnitsHelper.GetDisplayNameUnit(robotUnits.RobotArea);
            string unitMomentOfInertia = UnitsHelper.GetDisplayNameUnit(robotUnits.RobotMomentInertia);
            string unitStress = UnitsHelper.GetDisplayNameUnit(robotUnits.RobotStress);
            string unitSpecificWeight = UnitsHelper.GetDisplayNameUnit(robotUnits.RobotSpecificWeight);
            string unitForceByLength = UnitsHelper.GetDisplayNameUnit(robotUnits.RobotForceByLength);
            string unitAngle = UnitsHelper.GetDisplayNameUnit(robotUnits.RobotAngle);

            _wordTemplate[ReportStyles.UnitStructureDimension] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension2] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension3] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension4] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension5] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension6] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension7] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension8] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension9] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension10] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension11] = unitStructureDimension;
            _wordTemplate[ReportStyles.UnitStructureDimension12] = unitStructureDimension;

            _wordTemplate[ReportStyles.UnitSectionDimension] = unitSectionDimension;
            _wordTemplate[ReportStyles.UnitSectionDimension2] = unitSectionDimension;
            _wordTemplate[ReportStyles.UnitSectionDimension3] = unitSectionDimension;
            _wordTemplate[ReportStyles.UnitSectionDimension4] = unitSectionDimension;

            _wordTemplate[ReportStyles.UnitArea] = unitArea;

            _wordTemplate[ReportStyles.UnitMomentOfInertia] = unitMomentOfInertia;
            _wordTemplate[ReportStyles.UnitMomentOfInertia2] = unitMomentOfInertia;

            _wordTemplate[ReportStyles.UnitStress] = unitStress;
            _wordTemplate[ReportStyles.UnitStress2] = unitStress;
            _wordTemplate[ReportStyles.UnitStress3] = unitStress;
            _wordTemplate[ReportStyles.UnitStress4] = unitStress;
            _wordTemplate[ReportStyles.UnitStress5] = unitStress;
            _wordTemplate[ReportStyles.UnitStress6] = unitStress;
            _wordTemplate[ReportStyles.UnitStress7] = unitStress;
            _wordTemplate[ReportStyles.UnitStress8] = unitStress;
            _wordTemplate[ReportStyles.UnitStress9] = unitStress;
            _wordTemplate[ReportStyles.UnitStress10] = unitStress;

            _wordTemplate[ReportStyles.UnitForceByLength] = unitForceByLength;
            _wordTemplate[ReportStyles.UnitForceByLength2] = unitForceByLength;
            _wordTemplate[ReportStyles.UnitForceByLength3] = unitForceByLength;
            _wordTemplate[ReportStyles.UnitForceByLength4] = unitForceByLength;

            // The UnitFY keys receive the specific weight unit, not the stress unit.
            _wordTemplate[ReportStyles.UnitFY] = unitSpecificWeight;
            _wordTemplate[ReportStyles.UnitFY2] = unitSpecificWeight;

            _wordTemplate[ReportStyles.UnitAngle] = unitAngle;

            // Cap level, interpolation level and the stiffness values come from the first entry of
            // PileParameters, which PrepareReports has checked to hold at least one item.
            PileDataModel pileDataModel2 = ResultsService.PileParameters[0];

            _wordTemplate[ReportStyles.WaterLevel] =
                UnitsHelper.GetDisplayWithUnit(_geoDataService.WaterLevel, robotUnits.RobotStructureDimension);
            _wordTemplate[ReportStyles.LevelOfCap] =
                UnitsHelper.GetDisplayWithUnit(pileDataModel2.LevelOfCap, robotUnits.RobotStructureDimension);
            _wordTemplate[ReportStyles.InterpolationLevel] =
                UnitsHelper.GetDisplayWithUnit(pileDataModel2.InterpolationLevel, robotUnits.RobotStructureDimension);
            // These recompute the same display names already held in unitSpecificWeight and
            // unitAngle.
            _wordTemplate[ReportStyles.UnitSpecificWeight] = UnitsHelper.GetDisplayNameUnit(robotUnits.RobotSpecificWeight);
            _wordTemplate[ReportStyles.UnitAngle2] = UnitsHelper.GetDisplayNameUnit(robotUnits.RobotAngle);

            // When the checked flag is set, the user-entered value replaces the computed one. Kp
            // and Kb each have their own flag.
            double pileHardness = pileDataModel2.Kp_checked ? pileDataModel2.Kp_user : pileDataModel2.Kp;
            _wordTemplate[ReportStyles.PileHardness] =
                UnitsHelper.GetDisplayWithUnit(pileHardness, robotUnits.RobotForceByLength);

            double reactionCoefficient = pileDataModel2.Kb_checked ? pileDataModel2.Kb_user : pileDataModel2.Kb;
            _wordTemplate[ReportStyles.ReactionCoefficient] =
                UnitsHelper.GetDisplayWithUnit(reactionCoefficient, robotUnits.RobotForceByLength);

            // A single Kr_checked flag chooses between user and computed values for both Krx and
            // Kry. The variable is reused for Kry.
            double sideRockFriction = pileDataModel2.Kr_checked ? pileDataModel2.Krx_user : pileDataModel2.Krx;
            _wordTemplate[ReportStyles.Krx] = UnitsHelper.GetDisplayWithUnit(sideRockFriction, robotUnits.RobotForceXStructureDimensionByAngle);

            sideRockFriction = pileDataModel2.Kr_checked ? pileDataModel2.Kry_user : pileDataModel2.Kry;
            _wordTemplate[ReportStyles.Kry] = UnitsHelper.GetDisplayWithUnit(sideRockFriction, robotUnits.RobotForceXStructureDimensionByAngle);

            #endregion

            #region Wypelnienie tabel raportu

            // Only the Kx and Kt collections are filtered for the tables. The lower-case kx and kt
            // collections are passed as they are.
            ObservableCollection<KResults> kxResultsTable = ResultsService.FilterCollection<ObservableCollection<KResults>, KResults>(ResultsService.KxResults);
            ObservableCollection<KResults> ktResultsTable = ResultsService.FilterCollection<ObservableCollection<KResults>, KResults>(ResultsService.KtResults);

            // Fills the main tables from the pile parameters, the soil collection and the
            // calculated results. The inner tables then receive the filtered and unfiltered result
            // pairs.
            PrepareTables.ReportTables(_wordTemplate, ResultsService.PileParameters, _geoDataService.GetCollection(), ResultsService.CalculatedResults);

            PrepareTables.PrepareInnerTables(_wordTemplate, kxResultsTable, _resultsService.kxResults, ktResultsTable, _resultsService.ktResults);

            #endregion

            // The report charts are drawn through the viewer taken from the results GUI. The cast
            // yields null if that view is not an SViewer or was never shown; the report then has
            // no charts.
            SViewer sviewer = _resultsService.ViewFromGUI as SViewer;
            if (sviewer == null) return;

            // The viewer's current bindings are captured here and set back after the four chart
            // calls, so the viewer ends with the bindings it had before, whatever those calls
            // change.
            Binding chartSourceKx = BindingOperations.GetBinding(sviewer, SViewer.KxChartSourceProperty);
            Binding kxChartSource = BindingOperations.GetBinding(sviewer, SViewer.kxChartSourceProperty);
            Binding chartRefreshKx = BindingOperations.GetBinding(sviewer, SViewer.KxChartRefreshProperty);
            Binding modeChart = BindingOperations.GetBinding(sviewer, SViewer.SV_ChartModeProperty);
            Binding waterSource = BindingOperations.GetBinding(sviewer, SViewer.WaterSourceProperty);
            Binding waterVisibility = BindingOperations.GetBinding(sviewer, SViewer.WaterLineVisibilityProperty);
            Binding chartSource = BindingOperations.GetBinding(sviewer, SViewer.ItemsSourceProperty);

            // Read once and shared by all four chart calls.
            double waterLevel = _geoDataService.WaterLevel;
            bool isWaterPresent = _geoDataService.IsWaterPresent;
            IGeoDataService geoDataService = _geoDataService;

            // Four chart images are produced. Kxx and Kxy use the Kx pair, and Ks and Kw use the
            // Kt pair, each written to its own image panel key. These calls get the unfiltered
            // KxResults and KtResults, unlike the tables.
            ResultsModule.Report.PrepareSoilViewer.SoilViewerPrepareReport(sviewer, _resultsService.KxResults,
                _resultsService.kxResults, ChartMode.Kxx, waterLevel, isWaterPresent, ReportStyles.ImagePanelKxReportName,
                _wordTemplate, geoDataService);

            ResultsModule.Report.PrepareSoilViewer.SoilViewerPrepareReport(sviewer, _resultsService.KxResults,
                _resultsService.kxResults, ChartMode.Kxy, waterLevel,
                isWaterPresent, ReportStyles.ImagePanelKxReductionReportName, _wordTemplate,
                geoDataService);

            ResultsModule.Report.PrepareSoilViewer.SoilViewerPrepareReport(sviewer, _resultsService.KtResults, _resultsService.ktResults, ChartMode.Ks, waterLevel,
                isWaterPresent, ReportStyles.ImagePanelKtReportName, _wordTemplate, geoDataService);

            ResultsModule.Report.PrepareSoilViewer.SoilViewerPrepareReport(sviewer, _resultsService.KtResults, _resultsService.ktResults, ChartMode.Kw,
                waterLevel, isWaterPresent, ReportStyles.ImagePanelKtReductionReportName, _wordTemplate, geoDataService);

            // Puts back the bindings captured before the chart calls, one per property.
            sviewer.SetBinding(SViewer.KxChartSourceProperty, chartSourceKx);
            sviewer.SetBinding(SViewer.kxChartSourceProperty, kxChartSource);
            sviewer.SetBinding(SViewer.SV_ChartModeProperty, modeChart);
            sviewer.SetBinding(SViewer.WaterSourceProperty, waterSource);
            sviewer.SetBinding(SViewer.WaterLineVisibilityProperty, waterVisibility);
            sviewer.SetBinding(SViewer.KxChartRefreshProperty, chartRefreshKx);
            sviewer.SetBinding(SViewer.ItemsSourceProperty, chartSource);
        }

        #region INotifyProperyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached. Otherwise it passes this instance and the
        /// property name to the handlers.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
