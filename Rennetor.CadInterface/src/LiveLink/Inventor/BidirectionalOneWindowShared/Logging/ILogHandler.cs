using System;

namespace Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging
{
    /// <summary>
    /// Responsible for controling the througput of logging in Autodesk inventor 
    /// </summary>
    public interface ILogHandler
    {
        /// <summary>
        /// LogHandler keeps only a bounded queue of recent exceptions passed to the LogException
        /// overloads.
        /// </summary>
        void Log(string message);

        void LogException(Exception exception);

        void LogException(Exception exception, string message);
    }
}
