using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;


using RENNETOR.LiveLink.Revit.UI;

namespace RENNETOR.LiveLink.Revit
{
    #region Show Help View External Command
    /// <summary>The implementation of the ExternalCommand that is specific to showing the Help view.</summary>
    [Autodesk.Revit.Attributes.TransactionAttribute(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.RegenerationAttribute(RegenerationOption.Manual)]
    public class ShowHelpViewExternalCommand : CommandBase
    {
        /// <summary>Constructor that matches the base class constructor.</summary>
        public ShowHelpViewExternalCommand() : base()
        {
        }

        /// <summary>Shows the help view.</summary>
        /// <returns>Execution success value.</returns>
        public override CommandResult CommandOnExecute()
        {
            // Returns the shared help command's result unchanged, so the outcome reported to Revit
            // is whatever that command decides.
            ShowHelpViewCommand showHelpView = new ShowHelpViewCommand();
            return showHelpView.Execute();
        }
    }
    #endregion
}
