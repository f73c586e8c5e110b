/*
 * Test-automation contract exported through MEF: events for allowing or stopping zero documents, a
 * FileName, and CMPH_CLOSE, CMPH_OPEN, CMPH_QUIT and CMPH_SAVE.
 */
using System;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport(typeof(ITestAutomation))]
    public interface ITestAutomation
    {
        event EventHandler AllowZeroDocumentsCommand;
        event EventHandler StopZeroDocumentsCommand;

        string FileName { get; set; }
        void CMPH_CLOSE();
        void CMPH_OPEN();
        void CMPH_QUIT();
        void CMPH_SAVE();
    }
}
