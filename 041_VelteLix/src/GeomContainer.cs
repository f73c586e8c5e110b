namespace VelteLix
{
	public interface GeomContainer : ModelEntity
	{
	}
}
