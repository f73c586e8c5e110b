/*
 * Marks entities that return a LocalSelection from a no-argument selection call.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface SelectionEntity : ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 LocalSelection selection();
	}
}
