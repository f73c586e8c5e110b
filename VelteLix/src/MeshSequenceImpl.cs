/*
 * Every method on this mesh sequence wrapper forwards to APIEngine.RunMethod with this object, the
 * method name and any arguments, and casts the returned object to the declared type. Overloads
 * that take a type string send it first with code 0, and then any int with code 5, so the per-type
 * and whole-mesh forms of a query share one method name. Methods such as stat, data, export,
 * feature and info return further wrappers cast to their interfaces, and callers make their own
 * forwarded calls on those. Nothing is cached, so each getter makes a fresh engine call.
 */
using VelteLix.Engine;

namespace VelteLix
{
	public class MeshSequenceImpl : ModelEntityImpl, MeshSequence
	{
		internal MeshSequenceImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }

		public double getMinQuality()
		{
			// Value-type results are unboxed, so a null reply throws NullReferenceException, and a
			// boxed value of another numeric type, such as a float, throws InvalidCastException
			// instead of converting.
			return (double) Engine.APIEngine.RunMethod(this, "getMinQuality");
		}
		public double getMinQuality(string type)
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMinQuality", 0, type);
		}
		public double getMeanQuality()
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMeanQuality");
		}
		public double getMeanQuality(string type)
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMeanQuality", 0, type);
		}
		public int[] getQualityDistr(int size)
		{
			// size travels with code 5, so getQualityDistr(10) sends "getQualityDistr", 5, 10; the
			// length of the returned array comes from the engine, not from this code.
			return (int[]) Engine.APIEngine.RunMethod(this, "getQualityDistr", 5, size);
		}
		public int[] getQualityDistr(string type, int size)
		{
			// The type string comes before size, the same order every typed overload here uses.
			return (int[]) Engine.APIEngine.RunMethod(this, "getQualityDistr", 0, type, 5, size);
		}
		public double getMaxGrowthRate()
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMaxGrowthRate");
		}
		public double getMeanGrowthRate()
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMeanGrowthRate");
		}
		public double getMinVolume()
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMinVolume");
		}
		public double getMinVolume(string type)
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMinVolume", 0, type);
		}
		public double getMaxVolume()
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMaxVolume");
		}
		public double getMaxVolume(string type)
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMaxVolume", 0, type);
		}
		public double getVolume()
		{
			return (double) Engine.APIEngine.RunMethod(this, "getVolume");
		}
		public double getVolume(string type)
		{
			return (double) Engine.APIEngine.RunMethod(this, "getVolume", 0, type);
		}
		public MeshStatistics stat()
		{
			return (MeshStatistics) Engine.APIEngine.RunMethod(this, "stat");
		}
		public int getSDim()
		{
			return (int) Engine.APIEngine.RunMethod(this, "getSDim");
		}
		public int getNumElem()
		{
			return (int) Engine.APIEngine.RunMethod(this, "getNumElem");
		}
		public int getNumElem(string type)
		{
			return (int) Engine.APIEngine.RunMethod(this, "getNumElem", 0, type);
		}
		public string[] getTypes()
		{
			return (string[]) Engine.APIEngine.RunMethod(this, "getTypes");
		}
		public bool isComplete()
		{
			return (bool) Engine.APIEngine.RunMethod(this, "isComplete");
		}
		public bool isEmpty()
		{
			return (bool) Engine.APIEngine.RunMethod(this, "isEmpty");
		}
		public MeshExport export()
		{
			return (MeshExport) Engine.APIEngine.RunMethod(this, "export");
		}
		public MeshFeature create(string tag, string oper)
		{
			return (MeshFeature) Engine.APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
		public bool isAutomatic()
		{
			return (bool) Engine.APIEngine.RunMethod(this, "isAutomatic");
		}
		public void automatic(bool automatic)
		{
			// bool arguments travel with code 3.
			Engine.APIEngine.RunMethod(this, "automatic", 3, automatic);
		}
		public double autoMeshSize()
		{
			return (double) Engine.APIEngine.RunMethod(this, "autoMeshSize");
		}
		public MeshSequence autoMeshSize(double size)
		{
			// The size is sent with code 12, the code used for a double here, and the reply is
			// cast to MeshSequence.
			return (MeshSequence) Engine.APIEngine.RunMethod(this, "autoMeshSize", 12, size);
		}
		public void clearMesh()
		{
			Engine.APIEngine.RunMethod(this, "clearMesh");
		}
		public int[] getGeomEntities(string type)
		{
			return (int[]) Engine.APIEngine.RunMethod(this, "getGeomEntities", 0, type);
		}
		public int getNumVertex()
		{
			return (int) Engine.APIEngine.RunMethod(this, "getNumVertex");
		}
		public MeshData data()
		{
			return (MeshData) Engine.APIEngine.RunMethod(this, "data");
		}
		public double[][] getVertex()
		{
			return (double[][]) Engine.APIEngine.RunMethod(this, "getVertex");
		}
		public double[][] getVertex(int position, int number)
		{
			// position and then number each go with code 5, so getVertex(0, 100) sends
			// "getVertex", 5, 0, 5, 100.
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
		public string export(string filename)
		{
			// Shares the name "export" with the overload that takes no arguments; this form's
			// reply is cast to string, the other's to MeshExport.
			return (string) Engine.APIEngine.RunMethod(this, "export", 0, filename);
		}
		public bool hasProblems()
		{
			return (bool) Engine.APIEngine.RunMethod(this, "hasProblems");
		}
		public MeshFeatureList feature()
		{
			return (MeshFeatureList) Engine.APIEngine.RunMethod(this, "feature");
		}
		public MeshFeature feature(string fname)
		{
			return (MeshFeature) Engine.APIEngine.RunMethod(this, "feature", 0, fname);
		}
		public string geom()
		{
			return (string) Engine.APIEngine.RunMethod(this, "geom");
		}
		public void runCurrent()
		{
			Engine.APIEngine.RunMethod(this, "runCurrent");
		}
		/// <summary>
		/// run, run(fname) and runCurrent each send their own request; run(fname) adds the feature
		/// name with code 0.
		/// </summary>
		public void run()
		{
			Engine.APIEngine.RunMethod(this, "run");
		}
		public void run(string fname)
		{
			Engine.APIEngine.RunMethod(this, "run", 0, fname);
		}
		public string current()
		{
			return (string) Engine.APIEngine.RunMethod(this, "current");
		}
		public MeshSequence current(string fname)
		{
			// The getter and setter forms of current share one name and differ only by the fname
			// argument.
			return (MeshSequence) Engine.APIEngine.RunMethod(this, "current", 0, fname);
		}
		public GeomInfo info()
		{
			return (GeomInfo) Engine.APIEngine.RunMethod(this, "info");
		}
		public GeomInfo infoCurrent()
		{
			return (GeomInfo) Engine.APIEngine.RunMethod(this, "infoCurrent");
		}
		/// <summary>
		/// The using directive lets this call name APIEngine directly; it is the same
		/// VelteLix.Engine.APIEngine that the methods above reach as Engine.APIEngine.
		/// </summary>
		public bool hasSecondOrderElements() {
			return (bool) APIEngine.RunMethod(this, "hasSecondOrderElements");
		}
		public string[] problems() {
			return (string[]) APIEngine.RunMethod(this, "problems");
		}
	}
}
