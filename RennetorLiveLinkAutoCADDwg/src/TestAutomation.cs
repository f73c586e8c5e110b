using System;
using System.ComponentModel.Composition;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using Rennetor.LiveLink.AutoCAD.Interfaces;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    /// <summary>
    /// The file commands that test automation runs through the bridge: open FileName, save or
    /// close the active drawing, quit AutoCAD.
    /// </summary>
    [PartMetadata("RennetorVersion", "5.2a")]
    public class TestAutomation : ITestAutomation
    {
        public TestAutomation()
        {
            // As for AutoCadCommands, each instance that MEF or AutoCAD creates is handed to the
            // listener, and through it to the transaction manager.
            TestCommandListener.Instance.Commands = this;
        }

        public event EventHandler AllowZeroDocumentsCommand;

        public event EventHandler StopZeroDocumentsCommand;

        public string FileName { get; set; }

        [CommandMethod("CMPH_OPEN")]
        public void CMPH_OPEN()
        {
            AcadApp.DocumentManager.Open(FileName, false);
        }

        [CommandMethod("CMPH_SAVE")]
        public void CMPH_SAVE()
        {
            Active.Database.SaveAs(Active.ActiveDocumentName, DwgVersion.Current);
        }

        [CommandMethod("CMPH_CLOSE")]
        public void CMPH_CLOSE()
        {
            Active.ActiveDocument.CloseAndDiscard();
        }

        [CommandMethod("CMPH_QUIT")]
        public void CMPH_QUIT()
        {
            AcadApp.Quit();
        }
    }
}
