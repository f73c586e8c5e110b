/*
 * The same two zero-document toggle events that ITestAutomation declares.
 */
using System;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IZeroDocuments
    {
        event EventHandler AllowZeroDocumentsCommand;
        event EventHandler StopZeroDocumentsCommand;
    }
}
