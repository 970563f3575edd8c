// Stand-in for the maker's shared library GeoCommonUtils (input ranges and their checks), written from
// its callers. Ranges are SI values (metres); the range rules show and check them in the unit chosen
// for the quantity.
using System.Globalization;
using System.Windows.Controls;
using System.Xml.Linq;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Validators;
using GeoCommonUtils.Resources;

namespace GeoCommonUtils
{
    public static class Utils
    {
        /// <summary>Sets the rule to accept min..max (SI) of the quantity, read in its current unit.</summary>
        public static void SetUpValidation(RangeValidationRule rule, UnitNames unit, double min, double max)
        {
            rule.Min = min;
            rule.Max = max;
            rule.IsInteger = unit == UnitNames.NoUnitInt;
            rule.Unit = unit == UnitNames.NoUnit || unit == UnitNames.NoUnitInt
                ? null
                : (XElement)typeof(RobotUnitSettings).GetProperty(unit.ToString()).GetValue(RobotUnitSettings.Instance);
        }
    }

    /// <summary>Limits of the pile and layout inputs (counts, and lengths in metres).</summary>
    public static class ValuesRanges
    {
        public const double MMin = 1, MMax = 100, NMin = 1, NMax = 100;
        public const double RMin = 0.1, RMax = 100;
        public const double DMin = 0.05, DMax = 5, BMin = 0.05, BMax = 5;
        public const double PileLengthMin = 0.5, PileLengthMax = 200;
        public const double LevelOfCapMin = -1000, LevelOfCapMax = 1000;
        public const double MaxSupportsSpanMin = 0.05, MaxSupportsSpanMax = 10;
        public const double DepthOfZoneIMin = 0, DepthOfZoneIMax = 200, DepthOfZoneIIMin = 0, DepthOfZoneIIMax = 200;
        public const double MaxSpanInZoneIMin = 0.05, MaxSpanInZoneIMax = 10, MaxSpanInZoneIIMin = 0.05, MaxSpanInZoneIIMax = 10;
    }
}

namespace GeoCommonUtils.Resources
{
    /// <summary>The quantity of an input: a RobotUnitSettings unit of that name, or none.</summary>
    public enum UnitNames
    {
        NoUnit, NoUnitInt, RobotStructureDimension, RobotSectionDimension, RobotArea, RobotForceByLength,
        RobotForceXSectionDimensionByAngle
    }

    public static class CommonStrings
    {
        public static string ApplicationName => "QuadeLio";
        public static string ApplicationPilesNameStandAlone => "QuadeLio";
        public static string Project => "Project";
        public static string Trial => "Trial";
    }
}

namespace GeoCommonUtils.Validators
{
    /// <summary>As RangeValidationRule, and an empty text (no value) passes too.</summary>
    public class RangeAndNullValidationRule : RangeValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return value == null || (value is string text && string.IsNullOrWhiteSpace(text)) ? ValidationResult.ValidResult : base.Validate(value, cultureInfo);
        }
    }
}

namespace GeoCommonUtils.TwoStepValidation
{
    /// <summary>Holds an editable ComboBox whose text binding carries the validation rules.</summary>
    public class ComboBoxTextValidator : ContentControl
    {
    }
}
