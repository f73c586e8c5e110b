using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RENNETOR.LiveLink.Revit
{
    /// <summary>An implementation of the <see cref="IExternalCommandAvailability"/> interface.</summary>
    public class RibbonButtonCommandAvailability : IExternalCommandAvailability
    {
        /// <summary>True if a button is available.</summary>
        /// <param name="applicationData">A set of RevitApplications.</param>
        /// <param name="selectedCategories">A set of Categories.</param>
        /// <returns>True if the application has an active UI document.</returns>
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            // Disables the button when no document is active in the UI, for example on the start
            // screen.
            if (applicationData.ActiveUIDocument == null)
                return false;

            return true;
        }
    }
}
