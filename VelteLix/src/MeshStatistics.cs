/*
 * Declares the statistics view of a mesh: element and vertex counts, types with descriptions, and
 * quality, volume and growth-rate figures. Its quality measure is read as a string, and
 * setQualityMeasure returns a MeshStatistics so further calls can follow.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface MeshStatistics : SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 int getNumElem();
		 int getNumElem(string type);
		 int getNumVertex();
		 string[] getTypes();
		 string[] getTypeDescriptions();
		 double getMinQuality();
		 double getMinQuality(string type);
		 double getMeanQuality();
		 double getMeanQuality(string type);
		 int[] getQualityDistr(int size);
		 int[] getQualityDistr(string type, int size);
		 int getMaxDimension(string type);
		 double getMinVolume();
		 double getMinVolume(string type);
		 double getMaxVolume();
		 double getMaxVolume(string type);
		 double getVolume();
		 double getVolume(string type);
		 double getMaxGrowthRate();
		 double getMeanGrowthRate();
		 bool isComplete();
		 bool isEmpty();
		 string getQualityMeasure();
		 MeshStatistics setQualityMeasure(string measure);
	}
}
