using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The interface for the list of Shape feature nodes.
	public interface ShapeList : ModelEntityList<Shape>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Shape>, System.Collections.IEnumerable
	{
		 /// <summary>
		 /// The second argument is a frame tag, not a type.
		 /// </summary>
		 Shape create(string tag, string frameTag);
	}
}
