/*
 * Logs text messages and exceptions.
 */
using System;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface ILogger
    {
        void Log(string message);
        void LogException(Exception ex);
    }
}
