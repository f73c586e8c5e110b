/*
 * Adds create overloads that return a Pair, with an optional trailing integer.
 */
namespace VelteLix
{
	public interface ComponentPairList : PairList
	{
			 Pair create(string arg1, string arg2);
		 Pair create(string arg1, string arg2, int arg3);
}
}
