/*
 * Each query on this mesh statistics wrapper goes by name to APIEngine.RunMethod with this object,
 * and the reply is cast to the declared type. Many queries come in pairs: a whole-mesh form, and a
 * form that first sends an element type string with code 0.
 */
using VelteLix.Engine;

namespace VelteLix
{
	public class MeshStatisticsImpl : SelectionEntityImpl, MeshStatistics
	{
		internal MeshStatisticsImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }

		public int getNumElem()
		{
			// Unboxing to int throws NullReferenceException on a null reply and
			// InvalidCastException on any boxed type other than int.
			return (int) Engine.APIEngine.RunMethod(this, "getNumElem");
		}
		public int getNumElem(string type)
		{
			return (int) Engine.APIEngine.RunMethod(this, "getNumElem", 0, type);
		}
		public int getNumVertex()
		{
			return (int) Engine.APIEngine.RunMethod(this, "getNumVertex");
		}
		public string[] getTypes()
		{
			return (string[]) Engine.APIEngine.RunMethod(this, "getTypes");
		}
		public string[] getTypeDescriptions()
		{
			return (string[]) Engine.APIEngine.RunMethod(this, "getTypeDescriptions");
		}
		public double getMinQuality()
		{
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
			// size goes with code 5, so getQualityDistr(20) sends "getQualityDistr", 5, 20.
			return (int[]) Engine.APIEngine.RunMethod(this, "getQualityDistr", 5, size);
		}
		public int[] getQualityDistr(string type, int size)
		{
			return (int[]) Engine.APIEngine.RunMethod(this, "getQualityDistr", 0, type, 5, size);
		}
		public int getMaxDimension(string type)
		{
			// getMaxDimension has only a typed form; type goes with code 0.
			return (int) Engine.APIEngine.RunMethod(this, "getMaxDimension", 0, type);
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
		public double getMaxGrowthRate()
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMaxGrowthRate");
		}
		public double getMeanGrowthRate()
		{
			return (double) Engine.APIEngine.RunMethod(this, "getMeanGrowthRate");
		}
		public bool isComplete()
		{
			return (bool) Engine.APIEngine.RunMethod(this, "isComplete");
		}
		public bool isEmpty()
		{
			return (bool) Engine.APIEngine.RunMethod(this, "isEmpty");
		}
		public string getQualityMeasure() {
			// The using directive makes APIEngine here the same VelteLix.Engine.APIEngine that the
			// earlier methods name as Engine.APIEngine.
			return (string) APIEngine.RunMethod(this, "getQualityMeasure");
		}
		public MeshStatistics setQualityMeasure(string measure) {
			// The measure string goes with code 0; a null reply reaches the caller as null, and a
			// reply that is not a MeshStatistics throws InvalidCastException.
			return (MeshStatistics) APIEngine.RunMethod(this, "setQualityMeasure", 0, measure);
		}
	}
}
