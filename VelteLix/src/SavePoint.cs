/*
 * Declares a save point as a primitive model entity with no members.
 */
namespace VelteLix
{
	public interface SavePoint : PrimitiveModelEntity
	{
	}
}

