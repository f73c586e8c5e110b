/*
 * A FunctionFeatureList subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface ComponentFunctionFeatureList : FunctionFeatureList
	{
	}
}
