
/*
 * Mesh data calls are forwarded one by one to Engine.APIEngine.RunMethod, each with this object,
 * the method name as a string and any arguments, and the returned object is cast to the declared
 * result type. This class keeps no state of its own; the identifiers passed to the base
 * constructor are all it holds. Each argument is sent after a numeric code, and a given C#
 * parameter type gets the same code in every method of this file.
 */
namespace VelteLix
{
	public class MeshDataImpl : PropFeatureImpl, MeshData
	{
		/// <summary>
		/// Internal, so only this assembly creates these wrappers; the three identifiers go
		/// unchanged to the base class.
		/// </summary>
		internal MeshDataImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }

		public double[][] getVertex()
		{
			return (double[][]) Engine.APIEngine.RunMethod(this, "getVertex");
		}
		public double[][] getVertex(int position, int number)
		{
			// Arguments go as code-value pairs in parameter order, so getVertex(10, 5) sends
			// "getVertex", 5, 10, 5, 5; swapping position and number still compiles but changes
			// the request.
			return (double[][]) Engine.APIEngine.RunMethod(this, "getVertex", 5, position, 5, number);
		}
		public int[][] getElem(string type)
		{
			return (int[][]) Engine.APIEngine.RunMethod(this, "getElem", 0, type);
		}
		public int[][] getElem(string type, int position, int number)
		{
			return (int[][]) Engine.APIEngine.RunMethod(this, "getElem", 0, type, 5, position, 5, number);
		}
		public int[] getElemEntity(string type)
		{
			return (int[]) Engine.APIEngine.RunMethod(this, "getElemEntity", 0, type);
		}
		public int[] getElemEntity(string type, int position, int number)
		{
			return (int[]) Engine.APIEngine.RunMethod(this, "getElemEntity", 0, type, 5, position, 5, number);
		}
		public MeshData setVertex(double[][] vtx)
		{
			// If RunMethod returns null, the cast yields null; a returned object that does not
			// implement MeshData throws InvalidCastException.
			return (MeshData) Engine.APIEngine.RunMethod(this, "setVertex", 14, vtx);
		}
		public MeshData setElem(string type, int[][] elem)
		{
			return (MeshData) Engine.APIEngine.RunMethod(this, "setElem", 0, type, 7, elem);
		}
		public MeshData setElem(string type, int position, int[][] elem)
		{
			return (MeshData) Engine.APIEngine.RunMethod(this, "setElem", 0, type, 5, position, 7, elem);
		}
		public MeshData setElemEntity(string type, int[] elem)
		{
			return (MeshData) Engine.APIEngine.RunMethod(this, "setElemEntity", 0, type, 6, elem);
		}
		public MeshData setElemEntity(string type, int position, int[] elem)
		{
			return (MeshData) Engine.APIEngine.RunMethod(this, "setElemEntity", 0, type, 5, position, 6, elem);
		}
		public MeshData setVertex(int position, double[][] vtx)
		{
			return (MeshData) Engine.APIEngine.RunMethod(this, "setVertex", 5, position, 14, vtx);
		}
		public void createMesh()
		{
			Engine.APIEngine.RunMethod(this, "createMesh");
		}
		public void clearData()
		{
			Engine.APIEngine.RunMethod(this, "clearData");
		}
		public int getNumElem(string type)
		{
			return (int) Engine.APIEngine.RunMethod(this, "getNumElem", 0, type);
		}
		public string[] getTypes()
		{
			return (string[]) Engine.APIEngine.RunMethod(this, "getTypes");
		}
		public int getNumVertex()
		{
			return (int) Engine.APIEngine.RunMethod(this, "getNumVertex");
		}
		public void transferMesh()
		{
			Engine.APIEngine.RunMethod(this, "transferMesh");
		}
		public void transferMesh(string tag)
		{
			Engine.APIEngine.RunMethod(this, "transferMesh", 0, tag);
		}
	}
}
