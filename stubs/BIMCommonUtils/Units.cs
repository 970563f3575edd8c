// Stand-in for the maker's shared library BIMCommonUtils (unit conversion), written from its callers.
// Values are kept in SI; a unit is an XElement (Name, Symbol, Coefficient, Description,
// LocalizedDescription, Precision, ValueFormat) and a value is shown as value * Coefficient, formatted
// with ValueFormat (or Precision). The unit tables below are ordinary SI and imperial units.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace BIMCommonUtils.Converters.Units
{
    /// <summary>
    /// Unit groups. Several names differ from their quantity: Stress holds the moment of inertia
    /// (section unit ^4), Stress2 the area (^2), Length the stress, Section the specific weight,
    /// D_Length force by length, Degrees force by angle, D_Force and D_Stress force x structure or
    /// section dimension by angle.
    /// </summary>
    public enum GroupsEnum
    {
        StructureDimension, SectionDimension, Displacement, Angle, Weight, Mass, N_A, Force, Stress, Stress2,
        Length, Section, D_Length, Degrees, D_Force, D_Stress, Moment
    }

    public enum UnitAttributes
    {
        Name, Symbol, Coefficient, Description, LocalizedDescription, Precision, ValueFormat
    }

    /// <summary>The unit chosen for each group; every instance reads and writes the same settings.</summary>
    public class RobotUnitSettings
    {
        private static readonly Dictionary<string, XElement> Units =
            UnitsHelper.Table.Elements().ToDictionary(g => (string)g.Attribute("Name"), g => new XElement(g.Elements().First()));

        public static RobotUnitSettings Instance { get; } = new RobotUnitSettings();

        public Dictionary<string, XElement> Dictionary => Units;

        public XElement RobotStructureDimension => Units[nameof(GroupsEnum.StructureDimension)];
        public XElement RobotSectionDimension => Units[nameof(GroupsEnum.SectionDimension)];
        public XElement RobotAngle => Units[nameof(GroupsEnum.Angle)];
        public XElement RobotMomentInertia => Units[nameof(GroupsEnum.Stress)];
        public XElement RobotArea => Units[nameof(GroupsEnum.Stress2)];
        public XElement RobotStress => Units[nameof(GroupsEnum.Length)];
        public XElement RobotSpecificWeight => Units[nameof(GroupsEnum.Section)];
        public XElement RobotForceByLength => Units[nameof(GroupsEnum.D_Length)];
        public XElement RobotForceXStructureDimensionByAngle => Units[nameof(GroupsEnum.D_Force)];
        public XElement RobotForceXSectionDimensionByAngle => Units[nameof(GroupsEnum.D_Stress)];

        /// <summary>Selects the unit of that name (or symbol) in the group; an unknown name becomes a unit with the given factor.</summary>
        public void SetRobotUnit(string group, string unitName, double factor)
        {
            SetXElement(group, UnitsHelper.GetUnitByName(group, unitName) ?? UnitsHelper.CreateUnit(unitName, unitName, factor, "F2"));
        }

        /// <summary>As above, and shows the values with that many decimals.</summary>
        public void SetRobotUnit(string group, string unitName, double factor, int precision)
        {
            XElement unit = UnitsHelper.GetUnitByName(group, unitName) ?? UnitsHelper.CreateUnit(unitName, unitName, factor, null);
            unit.SetAttributeValue(nameof(UnitAttributes.Precision), "F" + precision);
            SetXElement(group, unit);
        }

        /// <summary>Coefficient of the named unit of the group; 1 when the group has no such unit.</summary>
        public double GetUnitFactor(string group, string unitName)
        {
            XElement unit = UnitsHelper.GetUnitByName(group, unitName);
            return unit == null ? 1d : UnitsHelper.Coefficient(unit);
        }

        /// <summary>Makes (a copy of) the unit the group's unit; its values are shown with its Precision.</summary>
        public void SetXElement(string group, XElement unit)
        {
            var copy = new XElement(unit);
            copy.SetAttributeValue(nameof(UnitAttributes.ValueFormat), (string)copy.Attribute(nameof(UnitAttributes.Precision)));
            Units[group] = copy;
        }
    }

    public class UnitsHelper
    {
        // group|precision|units; a unit is [Name=]Symbol:Coefficient, Coefficient = units per SI unit.
        // Global0 is the SI unit of each group; Id is the template that derived units are made from.
        // Global1 and Length1 are the stress units of a host stress coefficient of 1000 (kPa, kN/m^2).
        private const string LengthUnits = "Global0=m:1 dm:10 cm:100 mm:1000 ft:3.280839895 in:39.37007874";
        private const string ForceUnits = "Global0=N:1 daN:0.1 kN:0.001 MN:1E-06 T:0.000101971621 kip:0.000224808943 lb:0.224808943";
        private const string ForceByAngleUnits = "Global0=N*m/rad:1 kN*m/rad:0.001 kN*m/Deg:1.745329252E-05 MN*m/rad:1E-06 Id=:1";
        private static readonly string[] Definitions =
        {
            "StructureDimension|F2|" + LengthUnits,
            "SectionDimension|F3|" + LengthUnits,
            "Displacement|F4|" + LengthUnits,
            "Angle|F2|Global0=rad:1 Deg:57.29577951 Grad:63.66197724",
            "Weight|F2|" + ForceUnits,
            "Mass|F2|Global0=kg:1 t:0.001 lb:2.204622622",
            "N_A|F2|Global0=:1",
            "Force|F2|" + ForceUnits,
            "Stress|F8|Global0=m^4:1 dm^4:1E+04 cm^4:1E+08 mm^4:1E+12 in^4:2402509.61 ft^4:115.8617668",
            "Stress2|F6|Global0=m^2:1 dm^2:100 cm^2:1E+04 mm^2:1E+06 in^2:1550.0031 ft^2:10.76391042",
            "Length|F2|Global0=Pa:1 Global1=kPa:0.001 Length1=kN/m^2:0.001 MPa:1E-06 psi:0.000145037738 ksi:1.45037738E-07 Id=:1",
            "Section|F2|Global0=N/m^3:1 kN/m^3:0.001 lb/ft^3:0.00636588 Id=:1",
            "D_Length|F2|Global0=N/m:1 kN/m:0.001 MN/m:1E-06 kip/ft:6.85217659E-05 Id=:1",
            "Degrees|F2|Global0=N/rad:1 kN/rad:0.001 kN/Deg:1.745329252E-05 Id=:1",
            "D_Force|F2|" + ForceByAngleUnits,
            "D_Stress|F2|" + ForceByAngleUnits,
            "Moment|F2|Global0=N*m:1 kN*m:0.001 MN*m:1E-06 kip*ft:0.000737562149",
        };

        /// <summary>All groups: &lt;Units&gt;&lt;Group Name=".."&gt;&lt;Unit .../&gt;...</summary>
        internal static readonly XElement Table = new XElement("Units", Definitions.Select(definition =>
        {
            string[] parts = definition.Split('|');
            return new XElement("Group", new XAttribute("Name", parts[0]), parts[2].Split(' ').Select(unit =>
            {
                int colon = unit.LastIndexOf(':'), equals = unit.IndexOf('=');
                string symbol = unit.Substring(equals + 1, colon - equals - 1);
                return CreateUnit(equals < 0 ? symbol : unit.Substring(0, equals), symbol,
                    double.Parse(unit.Substring(colon + 1), CultureInfo.InvariantCulture), parts[1]);
            }));
        }));

        internal static XElement CreateUnit(string name, string symbol, double coefficient, string precision)
        {
            return new XElement("Unit",
                new XAttribute(nameof(UnitAttributes.Name), name),
                new XAttribute(nameof(UnitAttributes.Symbol), symbol),
                new XAttribute(nameof(UnitAttributes.Coefficient), coefficient.ToString("R", CultureInfo.InvariantCulture)),
                new XAttribute(nameof(UnitAttributes.Description), symbol),
                new XAttribute(nameof(UnitAttributes.LocalizedDescription), symbol),
                new XAttribute(nameof(UnitAttributes.Precision), precision ?? "F2"),
                new XAttribute(nameof(UnitAttributes.ValueFormat), precision ?? "F2"));
        }

        internal static double Coefficient(XElement unit)
        {
            double coefficient;
            return unit != null && double.TryParse((string)unit.Attribute(nameof(UnitAttributes.Coefficient)), NumberStyles.Float, CultureInfo.InvariantCulture, out coefficient)
                ? coefficient : 1d;
        }

        private static XElement FindGroup(string group)
        {
            return Table.Elements().FirstOrDefault(g => (string)g.Attribute("Name") == group);
        }

        /// <summary>The units of a group, as they stand in the table (each with its group as parent).</summary>
        public IEnumerable<XElement> GetUnits(string group)
        {
            return FindGroup(group)?.Elements().Where(u => (string)u.Attribute(nameof(UnitAttributes.Name)) != "Id");
        }

        /// <summary>A copy of the unit of the group whose name or symbol matches; null when there is none.</summary>
        public static XElement GetUnitByName(string group, string name)
        {
            XElement unit = FindGroup(group)?.Elements().FirstOrDefault(u =>
                string.Equals((string)u.Attribute(nameof(UnitAttributes.Name)), name, StringComparison.OrdinalIgnoreCase)
                || string.Equals((string)u.Attribute(nameof(UnitAttributes.Symbol)), name, StringComparison.OrdinalIgnoreCase));
            return unit == null ? null : new XElement(unit);
        }

        /// <summary>The SI value converted into the unit and formatted with its format.</summary>
        public static string GetDisplay(double value, XElement unit)
        {
            string format = (string)unit?.Attribute(nameof(UnitAttributes.ValueFormat)) ?? (string)unit?.Attribute(nameof(UnitAttributes.Precision)) ?? "G";
            return (value * Coefficient(unit)).ToString(format == "general" ? "G" : format, CultureInfo.CurrentCulture);
        }

        public static string GetDisplayWithUnit(double value, XElement unit)
        {
            return (GetDisplay(value, unit) + " " + GetDisplayNameUnit(unit)).TrimEnd();
        }

        public static string GetDisplayNameUnit(XElement unit)
        {
            return (string)unit?.Attribute(nameof(UnitAttributes.Symbol)) ?? string.Empty;
        }

        /// <summary>The unit symbol in brackets, for axis and column labels.</summary>
        public static string GetFormattedDisplayNameUnit(XElement unit)
        {
            return "[" + GetDisplayNameUnit(unit) + "]";
        }
    }

    public static class UnitsExtensions
    {
        public static string GetDisplay(this double value, XElement unit)
        {
            return UnitsHelper.GetDisplay(value, unit);
        }
    }

    /// <summary>Units for the report in the plug-in context, set one by one; each change is announced.</summary>
    public class RobotUnitProvider : INotifyPropertyChanged
    {
        private readonly Dictionary<string, XElement> units = new Dictionary<string, XElement>();

        public event PropertyChangedEventHandler PropertyChanged;

        public XElement RobotAngleUnion { get => Get(); set => Set(value); }
        public XElement RobotForceByAngleUnion { get => Get(); set => Set(value); }
        public XElement RobotForceByLengthUnion { get => Get(); set => Set(value); }
        public XElement RobotForceUnion { get => Get(); set => Set(value); }
        public XElement RobotForceXSectionDimensionByAngleUnion { get => Get(); set => Set(value); }
        public XElement RobotForceXStructureDimensionByAngleUnion { get => Get(); set => Set(value); }
        public XElement RobotMomentUnion { get => Get(); set => Set(value); }
        public XElement RobotSpecificWeightUnion { get => Get(); set => Set(value); }
        public XElement RobotStressUnion { get => Get(); set => Set(value); }
        public XElement RobotWeightUnion { get => Get(); set => Set(value); }

        private XElement Get([CallerMemberName] string name = null)
        {
            XElement unit;
            return units.TryGetValue(name, out unit) ? unit : null;
        }

        private void Set(XElement unit, [CallerMemberName] string name = null)
        {
            units[name] = unit;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
