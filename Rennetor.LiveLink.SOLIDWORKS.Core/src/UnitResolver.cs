/*
 * Maps units of measure between SOLIDWORKS equation text or unit codes and RENNETOR unit strings,
 * and gives meter scale factors for SOLIDWORKS length codes. GetUnit, EndsWithUnitType and
 * ContainsUnitType each look only at the text after the first '=' when one is present. GetUnit
 * picks one unit by ordered substring search. The other two test the text against a unit list
 * chosen by unitType through the shared Compare helper. The lookup tables are static fields that
 * this class never modifies, so instances carry no state and the methods can be called in any
 * order.
 */
namespace Rennetor.LiveLink.SOLIDWORKS.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SolidWorks.Interop.swconst;

    public class UnitResolver
    {
        /// <summary>
        /// These values are the unitType codes accepted by Compare, EndsWithUnitType,
        /// ContainsUnitType and ConvertToRennetorUnit.
        /// </summary>
        public static readonly int ANGULAR = 0;
        public static readonly int LENGTH = 1;
        /// <summary>
        /// Compare treats any unitType other than ANGULAR or LENGTH, including this one, as the
        /// combined length-and-angular list.
        /// </summary>
        public static readonly int ANGULAR_OR_LENGTH = 2;

        /// <summary>
        /// Order in these lists does not matter because Compare only asks whether any entry
        /// matches.
        /// </summary>
        private static readonly List<string> m_LengthUnitList = new List<string>() { "uin", "mil", "mm", "cm", "ft", "in", "um", "nm", "m", "A" };
        private static readonly List<string> m_AngularUnitList = new List<string>() { "deg", "rad" };
        private static readonly List<string> m_LengthAndAngularUnitList = new List<string>() { "deg", "rad", "uin", "mil", "mm", "cm", "ft", "in", "um", "nm", "m", "A" };

        /// <summary>
        /// Feet-inches maps to "in", matching the 0.0254 inch factor GetScaleFactor returns for the
        /// same code.
        /// </summary>
        private static readonly Dictionary<int, string> m_SWtoRENNETOR_LengthDictionary = new Dictionary<int, string>()
        {
            {(int)swLengthUnit_e.swMM, "mm"},
            {(int)swLengthUnit_e.swCM, "cm"},
            {(int)swLengthUnit_e.swMETER, "m"},
            {(int)swLengthUnit_e.swINCHES, "in"},
            {(int)swLengthUnit_e.swFEET, "ft"},
            {(int)swLengthUnit_e.swFEETINCHES, "in"},
            {(int)swLengthUnit_e.swANGSTROM, "Å"},
            {(int)swLengthUnit_e.swNANOMETER, "nm"},
            {(int)swLengthUnit_e.swMICRON, "um"},
            {(int)swLengthUnit_e.swMIL, "mil"},
            {(int)swLengthUnit_e.swUIN, "uin"}

            //note RENNETOR does not support precision for SOLIDWORKS unit types
        };


        /// <summary>
        /// Degree-minute and degree-minute-second codes map to an empty string, so callers get the
        /// same result as for an unknown code.
        /// </summary>
        private static readonly Dictionary<int, string> m_SWtoRENNETOR_AngularDictionary = new Dictionary<int, string>()
        {
            {(int)swAngleUnit_e.swDEGREES, "deg"},
            {(int)swAngleUnit_e.swDEG_MIN, String.Empty},
            {(int)swAngleUnit_e.swDEG_MIN_SEC, String.Empty},
            {(int)swAngleUnit_e.swRADIANS, "rad"},
        };

        /// <summary>
        /// Returns the first unit that occurs exactly once in the text, or an empty string for
        /// null, empty or unmatched input.
        /// </summary>
        public string GetUnit( string variable )
        {
            string uom = "";
            if ( String.IsNullOrEmpty( variable ) )
            {
                return uom;
            }

            //only if present, parse the portion of the string after the '=' sign
            if ( variable.Contains( '=' ) )
            {
                variable = variable.Substring( variable.IndexOf( '=' ) + 1 );
            }

            // Longer units are tested before their substrings: "mm" before "m", and "uin" before
            // "in". For "D1 = 25mm", the text after '=' is " 25mm", which holds "mm" once, so the
            // result is "mm". For "2in", every earlier test fails and "in" matches.
            if ( variable.Contains( "mm" ) && variable.IndexOf( "mm" ) == variable.LastIndexOf( "mm" ) )
            {
                uom = "mm";
            }
            else if ( variable.Contains( "cm" ) && variable.IndexOf( "cm" ) == variable.LastIndexOf( "cm" ) )
            {
                uom = "cm";
            }
            else if ( variable.Contains( "ft" ) && variable.IndexOf( "ft" ) == variable.LastIndexOf( "ft" ) )
            {
                uom = "ft";
            }
            else if ( variable.Contains( "uin" ) && variable.IndexOf( "uin" ) == variable.LastIndexOf( "uin" ) )
            {
                uom = "uin";
            }
            else if ( variable.Contains( "in" ) && variable.IndexOf( "in" ) == variable.LastIndexOf( "in" ) )
            {
                uom = "in";
            }
            else if ( variable.Contains( "um" ) && variable.IndexOf( "um" ) == variable.LastIndexOf( "um" ) )
            {
                uom = "um";
            }
            else if ( variable.Contains( "deg" ) && variable.IndexOf( "deg" ) == variable.LastIndexOf( "deg" ) )
            {
                uom = "deg";
            }
            else if ( variable.Contains( "rad" ) && variable.IndexOf( "rad" ) == variable.LastIndexOf( "rad" ) )
            {
                uom = "rad";
            }
            else if ( variable.Contains( "mil" ) && variable.IndexOf( "mil" ) == variable.LastIndexOf( "mil" ) )
            {
                uom = "mil";
            }
            else if ( variable.Contains( "nm" ) && variable.IndexOf( "nm" ) == variable.LastIndexOf( "nm" ) )
            {
                uom = "nm";
            }
            else if ( variable.Contains( "m" ) && variable.IndexOf( "m" ) == variable.LastIndexOf( "m" ) )
            {
                uom = "m";
            }
            else if ( variable.Contains( "A" ) && variable.IndexOf( "A" ) == variable.LastIndexOf( "A" ) )
            {
                uom = "A";
            }

            return uom;
        }

        /// <summary>
        /// Runs predicate over the list selected by unitType and stops at the first entry for which
        /// it is true. An empty list or no match gives false.
        /// </summary>
        private bool Compare( int unitType, Func<string, bool> predicate )
        {
            List<string> whichList;
            if ( unitType == ANGULAR )
            {
                whichList = m_AngularUnitList;
            }
            else if ( unitType == LENGTH )
            {
                whichList = m_LengthUnitList;
            }
            else
            {
                whichList = m_LengthAndAngularUnitList;
            }
            
            foreach ( var item in whichList )
            {
                if ( predicate( item ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Any listed suffix is enough for a true result. With LENGTH, "x = 5mm" is true because it
        /// ends with "mm", and it would also end with "m". With ANGULAR, "30deg" is true and "5mm"
        /// is false.
        /// </summary>
        public bool EndsWithUnitType( int unitType, string input )
        {
            if ( String.IsNullOrEmpty( input ) )
            {
                return false;
            }

            //only if present, parse the portion of the string after the '=' sign
            if ( input.Contains( '=' ) )
            {
                input = input.Substring( input.IndexOf( '=' ) + 1 );
            }

            // The lambda captures input after the '=' trimming, so the comparison sees only the
            // right-hand side.
            return Compare( unitType, x => input.EndsWith( x ) );
        }
        
        /// <summary>
        /// Any listed unit anywhere after '=' is a match. With LENGTH, single letters such as "m"
        /// or "A" make this true for many strings that are not units.
        /// </summary>
        public bool ContainsUnitType( int unitType, string input )
        {
            if ( String.IsNullOrEmpty( input ) )
            {
                return false;
            }

            //only if present, parse the portion of the string after the '=' sign
            if ( input.Contains( '=' ) )
            {
                input = input.Substring( input.IndexOf( '=' ) + 1 );
            }

            return Compare( unitType, x => input.Contains( x ) );
        }

        /// <summary>
        /// Converts the provided SOLIDWORKS unit type into a RENNETOR unit type.
        /// </summary>
        /// <remarks>
        /// there's not a simple mapping of SOLIDWORKS to RENNETOR unit types:  in addition to mapping the strings,
        /// RENNETOR does not support the "displayed resolution" that may be specified in SOLIDWORKS equations.
        /// </remarks>
        public string ConvertToRennetorUnit( int unitType, int SOLIDWORKS_UnitType )
        {
            // Only ANGULAR and LENGTH consult a table. ANGULAR_OR_LENGTH or any other value
            // returns an empty string.
            if ( unitType == ANGULAR )
            {
                // A key check before indexing keeps an unknown SOLIDWORKS code from throwing
                // KeyNotFoundException. Unknown codes yield an empty string instead.
                if ( m_SWtoRENNETOR_AngularDictionary.Keys.Contains( SOLIDWORKS_UnitType ) )
                {
                    return m_SWtoRENNETOR_AngularDictionary[ SOLIDWORKS_UnitType ];
                }
                else
                {
                    //no match found, return empty string for unit
                    return string.Empty;
                }
            }
            else if ( unitType == LENGTH )
            {
                if ( m_SWtoRENNETOR_LengthDictionary.Keys.Contains( SOLIDWORKS_UnitType ) )
                {
                    return m_SWtoRENNETOR_LengthDictionary[ SOLIDWORKS_UnitType ];
                }
                else
                {
                    //no match found, return empty string for unit
                    return string.Empty;
                }
            }
            
            //only handles the length types and angle types
            return string.Empty;
        }

        /// <summary>
        /// Returns the multiplier that converts a value in the given SOLIDWORKS length unit to
        /// meters. For example, 10 inches × 0.0254 = 0.254 m.
        /// </summary>
        public double GetScaleFactor( int swLengthUnit )
        {
            switch ( swLengthUnit )
            {
                case (int)swLengthUnit_e.swMM:
                    return 0.001;

                case (int)swLengthUnit_e.swCM:
                    return 0.01;

                case (int)swLengthUnit_e.swMETER:
                    return 1;

                case (int)swLengthUnit_e.swINCHES:
                    return 0.0254;

                case (int)swLengthUnit_e.swFEET:
                    return 0.3048;

                // Feet-inches values are scaled as inches, not feet.
                case (int)swLengthUnit_e.swFEETINCHES:
                    return 0.0254;

                case (int)swLengthUnit_e.swANGSTROM:
                    return 1E-10;

                case (int)swLengthUnit_e.swNANOMETER:
                    return 1E-9;

                case (int)swLengthUnit_e.swMICRON:
                    return 1E-6;

                case (int)swLengthUnit_e.swMIL:
                    return 2.54E-5;

                case (int)swLengthUnit_e.swUIN:
                    return 2.54E-8;

                // Unrecognized codes return 1, so a value in an unknown unit passes through
                // unchanged, as if it were already in meters.
                default:
                    return 1;
            }
        }
    }
}
