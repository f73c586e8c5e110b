namespace VelteLix
{
	public interface WeakList : GenericModelEntityList<Weak>
	{
	}
}

