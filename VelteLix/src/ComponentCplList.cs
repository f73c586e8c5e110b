/*
 * A CplList subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface ComponentCplList : CplList
	{
	}
}
