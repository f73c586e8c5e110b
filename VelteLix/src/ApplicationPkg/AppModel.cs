/*
 * AppModel is a marker interface that adds nothing to ModelEntity.
 */
namespace VelteLix.ApplicationPkg
{
	public interface AppModel : ModelEntity
	{
	}
}
