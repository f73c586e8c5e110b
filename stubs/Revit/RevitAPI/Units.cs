// Stand-in for the host's units: each unit type has a display unit; values are converted to and
// from the internal units, feet and radians.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Units
    {
        private readonly Dictionary<UnitType, FormatOptions> formats = new Dictionary<UnitType, FormatOptions>
        {
            { UnitType.UT_Length, new FormatOptions(DisplayUnitType.DUT_METERS) },
            { UnitType.UT_Angle, new FormatOptions(DisplayUnitType.DUT_DECIMAL_DEGREES) }
        };
        public FormatOptions GetFormatOptions(UnitType unitType) => formats.TryGetValue(unitType, out var f) ? f : new FormatOptions(DisplayUnitType.DUT_GENERAL);
        public void SetFormatOptions(UnitType unitType, FormatOptions options) { formats[unitType] = options; }
    }

    public partial class FormatOptions
    {
        public FormatOptions(DisplayUnitType displayUnits) { DisplayUnits = displayUnits; }
        public DisplayUnitType DisplayUnits { get; set; }
        public UnitSymbolType UnitSymbol { get; set; }
        public static IList<UnitSymbolType> GetValidUnitSymbols(DisplayUnitType displayUnitType)
        {
            switch (displayUnitType)
            {
                case DisplayUnitType.DUT_METERS: return new[] { UnitSymbolType.UST_NONE, UnitSymbolType.UST_M };
                case DisplayUnitType.DUT_DECIMAL_FEET: return new[] { UnitSymbolType.UST_NONE, UnitSymbolType.UST_FT };
                case DisplayUnitType.DUT_DECIMAL_DEGREES: return new[] { UnitSymbolType.UST_NONE, UnitSymbolType.UST_DEGREE_SYMBOL };
                default: return new[] { UnitSymbolType.UST_NONE };
            }
        }
    }

    public partial class UnitUtils
    {
        private static double Factor(DisplayUnitType unit)
        {
            switch (unit)
            {
                case DisplayUnitType.DUT_METERS:
                case DisplayUnitType.DUT_METERS_CENTIMETERS: return 0.3048;
                case DisplayUnitType.DUT_CENTIMETERS: return 30.48;
                case DisplayUnitType.DUT_MILLIMETERS: return 304.8;
                case DisplayUnitType.DUT_DECIMAL_INCHES:
                case DisplayUnitType.DUT_FRACTIONAL_INCHES: return 12.0;
                case DisplayUnitType.DUT_DECIMAL_DEGREES: return 180.0 / System.Math.PI;
                default: return 1.0;
            }
        }
        public static double ConvertFromInternalUnits(double value, DisplayUnitType unit) => value * Factor(unit);
        public static double ConvertToInternalUnits(double value, DisplayUnitType unit) => value / Factor(unit);
        public static bool IsValidUnitType(UnitType unitType) => unitType == UnitType.UT_Length || unitType == UnitType.UT_Angle || unitType == UnitType.UT_Area || unitType == UnitType.UT_Volume;
        public static bool IsValidDisplayUnit(DisplayUnitType unit) => unit != DisplayUnitType.DUT_GENERAL;
        public static IList<DisplayUnitType> GetValidDisplayUnits(UnitType unitType)
        {
            if (unitType == UnitType.UT_Angle) return new[] { DisplayUnitType.DUT_DECIMAL_DEGREES, DisplayUnitType.DUT_RADIANS };
            return new[] { DisplayUnitType.DUT_METERS, DisplayUnitType.DUT_CENTIMETERS, DisplayUnitType.DUT_MILLIMETERS, DisplayUnitType.DUT_DECIMAL_FEET, DisplayUnitType.DUT_DECIMAL_INCHES };
        }
    }
}
