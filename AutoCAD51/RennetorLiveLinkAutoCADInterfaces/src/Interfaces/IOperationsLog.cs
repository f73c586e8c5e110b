/*
 * Extends ILog with operation results, writing all logs to file, and a LoggingOutput setting.
 */
using Rennetor.LiveLink.AutoCAD.Enums;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IOperationsLog : ILog
    {
        void AddToOperationsLog(IOperationReturn operationResult);
        void WriteLogsToFile();

        LoggingOutput Output { get; set; }
    }
}
