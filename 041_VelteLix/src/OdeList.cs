namespace VelteLix
{
	public interface OdeList : GenericModelEntityList<Ode>
	{
	}
}

