/*
 * Exposes the highest and matching documentation versions and a Rennetor root string.
 */
namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IRennetorResolver
    {
        IRennetorDocumentationVersion HighestVersion { get; }
        IRennetorDocumentationVersion MatchingVersion { get; }
        string GetRennetorRoot();
    }
}
