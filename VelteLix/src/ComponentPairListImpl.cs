/*
 * Each create overload sends both strings, plus the integer when one is given, each preceded by
 * its type code, and casts the answer to Pair.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentPairList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentPairListImpl : PairListImpl, ComponentPairList
	{
		internal ComponentPairListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public Pair create(string arg1, string arg2) {
			return (Pair) APIEngine.RunMethod(this, "create", 0, arg1, 0, arg2);
		}
		/// <summary>
		/// Sends the same method name as the two-argument form, with one extra pair of code and
		/// value.
		/// </summary>
		public Pair create(string arg1, string arg2, int arg3) {
			return (Pair) APIEngine.RunMethod(this, "create", 0, arg1, 0, arg2, 5, arg3);
		}
	}
}
