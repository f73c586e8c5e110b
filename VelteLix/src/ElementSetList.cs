/*
 * List of ElementSet entries, with a doc marker and the times of creation and modification.
 */
namespace VelteLix
{
	public interface ElementSetList : GenericModelEntityList<ElementSet>
	{
		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
	}
}

