/*
 * Holds length and angular unit names plus the measurement system.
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
