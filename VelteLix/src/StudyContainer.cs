/*
 * Declares an empty interface, so implementing it requires no members.
 */
namespace VelteLix
{
	public interface StudyContainer
	{
	}
}

