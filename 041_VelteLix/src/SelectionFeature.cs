using Rennetor;
using RallaVik;
using RallaVik.Math;
using RallaVik.UI;
using RallaVik.Java;
using RallaVik.Struct.Container;
using RallaVik.Struct.Base;
namespace VelteLix
{
	public interface SelectionFeature : Selection, AbstractSelection, PropFeatureWithImpl, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 /// <summary>
		 /// Narrows ModelEntity.model(string) so the result stays a SelectionFeature.
		 /// </summary>
		 SelectionFeature model(string modelTag);
	}
}
