/*
 * Holds one found version: root folder, executable path, file version details and documentation
 * locations.
 */
using System;
using System.Diagnostics;

namespace Rennetor.LiveLink.AutoCAD
{
	public interface IRennetorDocumentationVersion
	{
		string RennetorRoot { get; set; }

		string ExePath { get; set; }

		FileVersionInfo FileVersionInfo { get; set; }

		Uri LocalDocumentationRoot { get; set; }

		Uri OnlineDocumentationRoot { get; set; }
	}
}
