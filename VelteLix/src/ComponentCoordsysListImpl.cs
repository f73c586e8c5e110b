namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentCoordsysList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentCoordsysListImpl : CoordsysListImpl, ComponentCoordsysList
	{
		internal ComponentCoordsysListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public new Coordsys create(string tag, string type) {
			return (Coordsys) APIEngine.RunMethod(this, "create", TYPE_String, tag, TYPE_String, type);
		}
	}
}
