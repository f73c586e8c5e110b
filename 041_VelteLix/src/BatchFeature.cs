namespace VelteLix
{
	public interface BatchFeature : PropFeature
	{
	}
}
