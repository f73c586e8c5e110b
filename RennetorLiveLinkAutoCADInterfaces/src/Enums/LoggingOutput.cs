/*
 * Lists the four log output targets that IOperationsLog.Output can hold.
 */
namespace Rennetor.LiveLink.AutoCAD.Enums
{
	public enum LoggingOutput
	{
		None,

		Debug,

		Trace,

		File
	}
}
