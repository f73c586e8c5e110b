/*
 * Collects log messages and writes them to debug, trace, a writer or a named file.
 */
using System.IO;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
	public interface ILog
	{
		void AddToLog(string message);

		void WriteToDebug();

		void WriteToFile(StreamWriter streamWriter);

		void WriteToFile(string path, string filename);

		void WriteToTrace();
	}
}
