/*
 * Lists the output targets that an operations log's Output property can select.
 */
namespace Rennetor.LiveLink.AutoCAD.Enums
{
    public enum LoggingOutput
    {
        None,
        Debug,
        Trace,
        File
    }
}
