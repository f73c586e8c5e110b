namespace VelteLix
{
	public interface InitList : GenericModelEntityList<Init>
	{
	}
}

