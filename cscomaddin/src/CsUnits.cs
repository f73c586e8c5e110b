/*
 * Maps Rennetor length unit names to their display symbols and exposes the full unit list provided
 * through CsCommands. GetCsLengthSymbol looks up the name of a CsLengthUnit value in a fixed
 * table, while GetCsUnits only forwards to a delegate.
 */
using System.Collections.Generic;

namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// Contains methods to access Rennetor units
    /// </summary>
    public class CsUnits
    {
        /// <summary>
        /// Keys are lowercase full unit names, matched with the default case-sensitive comparer, so
        /// an enum member name must equal a key exactly. For example, a value named millimeter
        /// gives mm. Some symbols, such as µm and Å, are non-ASCII, so whatever displays them must
        /// handle Unicode.
        /// </summary>
        private static Dictionary<string, string> CsLengthUnits = new Dictionary<string, string>()
                                                                  {
                                                                      {"yottameter", "Ym"},
                                                                      {"zettameter", "Zm"},
                                                                      {"exameter", "Em"},
                                                                      {"petameter", "Pm"},
                                                                      {"terameter", "Tm"},
                                                                      {"gigameter", "Gm"},
                                                                      {"megameter", "Mm"},
                                                                      {"kilometer", "km"},
                                                                      {"hectometer", "hm"},
                                                                      {"decameter", "dam"},
                                                                      {"meter", "m"},
                                                                      {"decimeter", "dm"},
                                                                      {"centimeter", "cm"},
                                                                      {"millimeter", "mm"},
                                                                      {"micrometer", "µm"},
                                                                      {"nanometer", "nm"},
                                                                      {"picometer", "pm"},
                                                                      {"femtometer", "fm"},
                                                                      {"attometer", "am"},
                                                                      {"zeptometer", "zm"},
                                                                      {"yoctometer", "ym"},
                                                                      {"inch", "in"},
                                                                      {"milliinch", "mil"},
                                                                      {"microinch", "µin"},
                                                                      {"foot", "ft"},
                                                                      {"mile", "mi"},
                                                                      {"nautimile", "nmi"},
                                                                      {"yard", "yd"},
                                                                      {"angstrom", "Å"},
                                                                  };

        /// <summary>
        /// Get list of all potential Rennetor units
        /// </summary>
        /// <returns></returns>
        public static string[] GetCsUnits()
        {
            // Returns whatever the delegate held in CsCommands.GetCsUnits produces, with no
            // filtering or caching here.
            return CsCommands.GetCsUnits.Invoke();
        }

        public static string GetCsLengthSymbol(CsLengthUnit csLengthUnit)
        {
            // Uses the enum value's name. A name with no entry, including the numeric text
            // ToString gives for an undefined value, returns an empty string instead of throwing.
            if (CsLengthUnits.ContainsKey(csLengthUnit.ToString()))
            {
                return CsLengthUnits[csLengthUnit.ToString()];
            }
            return "";
        }
    }
}
