/*
 * Identifies a selection group by its model and object identifier pair. Equality and hashing use
 * only that pair. The text form is fetched by running the engine's toString on the instance.
 */
using System;
using VelteLix.Engine;

namespace VelteLix
{
	public class SelectionGroupImpl : SelectionGroup
	{
		public int ModelID { get; private set;}
		public int ObjectID { get; private set;}
		internal SelectionGroupImpl(int ModelID,int ObjectID)
		{
			this.ModelID=ModelID;
			this.ObjectID=ObjectID;
		}

		// Same model and object identifiers mean equal objects
		public override bool Equals(object obj)
		{
			SelectionGroupImpl other=obj as SelectionGroupImpl;
			return other!=null&&ModelID==other.ModelID&&ObjectID==other.ObjectID;
		}

		// Get hashcode
		public override int GetHashCode()
		{
			// Multiplication binds before XOR: ModelID 1 and ObjectID 2 give 8191 ^ 2 = 8193.
			return 8191*ModelID^ObjectID;
		}

		// Return string representation
		public override String ToString() { return (string)APIEngine.RunMethod(this,"toString",new object[0]); }
	}
}
