/*
 * Creates and reorders dataset features in the list; both calls forward code-tagged arguments to
 * APIEngine.RunMethod.
 */
using System;

namespace VelteLix
{
	public class DatasetFeatureListImpl : PropFeatureListImpl, DatasetFeatureList
	{
		internal DatasetFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
		{
		}

		public DatasetFeature create(String tag, String oper)
		{
			DatasetFeatureListImpl _this = this;
			return (DatasetFeature)VelteLix.Engine.APIEngine.RunMethod(_this, "create", new object[] { 0, tag, 0, oper });
		}

		/// <summary>
		/// For example, move("d1", 0) sends {0, "d1", 5, 0}; the engine's reply is ignored.
		/// </summary>
		public void move(String tag, int newPosition)
		{
			DatasetFeatureListImpl _this = this;
			VelteLix.Engine.APIEngine.RunMethod(_this, "move", new object[] { 0, tag, 5, newPosition });
		}
	}
}
