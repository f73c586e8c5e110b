/*
 * Extends ILog with a selectable output target and a record of operation results.
 */
using Rennetor.LiveLink.AutoCAD.Enums;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
	public interface IOperationsLog : ILog
	{
		LoggingOutput Output { get; set; }

		void AddToOperationsLog(IOperationReturn operationResult);

		void WriteLogsToFile();
	}
}
