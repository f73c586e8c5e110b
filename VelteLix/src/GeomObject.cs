/*
 * Marker interface over ModelEntity that declares no members of its own.
 */
namespace VelteLix
{
	public interface GeomObject : ModelEntity
	{
	}
}
