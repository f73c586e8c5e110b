/*
 * Exposes read-only strings for the Rennetor connection and version, the LiveLink version and the
 * ribbon tab caption.
 */
namespace ExcelAddIn1
{
    public interface ILiveLinkVersionInfo
    {
        string RennetorConnectString { get; }
        string RennetorV { get; }
        string RennetorVersionRegistry { get; }
        string LiveLinkVersion { get; }
        string RibbonTabText { get; }
    }

}
