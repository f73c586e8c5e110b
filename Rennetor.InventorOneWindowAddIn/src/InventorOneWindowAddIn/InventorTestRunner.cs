/*
 * Turns a test command's name and string parameters into one action: an Inventor document call, a
 * model file opened or saved through FileHandler, a ribbon command run through CommandsHandler, or
 * a file pulled out of a model file. The constructor only stores what it is given. ParentInvAddin
 * must be set before a SAVEMPHFILE command, because that case reads the file handler from it.
 */
using System;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.Test;
using Rennetor.InventorOneWindowAddIn.FileHandling;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// Runs the desktop's test commands (TestCallCmds) in Inventor: files opened, saved and closed,
    /// model files opened and saved, ribbon buttons pressed.
    /// </summary>
    internal class InventorTestRunner : ICADTestRunner
    {
        private readonly Inventor.Application m_inventorApplication;
        private readonly CommandsHandler m_commandsHandler;
        private readonly EmbeddedControlsHandler m_embeddedControlsHandler;
        private readonly ILogHandler m_logHandler;

        public InventorTestRunner(Inventor.Application inventorApplication, CommandsHandler commandsHandler,
            EmbeddedControlsHandler embeddedControlsHandler, ILogHandler logHandler)
        {
            m_inventorApplication = inventorApplication;
            m_commandsHandler = commandsHandler;
            m_embeddedControlsHandler = embeddedControlsHandler;
            m_logHandler = logHandler;
        }

        /// <summary>
        /// Only the SAVEMPHFILE case reads this, so it must be assigned before that command runs.
        /// </summary>
        internal OneWindowAddin ParentInvAddin { get; set; }

        /// <summary>An unknown command throws; parameters are the command's file names or button tag.</summary>
        public void ExecuteTestCommand(string command, string[] parameters)
        {
            // The log comes before the parse, so a command name that does not parse is still
            // logged.
            m_logHandler.Log("Test command " + command + " " + string.Join(" ", parameters));
            // The parse ignores case, so "savecadfile" selects SAVECADFILE. A parsed value with no
            // case below does nothing.
            switch ((TestCallCmds)Enum.Parse(typeof(TestCallCmds), command, true))
            {
                case TestCallCmds.OPENCADFILE:
                    // The second argument opens the document visibly.
                    m_inventorApplication.Documents.Open(parameters[0], true);
                    break;
                case TestCallCmds.SAVECADFILE:
                    // With false (not a copy), the active document takes the new path.
                    m_inventorApplication.ActiveDocument.SaveAs(parameters[0], false);
                    break;
                case TestCallCmds.SAVEMENUCLICK:
                    m_inventorApplication.ActiveDocument.Save();
                    break;
                case TestCallCmds.CLOSECADFILE:
                    // True skips saving, so unsaved changes are dropped.
                    m_inventorApplication.ActiveDocument.Close(true);
                    break;
                case TestCallCmds.OPENMPHFILE:
                    FileHandler.OpenMphFile(parameters[0]);
                    break;
                case TestCallCmds.OPENMPHFILESILENT:
                    // The static flag is set before the open, so the open sees it.
                    FileHandler.m_openMphSilent = true;
                    FileHandler.OpenMphFile(parameters[0]);
                    break;
                case TestCallCmds.SAVEMPHFILE:
                    ParentInvAddin.m_fileHandler.SaveMphForModel(new FileHandler.SaveModelSelection(SaveModelResult.Ok, "", parameters[0]));
                    break;
                case TestCallCmds.NEWCOMSOLMODELBUTTONCLICK:
                    // These tags are also the ribbon's "new" and "open" buttons, so the test
                    // presses the same command.
                    m_commandsHandler.ExecuteCommandAction("new");
                    break;
                case TestCallCmds.OPENCOMSOLMODELBUTTONCLICK:
                    m_commandsHandler.ExecuteCommandAction("open");
                    break;
                case TestCallCmds.SELECTTOOLBARBUTTON:
                    m_commandsHandler.ExecuteCommandAction(parameters[0]);
                    break;
                case TestCallCmds.EXTRACTEMBEDDEDFILE:
                    // Needs three parameters: the model file, then the two values handed to
                    // ExtractFile. Fewer throw IndexOutOfRangeException.
                    CsMphModels.CreateMphFileReader(parameters[0], "owinvdata").ExtractFile(parameters[1], parameters[2]);
                    break;
            }
        }
    }
}
