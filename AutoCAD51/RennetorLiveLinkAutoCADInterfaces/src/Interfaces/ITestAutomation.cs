/*
 * Provides the CMPH_OPEN, CMPH_CLOSE and CMPH_QUIT test commands and a FileName property, with
 * events for open, close or quit failure and for allowing or stopping zero documents.
 */
using System;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport]
    public interface ITestAutomation
    {
        event EventHandler AutocadCommandsErrorCloseFailed;
        event EventHandler AutocadCommandsErrorOpenFailed;
        event EventHandler AutocadCommandsErrorQuitFailed;
        event EventHandler AllowZeroDocumentsCommand;
        event EventHandler StopZeroDocumentsCommand;

        string FileName { get; set; }

        void CMPH_CLOSE();

        void CMPH_OPEN();
        
        void CMPH_QUIT();
    }
}
