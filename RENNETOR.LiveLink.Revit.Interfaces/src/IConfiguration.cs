/*
 * A named configuration with a read-only Id, a Selected flag and its ConfigurationSettings.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IConfiguration
    {
        ConfigurationSettings Settings { get; set; }
        string Id { get; }
        string Name { get; set; }
        bool Selected { get; set; }
    }
}
