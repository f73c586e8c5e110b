/*
 * Ribbon command that hands execution to a new RunApplicationCommand and returns its result, which
 * CommandBase then translates for Revit.
 */
using Autodesk.Revit.Attributes;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.UI
{
    /// <summary>
    /// External command to start the Application Library
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    internal class RunApplicationExternalCommand : CommandBase, IRunApplicationCommand
    {
        public override CommandResult CommandOnExecute()
        {
            var cmd = new RunApplicationCommand();
            return cmd.Execute();
        }
    }
}
