using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.Interfaces;
using Rennetor.LiveLink.ApplicationsLaunching;

namespace RENNETOR.LiveLink.Revit
{
    /// <summary>
    /// Determines whether the ribbon button is enabled or not. In this case that depends
    /// on whether there is an active document (project or family open in Revit) and
    /// whether RENNETOR Multiphysics is installed.
    /// </summary>
    public class RunApplicationButtonCommandAvailability : IExternalCommandAvailability
    {
        public static ILogger Logger { get; set; }
        public static IRennetorPaths RennetorPaths { get; set; }

        static bool IsRennetorInstalled = false;
        static bool firstTime = true;

        /// <summary>
        /// Determine whether to enable the ribbon button.
        /// </summary>
        /// <param name="applicationData"></param>
        /// <param name="selectedCategories"></param>
        /// <returns></returns>
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            // Without an open document the button stays disabled and the installation check is put
            // off.
            if (applicationData.ActiveUIDocument == null)
                return false;

            // check only once whether RENNETOR Multiphysics is installed on the computer
            if (firstTime)
            {
                // The result is cached in static fields for the whole session, so an installation
                // made later is only seen after Revit restarts. RennetorPaths must be set before
                // the first check.
                firstTime = false;
                IsRennetorInstalled = ApplicationsUtil.IsRennetorMultiphysicsInstalled(RennetorPaths.CsRoot);
            }
            return IsRennetorInstalled;
        }
    }
}
