namespace VelteLix
{
	public interface FileResourceList : GenericModelEntityList<FileResource>
	{
	}
}

