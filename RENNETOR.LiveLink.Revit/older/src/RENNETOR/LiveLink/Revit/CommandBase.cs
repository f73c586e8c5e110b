/*
 * Base for Revit external commands. Execute stores the active document in the document field, runs
 * the overridable CommandOnExecute, and turns its result into Revit's Result. Subclasses override
 * CommandOnExecute and read document, which is only set once Execute has run.
 */
using System;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RENNETOR.LiveLink.Revit
{
    public class CommandBase : IExternalCommand, IDisposable
    {
        public Document document;

        public CommandBase()
        {
        }

        public void Dispose()
        {
            if (document != null)
            {
                document.Dispose();
                document = null;
            }
        }

        /// <summary>
        /// This default is used when a subclass does not override it, so a bare CommandBase always
        /// reports failure.
        /// </summary>
        public virtual UI.CommandResult CommandOnExecute()
        {
            return UI.CommandResult.Failed;
        }

        public Autodesk.Revit.UI.Result Translate(UI.CommandResult commandResult)
        {
            switch (commandResult)
            {
                case UI.CommandResult.Succeeded:
                    {
                        return Result.Succeeded;
                    }
                case UI.CommandResult.Canceled:
                    {
                        return Result.Cancelled;
                    }
                case UI.CommandResult.Failed:
                    {
                        return Result.Failed;
                    }
                // Any value outside the three named ones is reported to Revit as a failure.
                default:
                    {
                        return Result.Failed;
                    }
            }
        }

        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            document = commandData.Application.ActiveUIDocument.Document;
            UI.CommandResult commandResult = this.CommandOnExecute();

            return Translate(commandResult);
        }
    }
}
