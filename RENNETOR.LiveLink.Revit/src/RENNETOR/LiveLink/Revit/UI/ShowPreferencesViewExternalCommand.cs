using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

namespace RENNETOR.LiveLink.Revit.UI
{
    #region Show Preferences View External Command
    /// <summary>The implementation of the ExternalCommand that is specific to showing the preferences view.</summary>
    [Autodesk.Revit.Attributes.TransactionAttribute(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.RegenerationAttribute(RegenerationOption.Manual)]
    internal class ShowPreferencesViewExternalCommand : CommandBase
    {
        /// <summary>Shows the preferences view.</summary>
        /// <returns>Execution success value.</returns>
        public override CommandResult CommandOnExecute()
        {
            // Returns the shared preferences command's result unchanged, so Revit sees exactly
            // that command's outcome.
            ShowPreferencesViewCommand showPreferencesView = new ShowPreferencesViewCommand();
            return showPreferencesView.Execute();
        }
    }
    #endregion
}
