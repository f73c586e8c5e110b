/*
 * Adds the docMarker overloads and the creation and modification times to
 * GenericModelEntityList<Ode>.
 */
namespace VelteLix
{
	public interface OdeList : GenericModelEntityList<Ode>
	{
		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
	}
}

