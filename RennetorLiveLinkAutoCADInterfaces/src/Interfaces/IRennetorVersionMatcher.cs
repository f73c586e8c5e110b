/*
 * Selects one documentation version from a sequence, either the highest or the matching one,
 * mirroring IRennetorResolver's two properties.
 */
using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IRennetorVersionMatcher
    {
        IRennetorDocumentationVersion GetHighestVersion(IEnumerable<IRennetorDocumentationVersion> versions);
        IRennetorDocumentationVersion GetMatchingVersion(IEnumerable<IRennetorDocumentationVersion> versions);
    }
}
