namespace Rennetor.LiveLink.AutoCAD
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    /// <summary>
    /// Translates the drawing's unit names into the solver's unit names, and angles between
    /// decimal degrees and the drawing's degrees-minutes-seconds form (45d30'15").
    /// </summary>
    public class MeasurementUnitConverter : IMeasurementUnitConverter
    {
        /// <summary>
        /// The angular units in the order of the drawing's AUNITS setting (0 to 4).
        /// </summary>
        private static readonly string[] AngularUnits =
            { "decimal degrees", "degrees-minutes-seconds", "gradians", "radians", "surveyors units" };

        /// <summary>
        /// The drawing's linear units (INSUNITS names) and the solver's names for them.
        /// </summary>
        private static readonly Dictionary<string, string> LengthUnits = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Inches", "in" }, { "Feet", "ft" }, { "Miles", "mi" }, { "Millimeters", "mm" }, { "Centimeters", "cm" },
            { "Meters", "m" }, { "Kilometers", "km" }, { "Microinches", "uin" }, { "Mils", "mil" }, { "Yards", "yd" },
            { "Angstroms", "\u00c5" }, { "Nanometers", "nm" }, { "Microns", "um" }, { "Decimeters", "dm" },
            { "Dekameters", "dam" }, { "Hectometers", "hm" }, { "Gigameters", "Gm" }, { "Astronomical", "au" },
            { "LightYears", "ly" }, { "Parsecs", "pc" }
        };

        private static readonly Regex DegreesMinutesSeconds =
            new Regex(@"^\s*(-)?(\d+(?:\.\d+)?)d(?:(\d+(?:\.\d+)?)')?(?:(\d+(?:\.\d+)?)"")?\s*$", RegexOptions.IgnoreCase);

        public string GetAutocadAngularUnit(int aunits)
        {
            return aunits >= 0 && aunits < AngularUnits.Length ? AngularUnits[aunits] : "undefined";
        }

        /// <summary>
        /// Degrees in either form are "deg" and radians "rad"; gradians and surveyor's bearings
        /// have no solver unit and give "undefined".
        /// </summary>
        public string ConvertToRennetorAngularUnit(string unit)
        {
            switch ((unit ?? string.Empty).ToLowerInvariant())
            {
                case "decimal degrees":
                case "degrees-minutes-seconds":
                    return "deg";
                case "radians":
                    return "rad";
                default:
                    return "undefined";
            }
        }

        public string ConvertToRennetorLengthUnit(string unit)
        {
            string result;
            return unit != null && LengthUnits.TryGetValue(unit, out result) ? result : "undefined";
        }

        /// <summary>
        /// "45d30'15\"" gives "45.5041666666667"; text that is not in that form comes back as it is.
        /// </summary>
        public string ConvertToDecimalDegrees(string degreesMinutesSeconds)
        {
            Match match = DegreesMinutesSeconds.Match(degreesMinutesSeconds ?? string.Empty);
            if (!match.Success)
            {
                return degreesMinutesSeconds;
            }

            double value = Parse(match.Groups[2]) + Parse(match.Groups[3]) / 60 + Parse(match.Groups[4]) / 3600;
            return (match.Groups[1].Success ? -value : value).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "45.5" gives "45d30'0\""; seconds keep four decimals. Text that is not a number comes
        /// back as it is.
        /// </summary>
        public string ConvertToDegreesMinutesSeconds(string decimalDegrees)
        {
            double value;
            if (!double.TryParse(decimalDegrees, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return decimalDegrees;
            }

            double magnitude = Math.Abs(value);
            double degrees = Math.Floor(magnitude);
            double minutes = Math.Floor((magnitude - degrees) * 60);
            double seconds = Math.Round(((magnitude - degrees) * 60 - minutes) * 60, 4);
            if (seconds >= 60)
            {
                seconds -= 60;
                minutes++;
            }

            if (minutes >= 60)
            {
                minutes -= 60;
                degrees++;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0}{1}d{2}'{3}\"", value < 0 ? "-" : string.Empty, degrees, minutes, seconds);
        }

        private static double Parse(Group group)
        {
            return group.Success ? double.Parse(group.Value, CultureInfo.InvariantCulture) : 0;
        }
    }
}
