using System.Collections.Generic;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.UI
{
	public class ParameterItemComparer : IEqualityComparer<IParameterItem>
	{
		#region Implementation of IEqualityComparer<in ParameterItem>

		/// <summary>
		/// Two items are equal when both Id and TransferName match; Name is not compared.
		/// </summary>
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
		/// The hash uses Name while equality uses Id and TransferName, so equal items only share a
		/// bucket when their Names also match.
		/// </summary>
		public int GetHashCode(IParameterItem obj)
		{
			return obj.Name.GetHashCode();
		}

		#endregion
	}
}
