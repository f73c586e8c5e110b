/*
 * Declares a reduced model list whose create takes two strings.
 */
namespace VelteLix
{
	public interface ReducedModelList : GenericModelEntityList<ReducedModel>
	{
			 ReducedModel create(string arg1, string arg2);
}
}
