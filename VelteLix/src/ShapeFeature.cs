using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The interface to shape features such as Reflect, Scale, and Free Deformation.
	public interface ShapeFeature : ModelEntity, PrimitiveModelEntity, StudyContainer
	{
		 string shape();
		 string[] properties();
		 /// <summary>
		 /// A small property API: only string, string-array and int setters.
		 /// </summary>
		 ShapeFeature set(string name, string value);
		 ShapeFeature set(string name, string[] value);
		 ShapeFeature set(string name, int value);
		 string getString(string name);
		 string[] getStringArray(string name);
		 int getInt(string name);
		 string getValueType(string name);
	}
}
