/*
 * Types ModelParam as a ParamBase with no members of its own.
 */
namespace VelteLix
{
	public interface ModelParam : ParamBase
	{
	}
}

