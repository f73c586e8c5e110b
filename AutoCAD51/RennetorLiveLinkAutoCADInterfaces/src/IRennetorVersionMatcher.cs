using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD
{
    /// <summary>
    /// Extensions that help to find a matching version from the available
    /// products that RENNETOR installed
    /// </summary>
    public interface IRennetorVersionMatcher
    {
        /// <summary>
        /// Picks from the versions the finder has already gathered. Behaviour on an empty sequence
        /// is left to the implementation.
        /// </summary>
        IRennetorDocumentationVersion GetHighestVersion(IEnumerable<IRennetorDocumentationVersion> versions);
        /// <summary>
        /// Unlike GetHighestVersion, this looks for the installed version that matches rather than
        /// the newest one.
        /// </summary>
        IRennetorDocumentationVersion GetMatchingVersion(IEnumerable<IRennetorDocumentationVersion> versions);
    }
}
