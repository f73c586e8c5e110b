namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentMeshList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentMeshListImpl : MeshListImpl, ComponentMeshList
	{
		internal ComponentMeshListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public MeshSequence create(string arg1) {
			return (MeshSequence) APIEngine.RunMethod(this, "create", 0, arg1);
		}
	}
}
