/*
 * Declares five read-only string properties for a connect string, version values, a registry value
 * and ribbon-tab text.
 */
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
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
