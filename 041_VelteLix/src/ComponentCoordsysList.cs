namespace VelteLix
{
	public interface ComponentCoordsysList : CoordsysList
	{
	}
}
