namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// The length units of the desktop; CsUnits gives each its symbol.
    /// </summary>
    public enum CsLengthUnit
    {
        yottameter, zettameter, exameter, petameter, terameter, gigameter, megameter, kilometer,
        hectometer, decameter, meter, decimeter, centimeter, millimeter, micrometer, nanometer,
        picometer, femtometer, attometer, zeptometer, yoctometer,
        inch, milliinch, microinch, foot, mile, nautimile, yard, angstrom
    }
}
