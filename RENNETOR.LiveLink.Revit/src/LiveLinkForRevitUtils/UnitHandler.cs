using Autodesk.Revit.DB;

namespace LiveLinkForRevitUtils
{
    /// <summary>
    /// The units of the current document, named as RENNETOR names them: its length and angle
    /// units, read from the document's unit settings whenever the current document changes or is
    /// edited. Exported geometry is written in the document's length unit.
    /// </summary>
    public static class UnitHandler
    {
        public static string CurrentRennetorDocumentLengthUnit { get; private set; } = "m";

        public static string CurrentRennetorDocumentAngleUnit { get; private set; } = "deg";

        public static string GetCurrentUnitForSAT
        {
            get { return CurrentRennetorDocumentLengthUnit; }
        }

        public static void UpdateDocumentUnitSettings(Document document)
        {
            Units units = document.GetUnits();
            CurrentRennetorDocumentLengthUnit = ToRennetorUnit(units.GetFormatOptions(UnitType.UT_Length).DisplayUnits);
            CurrentRennetorDocumentAngleUnit = ToRennetorUnit(units.GetFormatOptions(UnitType.UT_Angle).DisplayUnits);
        }

        /// <summary>
        /// Display units without a RENNETOR name of their own are given the unit they are shown in,
        /// for example metres and centimetres as "m" and fractional inches as "in".
        /// </summary>
        public static string ToRennetorUnit(DisplayUnitType displayUnitType)
        {
            switch (displayUnitType)
            {
                case DisplayUnitType.DUT_CENTIMETERS: return "cm";
                case DisplayUnitType.DUT_MILLIMETERS: return "mm";
                case DisplayUnitType.DUT_DECIMAL_FEET:
                case DisplayUnitType.DUT_FEET_FRACTIONAL_INCHES: return "ft";
                case DisplayUnitType.DUT_DECIMAL_INCHES:
                case DisplayUnitType.DUT_FRACTIONAL_INCHES: return "in";
                case DisplayUnitType.DUT_DECIMAL_DEGREES: return "deg";
                case DisplayUnitType.DUT_RADIANS: return "rad";
                default: return "m";
            }
        }
    }
}
