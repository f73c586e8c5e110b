/*
 * List of FileResource entries, with a doc marker and the times of creation and modification.
 */
namespace VelteLix
{
	public interface FileResourceList : GenericModelEntityList<FileResource>
	{
		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
	}
}

