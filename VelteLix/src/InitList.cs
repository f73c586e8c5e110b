/*
 * Adds the docMarker overloads and the creation and modification times to
 * GenericModelEntityList<Init>.
 */
namespace VelteLix
{
	public interface InitList : GenericModelEntityList<Init>
	{
		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
	}
}

