using System;
using System.Collections;

namespace RallaVik
{
	/// <summary>
	/// Array conversion and comparison utilities.
	/// </summary>
    
	public class CsArrayUtil
	{
		/// <summary>
		/// Converts a double array to a float array.
		/// </summary>
		/// <param name="xDbl">An array of doubles.</param>
		/// <returns>A float array if the original doubles.</returns>
		public static float[] toFloat(double[] xDbl) 
		{
			// A value outside float range becomes infinity, and a null array throws.
			float[] _flt = new float[xDbl.Length];
			
			for (int i = 0; i < xDbl.Length; i++) {
				_flt[i] = (float) xDbl[i];
			}
				
			return _flt;
		}

		/// <summary>
		/// Converts an int array to a string array.
		/// </summary>
		/// <param name="xInt">An array of ints.</param>
		/// <returns>A string array of the original ints.</returns>
		public static string[] toString(int[] xInt) 
		{
			string[] _str = new string[xInt.Length];
			
			for (int i = 0; i < xInt.Length; i++) {
				_str[i] = xInt[i].ToString();
			}
				
			return _str;
		}
		/// <summary>
		/// Converts a bool array to a string array.
		/// </summary>
		/// <param name="xInt">An array of bools.</param>
		/// <returns>A string array of the original bools.</returns>
		public static string[] toString(Boolean[] xInt) 
		{
			string[] _str = new string[xInt.Length];
			
			for (int i = 0; i < xInt.Length; i++) {
				// This gives "true" and "false" in lower case instead of "True" and "False".
				_str[i] = xInt[i].ToString().ToLower();
			}
				
			return _str;
		}
		/// <summary>
		/// Converts a double array to a string array.
		/// </summary>
		/// <param name="xDouble">An array of doubles.</param>
		/// <returns>A string array of the original doubles.</returns>
		public static string[] toString(double[] xDouble) 
		{
			string[] _str = new string[xDouble.Length];
			
			for (int i = 0; i < xDouble.Length; i++) {
				_str[i] = xDouble[i].ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
				
			return _str;
		}

		/// <summary>
		/// Converts a string array of numbers to an int array.
		/// </summary>
		/// <param name="xStr">An array of strings that represent numbers.</param>
		/// <returns>An array of ints.</returns>
		public static int[] toInt(string[] xStr) 
		{
			int[] _int = new int[xStr.Length];
			
			for (int i = 0; i < _int.Length; i++) {
				// This parses with the current culture and throws on text that is not an integer.
				_int[i] = int.Parse(xStr[i]);
			}
				
			return _int;
		}
		
		/// <summary>
		/// Compare two objects deeply. Objects can be arrays or a basic type.
		/// </summary>
		/// <param name="obj1">Object 1 to compare</param>
		/// <param name="obj2">Object 2 to compare</param>
		/// <returns>True if both object are deeply the same.</returns>
		public static bool DeepEquals(Object obj1, Object obj2)
		{
			BASETYPE type;
			if (obj1 == null && obj2 == null)
			{
				return true;
			}
			if (obj1 == null || obj2 == null)
			{
				return false;
			}
			
			// Types must match exactly, so an int and a long holding the same value are not equal.
			if (!obj1.GetType().FullName.Equals(obj2.GetType().FullName))
			{
				return false;
			}

			string typename = obj1.GetType().Name;
			// Generic list type names start with "List", for example List`1, and are rejected
			// before the enumeration branch.
			if (typename.StartsWith("List"))
			{
				throw new NotImplementedException("DeepEquals comparison for list objects is not supported.");
			}
			
			type = GetBaseType(obj1);
			// Only a single string, not a string array, is compared directly, since a string is
			// also enumerable.
			if (type == BASETYPE.STRING && typename.IndexOf('[') == -1)
			{
				return ((string)obj1).Equals((string)obj2);
			}
			if (obj1 is IEnumerable)
			{
				IEnumerable arr1 = obj1 as IEnumerable;
				IEnumerable arr2 = obj2 as IEnumerable;
				IEnumerator itr = arr2.GetEnumerator();
				// Reset is called on a new enumerator; some enumerators throw on Reset.
				itr.Reset();
				bool areEqual = true;
				foreach (object element in arr1)
				{
					if (!itr.MoveNext())
						return false;
					areEqual &= DeepEquals(element, itr.Current);
					if (!areEqual)
						return false;
				}
				// If the second sequence has elements left over, the lengths differ.
				return !itr.MoveNext(); // Same length
			}
			switch (type)
			{
				case BASETYPE.BYTE:
					return (((byte)obj1) == (byte)obj2);
				case BASETYPE.CHAR:
					return (((char)obj1) == (char)obj2);
				case BASETYPE.BOOLEAN:
				case BASETYPE.BOOL:
					return (((bool)obj1) == (bool)obj2);
				case BASETYPE.INT:
				case BASETYPE.INT32:
					return (((int)obj1) == (int)obj2);
				case BASETYPE.INT64:
					return (((Int64)obj1) == (Int64)obj2);
				case BASETYPE.LONG:
					return (((long)obj1) == (long)obj2);
				case BASETYPE.DOUBLE:
					return (((double)obj1) == (double)obj2);
				case BASETYPE.SINGLE:
					return (((float)obj1) == (float)obj2);
				default:
					throw new NotImplementedException("DeepEquals method not supported for basic type " + typename +".");
			}
		}


		private static BASETYPE GetBaseType(Object obj)
		{
			// The enum is matched on the upper-cased short type name, for example Int32 becomes
			// INT32, so other types give NOTSUPPORTED.
			string typename = obj.GetType().Name.ToUpperInvariant();
			if(!Enum.IsDefined(typeof(BASETYPE), typename)) {
			    return BASETYPE.NOTSUPPORTED;
			}
			return (BASETYPE)Enum.Parse(typeof(BASETYPE), typename);
		}

		public enum BASETYPE
		{
			BOOL,
			BOOLEAN,
			BYTE,
			CHAR,
			DOUBLE,
			INT,
			INT32,
			INT64,
			LONG,
			SINGLE,
			STRING,
			NOTSUPPORTED,
		}

    }
}
