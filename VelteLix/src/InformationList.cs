/*
 * Types the Information list as GenericModelEntityList<Information>, adding no members.
 */
namespace VelteLix
{
	public interface InformationList : GenericModelEntityList<Information>
	{
	}
}

