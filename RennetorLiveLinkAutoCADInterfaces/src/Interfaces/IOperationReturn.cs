/*
 * Describes the result of one operation: its name, outcome code, item count, error and warning
 * text and exception, and it can be written to a file or as a header and detail to a writer.
 */
using System;
using System.IO;
using Rennetor.LiveLink.AutoCAD.Enums;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
	public interface IOperationReturn
	{
		string ErrorDescription { get; set; }

		Exception Exception { get; set; }

		bool IsLiveLinkInternalOperation { get; set; }

		int ItemsUpdated { get; set; }

		string LastError { get; set; }

		string LastWarning { get; set; }

		string Operation { get; set; }

		OperationCode OperationCode { get; set; }

		/// <summary>
		/// ReturnCode and Success have no setter, so callers cannot set them and only
		/// implementations supply their values.
		/// </summary>
		int ReturnCode { get; }

		string ReturnDescription { get; set; }

		bool Success { get; }

		void WriteToFile();

		void WriteHeaderToFile(StreamWriter streamWriter);

		void WriteDetailToFile(StreamWriter streamWriter);
	}
}
