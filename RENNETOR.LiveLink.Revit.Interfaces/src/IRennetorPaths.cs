/*
 * Settable folder paths plus a logger.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IRennetorPaths
    {
        string DocFolder { get; set; }
        string CsRoot { get; set; }
        string PluginsFolder { get; set; }
        ILogger Logger { get; }
    }
}
