using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The list interface for shape features (such as Reflect, Scale, Free Deformation).
	public interface ShapeFeatureList : ModelEntityList<ShapeFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<ShapeFeature>, System.Collections.IEnumerable
	{
		 /// <summary>
		 /// sfname names the shape feature kind.
		 /// </summary>
		 ShapeFeature create(string tag, string sfname);
	}
}
