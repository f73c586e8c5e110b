// Stand-in for the host's units: each unit type has a display unit; values are converted to and
// from the internal units, feet and radians.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum UnitSymbolType { UST_NONE, UST_M, UST_FT, UST_DEGREE_SYMBOL }
    public enum UnitType { UT_Undefined, UT_Length, UT_Angle, UT_Area, UT_Volume, UT_Number }
    public enum DisplayUnitType { DUT_GENERAL, DUT_METERS, DUT_CENTIMETERS, DUT_MILLIMETERS, DUT_METERS_CENTIMETERS, DUT_DECIMAL_FEET, DUT_FEET_FRACTIONAL_INCHES, DUT_DECIMAL_INCHES, DUT_FRACTIONAL_INCHES, DUT_DECIMAL_DEGREES, DUT_RADIANS }

    public class Units
    {
        private readonly Dictionary<UnitType, FormatOptions> formats = new Dictionary<UnitType, FormatOptions>
        {
            { UnitType.UT_Length, new FormatOptions(DisplayUnitType.DUT_METERS) },
            { UnitType.UT_Angle, new FormatOptions(DisplayUnitType.DUT_DECIMAL_DEGREES) }
        };
        public FormatOptions GetFormatOptions(UnitType unitType) => formats.TryGetValue(unitType, out var f) ? f : new FormatOptions(DisplayUnitType.DUT_GENERAL);
        public void SetFormatOptions(UnitType unitType, FormatOptions options) { formats[unitType] = options; }
        internal Units Clone()
        {
            var units = new Units();
            foreach (var format in formats) units.formats[format.Key] = new FormatOptions(format.Value.DisplayUnits) { UnitSymbol = format.Value.UnitSymbol };
            return units;
        }
    }

    public class FormatOptions
    {
        public FormatOptions(DisplayUnitType displayUnits) { DisplayUnits = displayUnits; }
        public DisplayUnitType DisplayUnits { get; set; }
        public UnitSymbolType UnitSymbol { get; set; }
        internal static string SymbolText(UnitSymbolType symbol) => symbol == UnitSymbolType.UST_M ? "m" : symbol == UnitSymbolType.UST_FT ? "ft" : symbol == UnitSymbolType.UST_DEGREE_SYMBOL ? "\u00b0" : string.Empty;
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

    public static class UnitUtils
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
            // Every unit type except angle gets these length units here, area and volume included.
            // Revit instead lists the units that fit the unit type, such as square units for area
            // and cubic units for volume.
            return new[] { DisplayUnitType.DUT_METERS, DisplayUnitType.DUT_CENTIMETERS, DisplayUnitType.DUT_MILLIMETERS, DisplayUnitType.DUT_DECIMAL_FEET, DisplayUnitType.DUT_DECIMAL_INCHES };
        }
    }
}
