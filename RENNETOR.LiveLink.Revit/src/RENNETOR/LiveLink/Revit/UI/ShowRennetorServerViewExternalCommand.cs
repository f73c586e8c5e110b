using Autodesk.Revit.Attributes;
using RENNETOR.LiveLink.Revit.Interfaces;


namespace RENNETOR.LiveLink.Revit.UI
{
    /// <summary>
    /// External command to start the Application Library
    /// </summary>
    [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    internal class ShowRennetorServerViewExternalCommand : CommandBase, IShowRennetorServerViewExternalCommand
    {
        /// <summary>
        /// Must be assigned before the command runs; while it is null the command shows nothing.
        /// </summary>
        internal static ApplicationsHandling ApplicationsHandling { get; set; }

        public override CommandResult CommandOnExecute()
        {
            // Passes itself so the command can call back into ShowRennetorServerView.
            var cmd = new ShowRennetorServerViewCommand(this);
            return cmd.Execute();
        }

        public void ShowRennetorServerView()
        {
            if (ApplicationsHandling != null)
                ApplicationsHandling.ShowRennetorServerView(application);
        }
    }
}
