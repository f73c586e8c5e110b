/*
 * Gives typed access to remote node data. Each method sends only its name through
 * APIEngine.RunMethod and casts the result to a jagged array or to string[].
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of XmeshInfoNodes: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class XmeshInfoNodesImpl : PrimitiveModelEntityImpl, XmeshInfoNodes
	{
		internal XmeshInfoNodesImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public double[][] coords() {
			return (double[][]) APIEngine.RunMethod(this, "coords");
		}
		public double[][] gCoords() {
			// gCoords forwards under its own remote name, separate from coords, with the same
			// double[][] cast.
			return (double[][]) APIEngine.RunMethod(this, "gCoords");
		}
		public string[] dofNames() {
			return (string[]) APIEngine.RunMethod(this, "dofNames");
		}
		public int[][] dofs() {
			return (int[][]) APIEngine.RunMethod(this, "dofs");
		}
	}
}
