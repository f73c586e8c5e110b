/*
 * An ExtraDimList subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface ComponentExtraDimList : ExtraDimList
	{
	}
}
