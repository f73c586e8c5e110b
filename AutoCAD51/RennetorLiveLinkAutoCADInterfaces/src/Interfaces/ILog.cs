/*
 * Takes messages through AddToLog and offers writers for debug, trace, a stream, or a folder and
 * file name.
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
