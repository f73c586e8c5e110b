/*
 * Property feature list for selections; identifiers pass unchanged to the base list.
 */
using VelteLix.Engine;

namespace VelteLix
{
	public class SelectionPropFeatureListImpl : PropFeatureListImpl, SelectionPropFeatureList
	{
		internal SelectionPropFeatureListImpl(int ModelID,int ObjectID) : base(ModelID,ObjectID) { }
	}
}
