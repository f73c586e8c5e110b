/*
 * Contract for finding installed versions and filling in their details.
 */
using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD
{
	public interface IDocumentationFinder
	{
		IEnumerable<IRennetorDocumentationVersion> GetRennetorVersions();

		/// <summary>
		/// This and the following methods each take a sequence of version records and return one,
		/// so a caller can chain them after GetRennetorVersions to add the exe path, file version
		/// info and documentation roots.
		/// </summary>
		IEnumerable<IRennetorDocumentationVersion> GetRennetorExePaths(IEnumerable<IRennetorDocumentationVersion> values);

		IEnumerable<IRennetorDocumentationVersion> GetFileVersionInfo(IEnumerable<IRennetorDocumentationVersion> values);

		IEnumerable<IRennetorDocumentationVersion> GetLocalDocumentationRoot(IEnumerable<IRennetorDocumentationVersion> values);

		IEnumerable<IRennetorDocumentationVersion> GetOnlineDocumentationRoot(IEnumerable<IRennetorDocumentationVersion> values);
	}
}
