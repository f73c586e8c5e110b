namespace VelteLix
{
	public interface BEMFeatureList : PropFeatureList
	{
	}
}
