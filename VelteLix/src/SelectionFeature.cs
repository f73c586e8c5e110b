/*
 * Combines Selection with property feature behavior and redeclares model(string) to return a
 * SelectionFeature.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface SelectionFeature : Selection, AbstractSelection, PropFeatureWithImpl, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 SelectionFeature model(string modelTag);
	}
}
