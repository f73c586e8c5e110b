/*
 * A typed list of Weak entities with two docMarker overloads and two long-valued time queries.
 */
namespace VelteLix
{
	public interface WeakList : GenericModelEntityList<Weak>
	{
		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
	}
}

