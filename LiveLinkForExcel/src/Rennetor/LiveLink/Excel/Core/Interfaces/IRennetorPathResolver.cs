/*
 * Path lookups all return strings. GetExe works from a path the caller gives, while
 * GetExeFromRegistry and GetRennetorPathByCurrentAssembly take no input.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IRennetorPathResolver
    {
        string GetRennetorPath();
        string GetExe(string comsolpath);
        string GetFullPath(string filename);
        string GetExeFromRegistry();
        string GetDocumentationRoot();
        string GetAssemblyPathByName();
        string GetCurrentAssemblyPath();
        string GetDebugCode();
        string GetRennetorPathByCurrentAssembly();
    }
}
