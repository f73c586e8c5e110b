/*
 * Gives typed access to a remote element-data object from mesh information. Each method sends only
 * its name to APIEngine.RunMethod and casts the result to a jagged array or to string[].
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of XmeshInfoElements: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class XmeshInfoElementsImpl : PrimitiveModelEntityImpl, XmeshInfoElements
	{
		internal XmeshInfoElementsImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public double[][] localCoords() {
			return (double[][]) APIEngine.RunMethod(this, "localCoords");
		}
		public int[][] nodes() {
			return (int[][]) APIEngine.RunMethod(this, "nodes");
		}
		public string[] localDofNames() {
			return (string[]) APIEngine.RunMethod(this, "localDofNames");
		}
		public double[][] localDofCoords() {
			return (double[][]) APIEngine.RunMethod(this, "localDofCoords");
		}
		public int[][] dofs() {
			// Sends the same remote name, "dofs", as XmeshInfoImpl.dofs, but casts to int[][] here
			// instead of to an XmeshInfoDofs object.
			return (int[][]) APIEngine.RunMethod(this, "dofs");
		}
	}
}
