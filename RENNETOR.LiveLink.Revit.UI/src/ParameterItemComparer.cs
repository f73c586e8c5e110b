/*
 * Treats two parameter items as equal when both Id and TransferName match, so hashing collections
 * and LINQ Distinct can collapse such duplicates.
 */
using System.Collections.Generic;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.UI
{
	public class ParameterItemComparer : IEqualityComparer<IParameterItem>
	{
		#region Implementation of IEqualityComparer<in ParameterItem>

		public bool Equals(IParameterItem x, IParameterItem y)
		{
			if (x.Id == y.Id && x.TransferName == y.TransferName)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// The hash uses Id and TransferName, the same members that equality compares.
		/// </summary>
		public int GetHashCode(IParameterItem obj)
		{
			unchecked
			{
				return (HashOf(obj.Id) * 397) ^ HashOf(obj.TransferName);
			}
		}

		/// <summary>
		/// EqualityComparer&lt;T&gt;.Default gives 0 for a null reference, so a null TransferName
		/// still hashes without throwing.
		/// </summary>
		private static int HashOf<T>(T value)
		{
			return EqualityComparer<T>.Default.GetHashCode(value);
		}

		#endregion
	}
}
