/*
 * Reads the unit settings of an open Robot project into one RobotGeoUnitData (name, precision,
 * conversion coefficient) per quantity, such as force, moment, displacement and mass. The
 * constructor does all the work, and the static helper builds each entry from the unit manager.
 * With a null application every unit property stays null and IsUnits stays false, so callers
 * should check IsUnits before reading any unit.
 */
using RobotOM;

namespace GeoRobot
{
    public class RobotGeoUnit
    {
        /// <summary>
        /// True only once the constructor has read every unit from a non-null application.
        /// </summary>
        public bool IsUnits { get; private set; }
        public bool IsMetricAsDefault { get; private set; }

        public RobotGeoUnitData StructureDimension { get; private set; }
        public RobotGeoUnitData SectionDimension { get; private set; }
        public RobotGeoUnitData SectionProperties { get; private set; }
        public RobotGeoUnitData Force { get; private set; }
        public RobotGeoUnitData Moment { get; private set; }
        public RobotGeoUnitData StressDimension { get; private set; }
        public RobotGeoUnitData Displacement { get; private set; }
        public RobotGeoUnitData Angle { get; private set; }
        public RobotGeoUnitData Weight { get; private set; }
        public RobotGeoUnitData Mass { get; private set; }

        public RobotGeoUnit(IRobotApplication robapp)
        {

            RobotUnitMngr units = null;

            // A null application skips all reads, leaving the unit properties null rather than
            // filled with default data.
            if (robapp != null)
            {
                units = robapp.Project.Preferences.Units;

                IsMetricAsDefault = units.UseMetricAsDefault;

                StructureDimension = GetRobotGeoUnitData(units, IRobotUnitType.I_UT_STRUCTURE_DIMENSION);
                SectionDimension = GetRobotGeoUnitData(units, IRobotUnitType.I_UT_SECTION_DIMENSION);
                SectionProperties = GetRobotGeoUnitData(units, IRobotUnitType.I_UT_SECTION_PROPERTIES);
                Force = GetRobotGeoUnitData(units, IRobotUnitType.I_UT_FORCE);
                // Keeps the name and coefficient that Robot reports for force but always replaces
                // its precision with 2.
                Force = new RobotGeoUnitData(Force.Name, 2, Force.Coeff);
                Moment = GetRobotGeoUnitData(units, IRobotUnitType.I_UT_MOMENT);
                StressDimension = GetRobotGeoUnitData(units, IRobotUnitType.I_UT_STRESS);
                Displacement = GetRobotGeoUnitData(units, IRobotUnitType.I_UT_DISPLACEMENT);
                Angle = GetRobotGeoUnitData(units, IRobotUnitType.I_UT_ANGLE_ROTATION_DATA);
                Weight = GetRobotGeoUnitData(units, IRobotUnitType.I_UT_WEIGHT);
                Mass = GetRobotGeoUnitData(units, IRobotUnitType.I_UT_MASS);

                // Set only after all ten units have been read, so a true value means every unit
                // property was assigned.
                IsUnits = true;
                units = null;
            }
        }

        /// <summary>
        /// Takes the name and precision from Get(n) and the coefficient from a separate GetCoeff(n)
        /// call; a null manager yields a default RobotGeoUnitData instead of throwing.
        /// </summary>
        private static RobotGeoUnitData GetRobotGeoUnitData(RobotUnitMngr g, IRobotUnitType n)
        {
            if (g != null)
            {
                RobotUnitData data = g.Get(n);
                string name = data.Name;
                int precision = data.Precision;
                double coeff = g.GetCoeff(n);

                return new RobotGeoUnitData(name, precision, coeff);
            }
            else
            {
                return new RobotGeoUnitData();
            }
        }
    }
}
