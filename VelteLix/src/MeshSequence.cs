/*
 * Declares what a mesh sequence offers callers: statistics on quality, growth rate, volume and
 * counts, raw vertex and element arrays, feature creation and lookup, and run, export and problem
 * queries. Many queries come as an overload pair, one taking no argument and one taking a string
 * type.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface MeshSequence : ModelEntity, PrimitiveModelEntity
	{
		 double getMinQuality();
		 double getMinQuality(string type);
		 double getMeanQuality();
		 double getMeanQuality(string type);
		 int[] getQualityDistr(int size);
		 int[] getQualityDistr(string type, int size);
		 double getMaxGrowthRate();
		 double getMeanGrowthRate();
		 double getMinVolume();
		 double getMinVolume(string type);
		 double getMaxVolume();
		 double getMaxVolume(string type);
		 double getVolume();
		 double getVolume(string type);
		 MeshStatistics stat();
		 int getSDim();
		 int getNumElem();
		 int getNumElem(string type);
		 string[] getTypes();
		 bool isComplete();
		 bool isEmpty();
		 MeshExport export();
		 MeshFeature create(string tag, string oper);
		 bool isAutomatic();
		 void automatic(bool automatic);
		 double autoMeshSize();
		 MeshSequence autoMeshSize(double size);
		 void clearMesh();
		 int[] getGeomEntities(string type);
		 int getNumVertex();
		 MeshData data();
		 double[][] getVertex();
		 /// <summary>
		 /// The position and number overloads of getVertex, getElem and getElemEntity take a start
		 /// and a count, where the shorter overloads take none.
		 /// </summary>
		 double[][] getVertex(int position, int number);
		 int[][] getElem(string type);
		 int[][] getElem(string type, int position, int number);
		 int[] getElemEntity(string type);
		 int[] getElemEntity(string type, int position, int number);
		 string export(string filename);
		 bool hasProblems();
		 MeshFeatureList feature();
		 MeshFeature feature(string fname);
		 string geom();
		 void runCurrent();
		 void run();
		 void run(string fname);
		 string current();
		 /// <summary>
		 /// current() returns a string. current(fname) returns a MeshSequence, so another call can
		 /// follow on the result.
		 /// </summary>
		 MeshSequence current(string fname);
		 GeomInfo info();
		 GeomInfo infoCurrent();
		 bool hasSecondOrderElements();
		 string[] problems();
	}
}
