/*
 * Creates diagram features by sending tag and oper, each tagged 0, to APIEngine.RunMethod and
 * casting the reply to DiagramFeature.
 */
using VelteLix.Engine;
using VelteLix.PhysicsPkg;
using System;

namespace VelteLix
{
	public class DiagramFeatureListImpl : PropFeatureListImpl, DiagramFeatureList
	{
		internal DiagramFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }

		public DiagramFeature create(String tag, String oper)
			=> (DiagramFeature)APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, oper });
	}
}
