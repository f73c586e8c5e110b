namespace VelteLix
{
	public interface BEMFeature : ModelEntity
	{
	}
}
