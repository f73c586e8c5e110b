/*
 * Maps AutoCAD unit names to Rennetor names, converts angle strings between
 * degrees-minutes-seconds and decimal degrees, and names angular unit codes.
 */
namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IMeasurementUnitConverter
    { 
        string ConvertToRennetorAngularUnit(string unit);
        string ConvertToRennetorLengthUnit(string unit);
        string ConvertToDecimalDegrees(string degreesMinutesSeconds);
        string ConvertToDegreesMinutesSeconds(string decimalDegrees);
        string GetAutocadAngularUnit(int aunits);
    }
}
