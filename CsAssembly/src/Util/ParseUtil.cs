using System;
using System.Globalization;

namespace IxteTia.Util
{
    /// <summary>
    /// The precision format of numeric text fields: the number of significant digits a value is
    /// shown with while the field is not being edited, or -1 for no precision control.
    /// </summary>
    public static class ParseUtil
    {
        /// <summary>
        /// The most significant digits a double holds.
        /// </summary>
        private const int MaxDigits = 17;

        /// <summary>
        /// Any negative format means no precision control (-1); a format above what a double holds
        /// is held to 17 digits.
        /// </summary>
        public static int parsePrecisionFormat(int precisionFormat)
        {
            if (precisionFormat < 0)
            {
                return -1;
            }
            return Math.Min(precisionFormat, MaxDigits);
        }

        /// <summary>
        /// The value with the given number of significant digits, in the form the field parses it
        /// (the current culture). The input is kept where the digits would not shorten it, and for
        /// a precision of 0.
        /// </summary>
        public static string formatInputString(string input, double value, int precision)
        {
            if (precision <= 0)
            {
                return input;
            }
            string formatted = value.ToString("G" + precision, CultureInfo.CurrentCulture);
            return formatted.Length < input.Length ? formatted : input;
        }
    }
}
