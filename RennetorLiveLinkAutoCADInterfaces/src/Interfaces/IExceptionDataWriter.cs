/*
 * Writes exception details to a stream writer that the caller supplies.
 */
using System.IO;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
	public interface IExceptionDataWriter
	{
		void Write(StreamWriter streamWriter);
	}
}
