/*
 * Pairs a body name with its face association records; the constructor stores the given list
 * itself in place of the default empty one.
 */
#region

using System.Collections.Generic;

#endregion

namespace LiveLinkForRevitUtils.AssocHandling
{
	public class BodyAssocInfo
	{
		public string BodyName { get; set; }
		public List<FaceAssocInfo> FaceAssocInfos = new List<FaceAssocInfo>();

		public BodyAssocInfo(string bodyName, List<FaceAssocInfo> faceAssocInfos)
		{
			BodyName = bodyName;
			FaceAssocInfos = faceAssocInfos;
		}
	}
}
