/*
 * Reads unit settings and pile selection state from a connected Robot session into a
 * RobotUnitSettings object and the shared RobotGeoData singleton. RobotGetParameters is the only
 * public method. It switches the thread culture, copies each base unit group from Robot, then
 * builds composite units (force per length, per angle, weight per volume and so on) from the Robot
 * coefficients as XML unit elements. It then asks a caller-supplied handler for one value per pile
 * row, selects the row with the smallest value and filters the selection by slope. Without a
 * connection it reports that and fills a fixed set of groups with the Global0 unit.
 */
namespace RobotGeo
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Xml.Linq;
    using BIMCommonUtils.Converters.Units;

    using GeoRobot;

    /// <summary>
    /// Static helper with no state of its own. Every private method writes into the
    /// RobotUnitSettings it is given, so the call order inside RobotGetParameters decides which
    /// values a later method can read back.
    /// </summary>
    public class AppRobot
    {
        /// <summary>
        /// Получение данных от Robot и установка их в глобальную переменнную
        /// </summary>
        public static bool RobotGetParameters(Func<int, int, List<double>> pileDataModelHandler)
        {
            // res becomes true after either branch, so the method returns true whether or not
            // Robot was connected; a thrown exception is the only other way out.
            bool res = false;
            // Filled by the calls below in both branches but never returned, so its effect lies in
            // what SetRobotUnit and SetXElement do with it.
            var unitData = new RobotUnitSettings();

            // The manager is disposed when the using statement ends, after either the connected or
            // the disconnected branch has run.
            using (var rrr = RobotGeoManager.GetThis)
                if (rrr.IsRobotConnected)
                {
                    //Установка языка и формата данных под язык региональных стандртов
                    var localeDef = rrr.GetLanguageAsCultureName(RobotGeoManager.LanguageEnum.RegionalSettings);
                    // An empty culture name from Robot falls back to a new CultureInfo built from
                    // the current culture's name. Both the formatting and UI cultures stay set on
                    // the thread after this method returns, and they govern how the Update*Unit
                    // methods below format numbers.
                    CultureInfo ciEn = (localeDef != string.Empty)
                        ? new CultureInfo(localeDef)
                        : new CultureInfo(CultureInfo.CurrentCulture.Name);
                    System.Threading.Thread.CurrentThread.CurrentCulture = ciEn;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = ciEn;

                    //получение объекта GeoUnit
                    RobotGeoUnit units = rrr.GetUnits();
                    
                    //обновление данных по юнитам
                    SetRobotUnitData(GroupsEnum.StructureDimension, units.StructureDimension, unitData);
                    SetRobotUnitData(GroupsEnum.SectionDimension, units.SectionDimension, unitData);
                    SetRobotUnitData(GroupsEnum.Displacement, units.Displacement, unitData);
                    SetRobotUnitData(GroupsEnum.Angle, units.Angle, unitData);
                    SetRobotUnitData(GroupsEnum.Weight, units.Weight, unitData);
                    SetRobotUnitData(GroupsEnum.Mass, units.Mass, unitData);
                    // N_A has no Robot source and is fixed to Global0 here.
                    unitData.SetRobotUnit(GroupsEnum.N_A.ToString(), "Global0", 0.01);
                    // Force has to be registered before UpdateDimensionUnit runs, because that
                    // method reads a factor back from the Force group of unitData.
                    SetRobotUnitData(GroupsEnum.Force, units.Force, unitData);
                    RobotGeoUnitData utStress = units.SectionProperties;
                    // Stress and Stress2 both take their name and precision from
                    // SectionProperties, with ^4 and ^2 appended; a SectionProperties name of cm
                    // gives cm^4 and cm^2.
                    unitData.SetRobotUnit(GroupsEnum.Stress.ToString(), utStress.Name + "^4", 0.01, utStress.Precision);
                    utStress = units.SectionProperties;
                    unitData.SetRobotUnit(GroupsEnum.Stress2.ToString(), utStress.Name + "^2", 0.01, utStress.Precision);

                    // Обновление производных единиц
                    UpdateDimensionUnit(units, unitData);
                    UpdateSectionUnit(units, unitData);
                    UpdateDisplacementUnit(units, unitData);
                    UpdateAngleUnit(units, unitData);
                    UpdateForceUnit(units, unitData);
                    UpdateStressUnit(units, unitData);

                    //запись полученных данных в объект RobotData
                    rrr.SetToRobotGeoData();
                    
                    // получение признака выделенности узлов (Робот + Реальность = должны совпадать)
                    RobotGeoData.GetThis.IsSelectedData = rrr.PrepareToSelectePile();
                    // The row counts are read from the singleton only after SetToRobotGeoData and
                    // PrepareToSelectePile have run.
                    int rowByYCount = RobotGeoData.GetThis.RowByYCount;
                    int rowByXCount = RobotGeoData.GetThis.RowByXCount;

                    // A zero or negative count in either direction skips the handler and the row
                    // selection, but the slope filter and message below still run.
                    if (rowByYCount > 0 && rowByXCount > 0)
                    {
                        List<double> pileData = null;
                        if (pileDataModelHandler != null)
                        {
                            // The handler receives the Y count first, then the X count. A null
                            // handler, or a null or empty result, leaves the selection untouched.
                            pileData = pileDataModelHandler(rowByYCount, rowByXCount);
                        }

                        if (pileData != null && pileData.Count > 0)
                        {
                            // поиск строки с минимальной длиной сваи
                            int indexRow = pileData.IndexOf(pileData.Min());
                            // IndexOf returns the first position of the minimum, so for values
                            // {3.5, 2.0, 2.0} the row index is 1, and that index is passed to
                            // SetSelectionPile.
                            rrr.SetSelectionPile(indexRow);
                        }
                    }

                    // выбрать ТОЛЬКО сваи с наклоном к вертикали не более чем указано во входных параметрах пользователя
                    rrr.UnselectPileIfSlopeIsTooLarge();

                    // вывод соответствующего сообщения, если Robot выделил сваи, не соответствующие наклонам ростверка
                    rrr.ShowPiterConnectionMessageBox();
                }
                else
                {
                    // In this branch the culture, RobotGeoData, selection and slope steps are all
                    // skipped.
                    rrr.ShowConnectionMessageBox();
                    // Units come from the fixed Global0 set instead of from Robot.
                    UpdateUnitFile(unitData);
                }

            res = true;
            return res;
        }

        /// <summary>
        /// Обновление единиц группы Length по единицам Robot
        /// </summary>
        /// <param name="g">Элемент units</param>
        /// <param name="n">Объект с данных RobotUnitSettings</param>
        private static void UpdateDimensionUnit(RobotGeoUnit g, RobotUnitSettings n)
        {
            // Получение данных об единицах из Robot
            var ut = g.StressDimension;
            string name = ut.Name;
            double currentCoefDim = ut.Coeff;
            int precision = ut.Precision;
            string unitName = string.Empty;

            // These are exact comparisons. A coefficient of 1 maps to Global0 whatever the name;
            // 1000 maps to Global1 only with the name mm and to Length1 only with m; any other
            // pair falls through to the computed unit.
            if (currentCoefDim == 1d)
            {
                unitName = "Global0";
            }
            else if (name == "mm" && currentCoefDim == 1000d)
            {
                unitName = "Global1";
            }
            else if (name == "m" && currentCoefDim == 1000d)
            {
                unitName = "Length1";
            }

            // A matched preset is stored with SetRobotUnit and the method stops without building
            // an XML element.
            if (unitName != string.Empty)
            {
                n.SetRobotUnit(GroupsEnum.Length.ToString(), unitName, 0.01, ut.Precision);
                return;
            }

            // lengthCoef is the Force factor looked up under this unit's name, divided by the
            // Robot coefficient, and coefficient divides back. For a factor of 1000 and a
            // coefficient of 500, lengthCoef is 2, which no range matches, so the name is Length0
            // and coefficient is 250.
            double lengthCoef = n.GetUnitFactor(GroupsEnum.Force.ToString(), name) / currentCoefDim;
            string lengthName = ConvertCoefficientToUnitName(lengthCoef);
            double coefficient = currentCoefDim / lengthCoef;

            // обновить RobotUnitSettings
            XElement newUnitDimension = UnitsHelper.GetUnitByName(GroupsEnum.Length.ToString(), "Id");
            // For name kN and lengthName m the text is kN/m^2. Name, Symbol, Description and
            // LocalizedDescription all carry the same text.
            string fullName = string.Concat(name, "/", lengthName, "^2");
            newUnitDimension.Attribute(UnitAttributes.Name.ToString()).Value = fullName;
            // The number is formatted in the thread culture set in RobotGetParameters, which may
            // use a comma as decimal separator, so commas are turned into dots. Each attribute
            // must already exist on the element, since XElement.Attribute returns null for a
            // missing name.
            newUnitDimension.Attribute(UnitAttributes.Coefficient.ToString()).Value = string.Format("{0}", coefficient).Replace(",", ".");
            newUnitDimension.Attribute(UnitAttributes.Symbol.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Description.ToString()).Value = string.Format("{0}/{1}^2", name, lengthName);
            newUnitDimension.Attribute(UnitAttributes.LocalizedDescription.ToString()).Value = string.Format("{0}/{1}^2", name, lengthName);
            // Precision is stored as a .NET standard numeric format string, e.g. F2 for a
            // precision of 2.
            newUnitDimension.Attribute(UnitAttributes.Precision.ToString()).Value = "F" + precision.ToString();
            n.SetXElement(GroupsEnum.Length.ToString(), newUnitDimension);
        }

        /// <summary>
        /// Builds the Section unit as Weight per cubed structure length, named like name/length^3.
        /// coefficient = weight coefficient / length coefficient cubed, so 1000 with a length
        /// coefficient of 10 gives 1000 / 1000 = 1.
        /// </summary>
        private static void UpdateSectionUnit(RobotGeoUnit g, RobotUnitSettings n)
        {
            // получение единиц из Robot
            var ut = g.Weight;
            string name = ut.Name;
            int precision = ut.Precision;
            double weightCoef = ut.Coeff;
            var dimension = g.StructureDimension;
            string dimensionName = dimension.Name;
            double dimensionCoef = dimension.Coeff;
            double coefficient = weightCoef / (dimensionCoef * dimensionCoef * dimensionCoef);

            XElement newUnitDimension = UnitsHelper.GetUnitByName(GroupsEnum.Section.ToString(), "Id");
            string fullName = string.Concat(name, "/", dimensionName, "^3");
            newUnitDimension.Attribute(UnitAttributes.Name.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Coefficient.ToString()).Value = string.Format("{0}", coefficient).Replace(",", ".");
            newUnitDimension.Attribute(UnitAttributes.Symbol.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Description.ToString()).Value = string.Format("{0}/{1}^3", name, dimensionName);
            newUnitDimension.Attribute(UnitAttributes.LocalizedDescription.ToString()).Value = string.Format("{0}/{1}^3", name, dimensionName);
            newUnitDimension.Attribute(UnitAttributes.Precision.ToString()).Value = "F" + precision.ToString();

            n.SetXElement(GroupsEnum.Section.ToString(), newUnitDimension);
        }

        /// <summary>
        /// Builds the D_Length unit as Force per structure length, named like kN/cm. coefficient =
        /// force coefficient / length coefficient, so 1000 / 100 gives 10.
        /// </summary>
        private static void UpdateDisplacementUnit(RobotGeoUnit g, RobotUnitSettings n)
        {
            // получение единиц из Robot
            var ut = g.Force;
            string name = ut.Name;
            int precision = ut.Precision;
            double forceCoef = g.Force.Coeff;
            var dimension = g.StructureDimension;
            string dimensionName = dimension.Name;
            double dimensionCoef = dimension.Coeff;
            double coefficient = forceCoef / dimensionCoef;

            XElement newUnitDimension = UnitsHelper.GetUnitByName(GroupsEnum.D_Length.ToString(), "Id");
            string fullName = string.Concat(name, "/", dimensionName);
            newUnitDimension.Attribute(UnitAttributes.Name.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Coefficient.ToString()).Value = string.Format("{0}", coefficient).Replace(",", ".");
            newUnitDimension.Attribute(UnitAttributes.Symbol.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Description.ToString()).Value = string.Format("{0}/{1}", name, dimensionName);
            newUnitDimension.Attribute(UnitAttributes.LocalizedDescription.ToString()).Value = string.Format("{0}/{1}", name, dimensionName);
            newUnitDimension.Attribute(UnitAttributes.Precision.ToString()).Value = "F" + precision.ToString();

            n.SetXElement(GroupsEnum.D_Length.ToString(), newUnitDimension);
        }

        /// <summary>
        /// Builds the Degrees unit as Force per angle unit. coefficient = force coefficient / angle
        /// coefficient, so 1000 over an angle coefficient of 2 gives 500.
        /// </summary>
        private static void UpdateAngleUnit(RobotGeoUnit g, RobotUnitSettings n)
        {
            // получение единиц из Robot
            var ut = g.Force;
            string name = ut.Name;
            int precision = ut.Precision;
            double forceCoef = g.Force.Coeff;
            var angle = g.Angle;
            string angleName = angle.Name;
            double angleCoef = angle.Coeff;
            double coefficient = forceCoef / angleCoef;

            XElement newUnitDimension = UnitsHelper.GetUnitByName(GroupsEnum.Degrees.ToString(), "Id");
            string fullName = string.Concat(name, "/", angleName);
            newUnitDimension.Attribute(UnitAttributes.Name.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Coefficient.ToString()).Value = string.Format("{0}", coefficient).Replace(",", ".");
            newUnitDimension.Attribute(UnitAttributes.Symbol.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Description.ToString()).Value = string.Format("{0}/{1}", name, angleName);
            newUnitDimension.Attribute(UnitAttributes.LocalizedDescription.ToString()).Value = string.Format("{0}/{1}", name, angleName);
            newUnitDimension.Attribute(UnitAttributes.Precision.ToString()).Value = "F" + precision.ToString();

            n.SetXElement(GroupsEnum.Degrees.ToString(), newUnitDimension);
        }

        /// <summary>
        /// Builds the D_Force unit as Force times structure length per angle, named
        /// force*length/angle. coefficient = force * length / angle, so 1000 * 100 / 1 gives
        /// 100000.
        /// </summary>
        private static void UpdateForceUnit(RobotGeoUnit g, RobotUnitSettings n)
        {
            // получение единиц из Robot
            var ut = g.Force;
            string name = ut.Name;
            int precision = ut.Precision;
            double forceCoef = g.Force.Coeff;
            var dimension = g.StructureDimension;
            string dimensionName = dimension.Name;
            double dimensionCoef = dimension.Coeff;
            var angle = g.Angle;
            string angleName = angle.Name;
            double angleCoef = angle.Coeff;
            double coefficient = forceCoef * dimensionCoef / angleCoef;

            XElement newUnitDimension = UnitsHelper.GetUnitByName(GroupsEnum.D_Force.ToString(), "Id");
            string fullName = string.Concat(new[] { name, "*", dimensionName, "/", angleName });
            newUnitDimension.Attribute(UnitAttributes.Name.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Coefficient.ToString()).Value = string.Format("{0}", coefficient).Replace(",", ".");
            newUnitDimension.Attribute(UnitAttributes.Symbol.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Description.ToString()).Value = string.Format("{0}*{1}/{2}", name, dimensionName, angleName);
            newUnitDimension.Attribute(UnitAttributes.LocalizedDescription.ToString()).Value = string.Format("{0}*{1}/{2}", name, dimensionName, angleName);
            newUnitDimension.Attribute(UnitAttributes.Precision.ToString()).Value = "F" + precision.ToString();

            n.SetXElement(GroupsEnum.D_Force.ToString(), newUnitDimension);
        }

        /// <summary>
        /// Uses the same formula and naming as UpdateForceUnit, but takes SectionDimension in place
        /// of StructureDimension and stores the result under D_Stress.
        /// </summary>
        private static void UpdateStressUnit(RobotGeoUnit g, RobotUnitSettings n)
        {
            // получение единиц из Robot
            var ut = g.Force;
            string name = ut.Name;
            int precision = ut.Precision;
            double forceCoef = g.Force.Coeff;
            var dimension = g.SectionDimension;
            string dimensionName = dimension.Name;
            double dimensionCoef = dimension.Coeff;
            var angle = g.Angle;
            string angleName = angle.Name;
            double angleCoef = angle.Coeff;
            double coefficient = forceCoef * dimensionCoef / angleCoef;

            XElement newUnitDimension = UnitsHelper.GetUnitByName(GroupsEnum.D_Stress.ToString(), "Id");
            string fullName = string.Concat(new[] { name, "*", dimensionName, "/", angleName });
            newUnitDimension.Attribute(UnitAttributes.Name.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Coefficient.ToString()).Value = string.Format("{0}", coefficient).Replace(",", ".");
            newUnitDimension.Attribute(UnitAttributes.Symbol.ToString()).Value = fullName;
            newUnitDimension.Attribute(UnitAttributes.Description.ToString()).Value = string.Format("{0}*{1}/{2}", name, dimensionName, angleName);
            newUnitDimension.Attribute(UnitAttributes.LocalizedDescription.ToString()).Value = string.Format("{0}*{1}/{2}", name, dimensionName, angleName);
            newUnitDimension.Attribute(UnitAttributes.Precision.ToString()).Value = "F" + precision.ToString();
            n.SetXElement(GroupsEnum.D_Stress.ToString(), newUnitDimension);
        }

        /// <summary>
        /// Установка единицы группы по данным Robot
        /// </summary>
        private static void SetRobotUnitData(GroupsEnum group, RobotGeoUnitData data, RobotUnitSettings n)
        {
            // Each group copied this way gets the fixed 0.01 third argument and Robot's own
            // precision, so groups differ only in name and precision.
            n.SetRobotUnit(group.ToString(), data.Name, 0.01, data.Precision);
        }

        /// <summary>
        /// Установка собственных единиц, если подключение других не получилось
        /// </summary>
        /// <param name="n">Список юнитов</param>
        private static void UpdateUnitFile(RobotUnitSettings n)
        {
            // Exactly ten groups are set here, all to Global0 and without a precision argument.
            // Groups such as Displacement, Angle, Weight, Mass, Section, Degrees and D_Stress are
            // not set on this path.
            n.SetRobotUnit(GroupsEnum.StructureDimension.ToString(), "Global0", 0.01);
            n.SetRobotUnit(GroupsEnum.SectionDimension.ToString(), "Global0", 0.01);
            n.SetRobotUnit(GroupsEnum.Stress.ToString(), "Global0", 0.01);
            n.SetRobotUnit(GroupsEnum.Moment.ToString(), "Global0", 0.01);
            n.SetRobotUnit(GroupsEnum.Stress2.ToString(), "Global0", 0.01);
            n.SetRobotUnit(GroupsEnum.Force.ToString(), "Global0", 0.01);
            n.SetRobotUnit(GroupsEnum.Length.ToString(), "Global0", 0.01);
            n.SetRobotUnit(GroupsEnum.D_Length.ToString(), "Global0", 0.01);
            n.SetRobotUnit(GroupsEnum.D_Force.ToString(), "Global0", 0.01);
            n.SetRobotUnit(GroupsEnum.N_A.ToString(), "Global0", 0.01);
        }

        /// <summary>
        /// Перевод коэффициента длины в наименование единицы
        /// </summary>
        /// <param name="coefficient">Коэффициент единицы длины</param>
        /// <returns>Единицу размерности</returns>
        private static string ConvertCoefficientToUnitName(double coefficient)
        {
            // Length0 is the result when nothing matches: zero, negatives, NaN, infinities, and
            // values of 0.2 or more other than exactly 1 and the narrow band around 0.30487.
            string name = "Length0";
            // Only an exact 1 gives m. The tolerances grow with the target, so the ranges overlap
            // and the test order decides the result. For 0.005, mm fails (0.004 is not below
            // 0.001) and cm matches; for 0.05, cm fails and dm matches.
            if (coefficient == 1d)
            {
                name = "m";
            }
            else if (IsAlmostEqual(coefficient, 0.30487, 0.0001))
            {
                // ft
                name = "ft";
            }
            else if (IsAlmostEqual(coefficient, 0.0254, 0.0001))
            {
                // inch
                name = "''";
            }
            else if (IsAlmostEqual(coefficient, 0.001, 0.001))
            {
                // Reached for coefficients strictly between 0 and 0.002.
                name = "mm";
            }
            else if (IsAlmostEqual(coefficient, 0.01, 0.01))
            {
                // Reached for values from 0.002 up to, but not including, 0.02.
                name = "cm";
            }
            else if (IsAlmostEqual(coefficient, 0.1, 0.1))
            {
                // Reached for values from 0.02 up to 0.2, except the inch band around 0.0254. That
                // band is tested earlier and would otherwise land here.
                name = "dm";
            }

            return name;
        }

        /// <summary>
        /// Сравнение чисел с допуском
        /// </summary>
        private static bool IsAlmostEqual(double value, double expected, double tolerance)
        {
            // The comparison is strict, so a difference exactly equal to the tolerance is not a
            // match, and a NaN value never matches.
            return Math.Abs(value - expected) < tolerance;
        }
    }
}
