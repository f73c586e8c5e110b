/*
 * Adapts Revit's IExternalCommand entry point to a simpler override model. Execute stores the
 * active document and the UI application in public fields, calls the virtual CommandOnExecute, and
 * maps its UI.CommandResult onto Revit's Result. Subclasses override CommandOnExecute and read
 * document and application from there.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RENNETOR.LiveLink.Revit
{
    /// <summary>
    /// Base class of the external commands. Stores the active document and application
    /// and translates the command result into a Revit result.
    /// </summary>
    public class CommandBase : IExternalCommand, IDisposable
    {
        public UIApplication application;
        public Document document;

        /// <summary>
        /// Disposes the stored document and nulls the field, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (document != null)
            {
                document.Dispose();
                document = null;
            }
        }

        /// <summary>
        /// Default for subclasses that don't override it: reports Cancelled without doing any work.
        /// </summary>
        public virtual UI.CommandResult CommandOnExecute()
        {
            return UI.CommandResult.Cancelled;
        }

        public Result Translate(UI.CommandResult commandResult)
        {
            switch (commandResult)
            {
                case UI.CommandResult.Succeeded:
                    return Result.Succeeded;
                case UI.CommandResult.Failed:
                    return Result.Failed;
                case UI.CommandResult.Cancelled:
                    return Result.Cancelled;
                // Any value outside the three known members also maps to Cancelled.
                default:
                    return Result.Cancelled;
            }
        }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Both fields are assigned before CommandOnExecute runs, because overrides use them.
            document = commandData.Application.ActiveUIDocument.Document;
            application = commandData.Application;
            UI.CommandResult commandResult = CommandOnExecute();
            return Translate(commandResult);
        }
    }
}
