/*
 * Binary payload for one widget in an NMainWindow. StoreBinaryData fills it in chunks, and GetCopy
 * drops it.
 */
using System;

namespace Rennetor.NData
{
	/// <summary>
	/// Property of NMainWindow class.
	/// </summary>
	public class NWidgetBinaryData
	{
		public int WidgetBinaryID { get; set; }

		public int BinaryID { get; set; }

		public byte[] Value { get; set; }

		public void StoreBinaryData(int ID, byte[] binaryData)
		{
			if (BinaryID == ID)
			{
				if (Value == null)
				{
					Value = binaryData;
				}
				else
				{
					// Chunks whose ID matches are appended in arrival order, so a 3-byte Value
					// plus a 2-byte chunk gives a 5-byte array. The first chunk is taken as it is,
					// and empty chunks leave Value unchanged.
					if (binaryData.Length > 0)
					{
						byte[] newArray = new byte[Value.Length +	binaryData.Length];
						Array.Copy(Value, newArray, Value.Length);
						Array.Copy(binaryData, 0, newArray, Value.Length, binaryData.Length);
						Value = newArray; 
					}
				}
			}
		}

		public NWidgetBinaryData GetCopy() 
		{
			NWidgetBinaryData c = (NWidgetBinaryData) this.MemberwiseClone();
			// The copy keeps both IDs but not the bytes, so entries copied by NMainWindow.GetCopy
			// start with a null Value.
			c.Value = null;
			return c;
		}
	}
}
