namespace VelteLix
{
	public interface ElementSetList : GenericModelEntityList<ElementSet>
	{
	}
}

