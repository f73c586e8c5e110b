namespace Rennetor.LiveLink.Excel.Core
{
    /// <summary>
    /// Its one method has the same name and signature as
    /// IRennetorPathResolver.GetDocumentationRoot.
    /// </summary>
    public interface IPathResolver
    {
        string GetDocumentationRoot();
    }
}
