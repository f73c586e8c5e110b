using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD.Loader 
{
    /// <summary>
    /// Orders version strings by major, minor, sub-minor letter, update and revision.
    /// </summary>
    public class PartNumberComparer : IComparer<string> 
    {
        /// <summary>
        /// Returns the larger of two specified string values
        /// </summary>
        /// <param name="a">The first version number</param>
        /// <param name="b">The second version number</param>
        /// <returns></returns>
        public string Max(string a, string b)
        {
            var x = ConvertToNumber(a);
            var y = ConvertToNumber(b);
            var comp = Compare(x, y);
            // Ties return a, so Max keeps the first argument when the two versions are equal.
            if (comp == -1)
            {
                return b;
            }
            return a;
        }

        /// <summary>
        /// Returns an indication of the relative values of two Tuples [int, int, string, int, int]
        /// </summary>
        /// <param name="a">Tuple</param>
        /// <param name="b">Tuple</param>
        /// <returns>
        /// A signed number indicating the relative values of the two tuples.
        /// </returns>
        public int Compare(Tuple<int, int, string, int, int> a, Tuple<int, int, string, int, int> b)
        {
            if (a == null || b == null)
            {
                // ConvertToNumber returns null for blank text, so comparing a blank version string
                // ends here.
                throw new ArgumentNullException("one or both tuples for compairson are null");
            }

            // Compare major
            if (a.Item1 > b.Item1)
            {
                return 1;
            }

            if (a.Item1 < b.Item1)
            {
                return -1;
            }

            // compare minor
            if (a.Item2 > b.Item2)
            {
                return 1;
            }

            if (a.Item2 < b.Item2)
            {
                return -1;
            }

            // compare subminor idenitifier            
            if (string.Compare(a.Item3, b.Item3, CultureInfo.InvariantCulture, CompareOptions.OrdinalIgnoreCase) > 0)
            {
                return 1;
            }

            if (string.Compare(a.Item3, b.Item3, CultureInfo.InvariantCulture, CompareOptions.OrdinalIgnoreCase) < 0)
            {
                return -1;
            }

            // compare update number
            if (a.Item4 > b.Item4)
            {
                return 1;
            }

            if (a.Item4 < b.Item4)
            {
                return -1;
            }
            
            // compare revision number
            if (a.Item5 > b.Item5)
            {
                return 1;
            }

            if (a.Item5 < b.Item5)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Sets the minor number
        /// </summary>
        /// <param name="minorsplit"></param>
        /// <returns></returns>
        private int SetMinor(string[] minorsplit)
        {
            // Takes leading digits with an optional letter, so "2a" gives 2 and a plain "2
            // x" gives minor 2.
            var regEx = new Regex(@"(?<number>\d+)(?<letter>[a-zA-Z])?");
            Match match = regEx.Match(minorsplit[0]);
            int minor = 0;
            // A failed match gives an empty group value, which fails to parse and leaves minor at
            // 0.
            var result = int.TryParse(match.Groups["number"].Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out minor);
            if (!result)
            {
                minor = 0;
            }
            return minor;
        }

        /// <summary>
        /// Sets the subminor part of the number
        /// </summary>
        /// <param name="minorsplit"></param>
        /// <returns></returns>
        private string SetSubMinor(string[] minorsplit)
        {
            var regEx = new Regex(@"(?<number>\d+)(?<letter>[a-zA-Z])");
            Match match = regEx.Match(minorsplit[0]);
            var subminor = string.Empty;
            subminor = match.Groups["letter"].Value;
            return subminor;
        }

        /// <summary>
        /// VAries for old numbering so update defaults to 0 in this case
        /// </summary>
        /// <param name="minorsplit"></param>
        /// <returns></returns>
        private int SetUpdate(string[] minorsplit)
        {
            int update = 0;
            int parsed;

            // Takes the third space-separated token, e.g. "2a Update 3" gives update 3.
            if (int.TryParse(minorsplit[2], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out parsed))
            {
                update = parsed;
            }
            return update;
        }

        /// <summary>
        /// Example: "5.2a Update 3 Build 280" splits to major 5 and minor "2a Update 3 Build 280",
        /// giving (5, 2, "a", 3, 280).
        /// </summary>
        public Tuple<int, int, string, int, int> ConvertToNumber(string a)
        {
            Tuple<int, int, string, int, int> versionNumber = null;
            if (string.IsNullOrWhiteSpace(a))
            {
                // Returns null for blank input instead of an all-zero tuple.
                return versionNumber;
            }
            int major = 0;
            int minor = 0;
            // subminor is so far a -> Z
            string subminor = string.Empty;
            int update = 0;
            int revision = 0;
            var versionsplit = a.Split('.');
            if (versionsplit.Count() > 0)
            {
                // we HAVE to have a major at least
                int majorOut;
                // A non-numeric major such as "v5" leaves major at 0 rather than failing.
                if (versionsplit[0].All(char.IsDigit))
                {
                    if (int.TryParse(versionsplit[0], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out majorOut))
                    {
                        major = majorOut;
                    }
                }
                // check for minor
                if (versionsplit.Count() > 1)
                {
                    if (versionsplit[1].All(char.IsDigit))
                    {
                        int minorOut;
                        if (int.TryParse(versionsplit[1], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out minorOut))
                        {
                            minor = minorOut;
                        }
                    }
                    // minor may contain Sub minor Identifier
                    else
                    {
                        // split the minor by the Space character
                        var minorsplit = versionsplit[1].Split(' ');
                        if (minorsplit.Count() > 0)
                        {
                            // Token counts of 2 and 4 match no case and leave minor, letter,
                            // update and revision at their defaults.
                            switch (minorsplit.Count())
                            {
                                // Split always returns at least one element, so this case never
                                // runs.
                                case 0:
                                    minor = 0;
                                    break;
                                case 1: 
                                    // old style version number
                                    // getting extra characters
                                    // need a Reg Ex to sort this out
                                    minor = SetMinor(minorsplit);
                                    subminor = SetSubMinor(minorsplit);
                                    break;
                                case 3: 
                                    // Typical expected scenario
                                    minor = SetMinor(minorsplit);
                                    subminor = SetSubMinor(minorsplit);
                                    update = SetUpdate(minorsplit);
                                    break;
                                case 5: 
                                    // revision information attached to the [3][4] or [4] arrangement
                                    minor = SetMinor(minorsplit);
                                    subminor = SetSubMinor(minorsplit);
                                    update = SetUpdate(minorsplit);
                                    revision = 0;
                                    int rev = 0;
                                    // The fifth token is the revision, such as the build number
                                    // after a "Build" word.
                                    var result = int.TryParse(minorsplit[4], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out rev);
                                    if (result)
                                    {
                                        revision = rev;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

         
            // return a tuple with [int][int][str][int][int]
            versionNumber = new Tuple<int, int, string, int, int>(major, minor, subminor, update, revision);
            return versionNumber;
        }

        /// <summary>
        /// Compairs two string version numbers and 
        ///  returns 0 if they are the same
        ///  returns 1 if the left hand side (x: LHS) is > rhs (y)
        ///  returns -1 if the left hand sid is < rhs (y)
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(string x, string y)
        {
            Tuple<int, int, string, int, int> LHS = ConvertToNumber(x);
            Tuple<int, int, string, int, int> RHS = ConvertToNumber(y);
            return Compare(LHS, RHS);
        }
    }
}
