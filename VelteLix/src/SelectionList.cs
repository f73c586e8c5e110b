using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// List interface for Selection sections. Allows creation of Selection features.
	public interface SelectionList : ModelEntityList<SelectionFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<SelectionFeature>, System.Collections.IEnumerable, SelectionContainer, IListMove
	{
		 /// <summary>
		 /// Without a feature type, create relies on the list's default kind.
		 /// </summary>
		 SelectionFeature create(string tag);
		 SelectionFeature create(string tag, string featureType);
	}
}
