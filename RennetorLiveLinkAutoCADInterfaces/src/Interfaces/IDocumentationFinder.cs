using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IDocumentationFinder
    {
        /// <summary>
        /// Each step takes the previous sequence and returns it enriched, so calls chain in a fixed
        /// order starting from GetRennetorVersions.
        /// </summary>
        IEnumerable<IRennetorDocumentationVersion> GetRennetorExePaths(IEnumerable< IRennetorDocumentationVersion> values);
        IEnumerable<IRennetorDocumentationVersion> GetRennetorVersions();
        IEnumerable<IRennetorDocumentationVersion> GetFileVersionInfo(IEnumerable<IRennetorDocumentationVersion> values);
        IEnumerable<IRennetorDocumentationVersion> GetLocalDocumentationRoot(IEnumerable<IRennetorDocumentationVersion> values);
        IEnumerable<IRennetorDocumentationVersion> GetOnlineDocumentationRoot(IEnumerable<IRennetorDocumentationVersion> values);
    }
}
