/*
 * Logging contract for plain messages and for exceptions, optionally with an accompanying message.
 */
using System;

namespace Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging
{
    public interface ILogHandler
    {
        void Log(string message);
        void LogException(Exception exception);
        void LogException(Exception exception, string message);
    }
}
