/*
 * Checks how ParseUtil shortens the text of a number to a precision of significant digits, and how
 * it clamps a precision format into its allowed range.
 */
extern alias desktop;
using System.Globalization;
using System.Threading;
using desktop::IxteTia.Util;
using Xunit;

namespace Rennetor.Tests.Desktop
{
    /// <summary>
    /// Text fields with a precision format show numbers shortened to that many significant digits
    /// until they are edited.
    /// </summary>
    public class ParseUtilTests
    {
        [Fact]
        public void NumbersAreShortenedToThePrecision()
        {
            // The expected strings use '.' as the decimal separator, so the thread culture is
            // fixed to the invariant one whatever culture the machine has.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("3.14", ParseUtil.formatInputString("3.14159265", 3.14159265, 3));
            Assert.Equal("2.5", ParseUtil.formatInputString("2.5", 2.5, 6));
            // With 3 significant digits, 123456789 has no room in fixed notation and comes out in
            // exponent form, 1.23E+08.
            Assert.Equal("1.23E+08", ParseUtil.formatInputString("123456789", 123456789, 3));
            // A precision of 0 leaves the typed text as it is.
            Assert.Equal("3.14159", ParseUtil.formatInputString("3.14159", 3.14159, 0));
        }

        [Fact]
        public void PrecisionFormatsOutsideTheRange()
        {
            // Values below the range give -1, values inside pass through (4 stays 4), and values
            // above are cut to 17.
            Assert.Equal(-1, ParseUtil.parsePrecisionFormat(-7));
            Assert.Equal(4, ParseUtil.parsePrecisionFormat(4));
            Assert.Equal(17, ParseUtil.parsePrecisionFormat(40));
        }
    }
}
