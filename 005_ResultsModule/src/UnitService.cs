/*
 * Keeps a shared unit provider in sync with the geotechnical plugin and re-announces its unit
 * changes to this object's own listeners. The constructor takes the provider from the application
 * resources; in the plugin context it creates one if needed and fills it with the plugin's unit
 * choices. It then subscribes to the provider, so each property change on the provider becomes a
 * change of UnitsNameLastChanged. Listeners of this service are told which unit changed through
 * that property's value.
 */
using System;
using System.Xml.Linq;
using System.Xml.XPath;
using BIMCommonUtils;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows;
using KBH = BIMCommonUtils.Converters.Units;
using GEO = GeoCommonUtils;

namespace ResultsModule
{
#pragma warning disable CA1822
public class UnitService : IUnitService, INotifyPropertyChanged
{
    /// <summary>
    /// Holds the provider property name last reported, and reads as an empty string until the
    /// provider raises its first change.
    /// </summary>
    private string _lastUnitChangedEvent = string.Empty;
#pragma warning restore CA1822
        /// <summary>
        /// сервис работающий с юнитами для отчета
        /// </summary>
        public UnitService()
        {
            // The as-cast gives null both when the resource key is absent and when it holds some
            // other type, so both cases take the same path below.
            var unitProviderForReport = Application.Current.Resources["unitProviderApp"] as KBH.RobotUnitProvider;
            // Units are only overwritten in the plugin context; elsewhere the provider from the
            // resources is left as it is.
            if (GEO.ProjectProperties.GetThis.ContextApplication == GEO.Enum.ContextApplicationEnum.GEOTECH_PLUGIN )
            {
                if (unitProviderForReport == null)
                {
                    // A provider created here lives only in this service, not in the application
                    // resources.
                    unitProviderForReport = new KBH.RobotUnitProvider();
                }

                // The setter returns the same instance it was given, so this assignment keeps the
                // reference unchanged.
                unitProviderForReport = SetPluginUnits(unitProviderForReport);
            }

            if (unitProviderForReport != null)
            {
                // Outside the plugin context a missing resource leaves the provider null, and the
                // service then never raises a change.
                unitProviderForReport.PropertyChanged += OnUnitProviderPropertyChanged;
            }
        }

        private void OnUnitProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the name is passed on, not the sender, so a listener must read the provider
            // itself for the new value.
            this.UnitsNameLastChanged = e.PropertyName;
        }

        /// <summary>
        /// Looks up the same kinds of unit as SetPluginUnits and mutates the given provider in
        /// place. It differs only in the names used for the force by length, force and
        /// section-dimension units.
        /// </summary>
        private KBH.RobotUnitProvider SetReportUnits(KBH.RobotUnitProvider unitProviderForReport)
        {

            var unitsProvider = unitProviderForReport;

            // Angle
            unitsProvider.RobotAngleUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Перемещения узлов", "мм");

            //Force by angle
            unitsProvider.RobotForceByAngleUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Перемещения узлов по высоте здания", "мм");

            //Force by length
            unitsProvider.RobotForceByLengthUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Q усилие сечения", "кН/м");

            // Force
            unitsProvider.RobotForceUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Сила в узлах", "кН");

            // Force X section dimension by angle
            unitsProvider.RobotForceXSectionDimensionByAngleUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Высота сегмента ростверка", "мм");

            // Force X structure dimension by angle
            unitsProvider.RobotForceXStructureDimensionByAngleUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Высота сваи", "мм");
           

            // Moment
            unitsProvider.RobotMomentUnion = (XElement)KBH.UnitsHelper.GetUnitByName("M усилие сечения", "кН*м");


            // Specific weight
            unitsProvider.RobotSpecificWeightUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Объемный вес грунта", "кН/м3");
            

            // Stress
            unitsProvider.RobotStressUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Напряжения", "кПа");

            // Weight
            unitsProvider.RobotWeightUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Масса узлового груза", "кг");

            return unitsProvider;
        }

        public string UnitsNameLastChanged
        {
            get => _lastUnitChangedEvent;
            // Raises a change on every assignment, even when the new name equals the old one, so
            // repeated changes of one unit all reach listeners.
            set
            {
                _lastUnitChangedEvent = value;
                OnPropertyChanged(nameof(UnitsNameLastChanged));
            }
        }

        /// <summary>
        /// Fills each unit slot of the given provider with a unit looked up by a name and a symbol.
        /// It overwrites any unit the provider held before.
        /// </summary>
        private KBH.RobotUnitProvider SetPluginUnits(KBH.RobotUnitProvider unitProviderForReport)
        {
            var unitsProvider = unitProviderForReport;


            // Angle
            unitsProvider.RobotAngleUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Перемещения узлов", "мм");

            // Force by angle
            unitsProvider.RobotForceByAngleUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Перемещения узлов по высоте здания", "мм");

            // Force by length
            unitsProvider.RobotForceByLengthUnion = (XElement)KBH.UnitsHelper.GetUnitByName("q (Моделирование сечения)", "кН/м");

            // Force
            unitsProvider.RobotForceUnion = (XElement)KBH.UnitsHelper.GetUnitByName("P усилие(Моделирование сечения)", "кН");


            // Force X section dimension by angle
            unitsProvider.RobotForceXSectionDimensionByAngleUnion = (XElement)KBH.UnitsHelper.GetUnitByName("h  высота сечения", "мм");

            // Force X structure dimension by angle
            unitsProvider.RobotForceXStructureDimensionByAngleUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Высота сваи", "мм");


            // Moment
            unitsProvider.RobotMomentUnion = (XElement)KBH.UnitsHelper.GetUnitByName("M усилие сечения", "кН*м");

            // Specific weight
            unitsProvider.RobotSpecificWeightUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Объемный вес грунта", "кН/м3");

            // Stress
            unitsProvider.RobotStressUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Напряжения", "кПа");

            // Weight
            unitsProvider.RobotWeightUnion = (XElement)KBH.UnitsHelper.GetUnitByName("Масса узлового груза", "кг");
            return unitsProvider;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            // The change is raised only when there is a name and at least one subscriber, so
            // calling it with null or with no listeners does nothing.
            if (propertyName != null && PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

        }
        #endregion
    }
}
