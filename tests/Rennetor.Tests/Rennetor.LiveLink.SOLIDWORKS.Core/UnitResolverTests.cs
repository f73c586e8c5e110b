/*
 * Tests of UnitResolver: SolidWorks unit codes map to unit strings and metre scale factors, and
 * units are read from equation text after the equals sign. xUnit makes a new instance per test, so
 * each test gets a fresh resolver.
 */
using Rennetor.LiveLink.SOLIDWORKS.Core;
using SolidWorks.Interop.swconst;
using Xunit;

namespace Rennetor.Tests.SolidWorksCore
{
    public class UnitResolverTests
    {
        private readonly UnitResolver resolver = new UnitResolver();

        [Fact]
        public void SolidWorksUnitsConvertToRennetorUnitsAndMetres()
        {
            // Feet-and-inches maps to "in"; a degree-minute angle has no unit string.
            Assert.Equal("in", resolver.ConvertToRennetorUnit(UnitResolver.LENGTH, (int)swLengthUnit_e.swFEETINCHES));
            Assert.Equal("Å", resolver.ConvertToRennetorUnit(UnitResolver.LENGTH, (int)swLengthUnit_e.swANGSTROM));
            Assert.Equal("rad", resolver.ConvertToRennetorUnit(UnitResolver.ANGULAR, (int)swAngleUnit_e.swRADIANS));
            Assert.Equal("", resolver.ConvertToRennetorUnit(UnitResolver.ANGULAR, (int)swAngleUnit_e.swDEG_MIN));
            // A length code asked for as an angle, and the combined type, give no unit.
            Assert.Equal("", resolver.ConvertToRennetorUnit(UnitResolver.ANGULAR, (int)swLengthUnit_e.swUIN));
            Assert.Equal("", resolver.ConvertToRennetorUnit(UnitResolver.ANGULAR_OR_LENGTH, (int)swLengthUnit_e.swMM));
            // The inch factor is checked as ten times itself to 12 places, i.e. 0.0254 m per inch.
            Assert.Equal(0.254, 10 * resolver.GetScaleFactor((int)swLengthUnit_e.swINCHES), 12);
            Assert.Equal(2.54E-5, resolver.GetScaleFactor((int)swLengthUnit_e.swMIL));
            // An unknown code such as 99 gives a factor of 1.
            Assert.Equal(1, resolver.GetScaleFactor(99));
        }

        /// <summary>
        /// "2mm + 3mm" has mm twice, so no unit is returned; "a" is not a unit, and null gives an
        /// empty string.
        /// </summary>
        [Theory]
        [InlineData("D1@Sketch1 = 5 cm", "cm")]
        [InlineData("x = 3uin", "uin")]
        [InlineData("x = 2 m", "m")]
        [InlineData("x = 2mm + 3mm", "")]
        [InlineData("x = 4 a", "")]
        [InlineData(null, "")]
        public void GetUnitTakesTheFirstUnitThatOccursOnceAfterTheEqualsSign(string equation, string unit)
        {
            Assert.Equal(unit, resolver.GetUnit(equation));
        }

        [Fact]
        public void UnitTypeTestsSearchTheirListAfterTheEqualsSign()
        {
            // The quoted "deg" before the equals sign is ignored; only the part after it is
            // searched.
            Assert.True(resolver.EndsWithUnitType(UnitResolver.LENGTH, "\"deg\" = 3in"));
            Assert.False(resolver.EndsWithUnitType(UnitResolver.ANGULAR, "x = 3in"));
            Assert.True(resolver.EndsWithUnitType(UnitResolver.ANGULAR_OR_LENGTH, "x = 90deg"));
            // The containing search matches inside "min(1, 2)"; in "deg = 3" the unit lies before
            // the equals sign and is not found.
            Assert.True(resolver.ContainsUnitType(UnitResolver.LENGTH, "x = min(1, 2)"));
            Assert.False(resolver.ContainsUnitType(UnitResolver.ANGULAR, "deg = 3"));
            Assert.False(resolver.ContainsUnitType(UnitResolver.LENGTH, ""));
        }
    }
}
