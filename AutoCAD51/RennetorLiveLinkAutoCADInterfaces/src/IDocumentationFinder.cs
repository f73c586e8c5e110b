using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD
{
    /// <summary>
    /// Extensions that help get the RENNETOR desktop launcher executable and the
    /// associated documentaion root used by RENNETOR to give help.
    /// </summary>
    public interface IDocumentationFinder
    {
        /// <summary>
        /// Each Get method takes a sequence of versions and returns it with one more field filled
        /// in, so the calls can be chained.
        /// </summary>
        IEnumerable<IRennetorDocumentationVersion> GetRennetorExePaths(IEnumerable<IRennetorDocumentationVersion> values);
        /// <summary>
        /// Gives the starting sequence that the other methods then enrich.
        /// </summary>
        IEnumerable<IRennetorDocumentationVersion> GetRennetorVersions();
        IEnumerable<IRennetorDocumentationVersion> GetFileVersionInfo(IEnumerable<IRennetorDocumentationVersion> values);
        IEnumerable<IRennetorDocumentationVersion> GetLocalDocumentationRoot(IEnumerable<IRennetorDocumentationVersion> values);
        IEnumerable<IRennetorDocumentationVersion> GetOnlineDocumentationRoot(IEnumerable<IRennetorDocumentationVersion> values);
    }    
}
