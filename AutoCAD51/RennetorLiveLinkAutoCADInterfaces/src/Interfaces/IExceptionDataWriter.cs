using System.IO;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Defines an object responsible for outputting exception information to file.
    /// </summary>
    public interface IExceptionDataWriter
    {
        /// <summary>
        /// Write exception information to file.
        /// </summary>
        /// <param name="streamWriter">File to send data to.</param>
        void Write(StreamWriter streamWriter);
    }
}
