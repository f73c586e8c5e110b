/*
 * Gives typed access to remote mesh information. Some methods return further proxies,
 * XmeshInfoNodes or XmeshInfoElements, cast from RunMethod's result. The others return names or
 * counts. Optional string filters such as geomTag are expressed as overloads, and the shorter form
 * sends no argument for them.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of XmeshInfo: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class XmeshInfoImpl : PrimitiveModelEntityImpl, XmeshInfo
	{
		internal XmeshInfoImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string[] geoms() {
			return (string[]) APIEngine.RunMethod(this, "geoms");
		}
		public XmeshInfoDofs dofs() {
			return (XmeshInfoDofs) APIEngine.RunMethod(this, "dofs");
		}
		public XmeshInfoNodes nodes() {
			return (XmeshInfoNodes) APIEngine.RunMethod(this, "nodes");
		}
		public XmeshInfoNodes nodes(string geomTag) {
			// Adds geomTag as one string pair; the overload above sends only the name.
			return (XmeshInfoNodes) APIEngine.RunMethod(this, "nodes", 0, geomTag);
		}
		public XmeshInfoElements elements(string meshType) {
			return (XmeshInfoElements) APIEngine.RunMethod(this, "elements", 0, meshType);
		}
		public XmeshInfoElements elements(string meshType, string geomTag) {
			// meshType always comes first and geomTag second, both as code 0 strings, so swapping
			// them at a call site goes undetected here.
			return (XmeshInfoElements) APIEngine.RunMethod(this, "elements", 0, meshType, 0, geomTag);
		}
		public int nDofs() {
			// Unboxed to int, so a null result throws instead of reading as zero dofs.
			return (int) APIEngine.RunMethod(this, "nDofs");
		}
		public string[] meshTypes() {
			return (string[]) APIEngine.RunMethod(this, "meshTypes");
		}
		public string[] meshTypes(string geomTag) {
			return (string[]) APIEngine.RunMethod(this, "meshTypes", 0, geomTag);
		}
		public string[] meshCases() {
			return (string[]) APIEngine.RunMethod(this, "meshCases");
		}
		public string[] fieldNames() {
			return (string[]) APIEngine.RunMethod(this, "fieldNames");
		}
		public int[] fieldNDofs() {
			return (int[]) APIEngine.RunMethod(this, "fieldNDofs");
		}
	}
}
