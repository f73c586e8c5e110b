/*
 * Property feature for selections; identifiers pass unchanged to the base feature.
 */
using VelteLix.Engine;

namespace VelteLix
{
	public class SelectionPropFeatureImpl : PropFeatureImpl, SelectionPropFeature
	{
		internal SelectionPropFeatureImpl(int ModelID,int ObjectID) : base(ModelID,ObjectID) { }
	}
}
