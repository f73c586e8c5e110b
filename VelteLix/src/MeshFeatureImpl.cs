
/*
 * Mesh feature calls go by method name to Engine.APIEngine.RunMethod with this object, and each
 * result is cast to the interface the method declares.
 */
namespace VelteLix
{
	public class MeshFeatureImpl : GeomMeshFeatureImpl, MeshFeature
	{
		internal MeshFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }

		public void expand()
		{
			Engine.APIEngine.RunMethod(this, "expand");
		}
		public MeshFeature create(string tag, string oper)
		{
			// tag and oper both go with code 0, in that order, so create("a", "b") sends "create",
			// 0, "a", 0, "b".
			return (MeshFeature) Engine.APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
		public void importData()
		{
			Engine.APIEngine.RunMethod(this, "importData");
		}
		public MeshFeatureList feature()
		{
			return (MeshFeatureList) Engine.APIEngine.RunMethod(this, "feature");
		}
		public MeshFeature feature(string tag)
		{
			return (MeshFeature) Engine.APIEngine.RunMethod(this, "feature", 0, tag);
		}
		/// <summary>
		/// Both selection overloads send the name "selection"; with a name the result is cast to
		/// LocalSelection, and without one to MeshSelection.
		/// </summary>
		public LocalSelection selection(string name)
		{
			return (LocalSelection) Engine.APIEngine.RunMethod(this, "selection", 0, name);
		}
		public MeshSelection selection()
		{
			return (MeshSelection) Engine.APIEngine.RunMethod(this, "selection");
		}
		public MeshProblemFeatureList problem()
		{
			return (MeshProblemFeatureList) Engine.APIEngine.RunMethod(this, "problem");
		}
		public MeshProblemFeature problem(string tag)
		{
			return (MeshProblemFeature) Engine.APIEngine.RunMethod(this, "problem", 0, tag);
		}
	}
}
