/*
 * Picks a single version record out of a sequence, either the highest or a matching one.
 */
using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD
{
	public interface IRennetorVersionMatcher
	{
		IRennetorDocumentationVersion GetHighestVersion(IEnumerable<IRennetorDocumentationVersion> versions);

		IRennetorDocumentationVersion GetMatchingVersion(IEnumerable<IRennetorDocumentationVersion> versions);
	}
}
