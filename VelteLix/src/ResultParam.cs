/*
 * Combines parameter, expression and entity interfaces into one, adding no members.
 */
namespace VelteLix
{
	public interface ResultParam : ParamBase, ExpressionBase, ModelEntity, PrimitiveModelEntity
	{
	}
}

