/*
 * Declares a View subtype with no members of its own.
 */
namespace VelteLix
{
	public interface SavePointView : View
	{
	}
}

