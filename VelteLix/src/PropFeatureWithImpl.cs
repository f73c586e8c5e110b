/*
 * Combines PropFeature with selection, entity and SelectionContainer interfaces, adding no
 * members.
 */
namespace VelteLix
{
	public interface PropFeatureWithImpl : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
	}
}

