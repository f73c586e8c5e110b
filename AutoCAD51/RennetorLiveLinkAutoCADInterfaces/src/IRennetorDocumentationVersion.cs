/*
 * Holds one installed RENNETOR version: its root folder, executable path, file version details,
 * and local and online documentation roots.
 */
using System.Diagnostics;
using System;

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
