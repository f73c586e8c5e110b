/*
 * Edits a grouped selection by forwarding each call to APIEngine.RunMethod and casting the reply
 * to GeomObjectGroupSelection, so edits can be chained on the result. Names go with code 0 or 1,
 * single entities with 5 and entity lists with 6.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomObjectGroupSelection: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomObjectGroupSelectionImpl : GeomObjectSelectionImpl, GeomObjectGroupSelection
	{
		internal GeomObjectGroupSelectionImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public GeomObjectGroupSelection init() {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "init");
		}
		public GeomObjectGroupSelection init(int dim) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "init", 5, dim);
		}
		/// <summary>
		/// Because of params, set("a", "b") sends onames = {"a", "b"} with code 1, and set() with
		/// no arguments sends an empty string[] rather than null.
		/// </summary>
		public GeomObjectGroupSelection set(params string[] onames) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "set", 1, onames);
		}
		public GeomObjectGroupSelection add(params string[] onames) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "add", 1, onames);
		}
		public GeomObjectGroupSelection remove(params string[] onames) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "remove", 1, onames);
		}
		public GeomObjectGroupSelection all(string oname) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "all", 0, oname);
		}
		/// <summary>
		/// set("a", 3) binds to this overload because C# prefers a normal-form match over the
		/// expanded params form below, and it sends 0, "a", 5, 3.
		/// </summary>
		public GeomObjectGroupSelection set(string oname, int entity) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "set", 0, oname, 5, entity);
		}
		/// <summary>
		/// set("a", 3, 4, 5) binds here and sends entities = {4, 5} with code 6 after the single
		/// entity 3.
		/// </summary>
		public GeomObjectGroupSelection set(string oname, int entity, params int[] entities) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "set", 0, oname, 5, entity, 6, entities);
		}
		public GeomObjectGroupSelection set(string oname, int[] entities) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "set", 0, oname, 6, entities);
		}
		/// <summary>
		/// add has no (string, int) overload, so add("a", 3) binds here with entities as an empty
		/// int[] and still sends the code 6.
		/// </summary>
		public GeomObjectGroupSelection add(string oname, int entity, params int[] entities) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "add", 0, oname, 5, entity, 6, entities);
		}
		public GeomObjectGroupSelection add(string oname, int[] entities) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "add", 0, oname, 6, entities);
		}
		public GeomObjectGroupSelection remove(string oname, int entity, params int[] entities) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "remove", 0, oname, 5, entity, 6, entities);
		}
		public GeomObjectGroupSelection remove(string oname, int[] entities) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "remove", 0, oname, 6, entities);
		}
		public GeomObjectGroupSelection clear(string oname) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "clear", 0, oname);
		}
		public string[] groupNames() {
			return (string[]) APIEngine.RunMethod(this, "groupNames");
		}
		/// <summary>
		/// Calling addGroup() with no arguments sends an empty int[]; setGroup and removeGroup
		/// behave the same way.
		/// </summary>
		public GeomObjectGroupSelection addGroup(params int[] details) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "addGroup", 6, details);
		}
		public GeomObjectGroupSelection setGroup(params int[] details) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "setGroup", 6, details);
		}
		public GeomObjectGroupSelection removeGroup(params int[] details) {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "removeGroup", 6, details);
		}
		public int[] group() {
			return (int[]) APIEngine.RunMethod(this, "group");
		}
		/// <summary>
		/// Takes one index and sends it with code 5; groupEntities does the same and expects an
		/// int[].
		/// </summary>
		public string groupObject(int detail) {
			return (string) APIEngine.RunMethod(this, "groupObject", 5, detail);
		}
		public int[] groupEntities(int detail) {
			return (int[]) APIEngine.RunMethod(this, "groupEntities", 5, detail);
		}
		/// <summary>
		/// Unboxes the reply to int, so a null reply throws.
		/// </summary>
		public int size() {
			return (int) APIEngine.RunMethod(this, "size");
		}
	}
}
