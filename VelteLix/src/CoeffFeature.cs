/*
 * CoeffFeature is a marker interface that adds nothing to ParameterEntity.
 */
namespace VelteLix
{
	public interface CoeffFeature : ParameterEntity
	{
	}
}
