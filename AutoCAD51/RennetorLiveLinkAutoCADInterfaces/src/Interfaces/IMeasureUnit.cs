/*
 * Holds the length unit, angular unit and measurement system names as strings.
 */
namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IMeasureUnit
    {
        string LengthUnit { get; set; }

        string AngularUnit { get; set; }

        string MeasurementSystem { get; set; }
    }
}
