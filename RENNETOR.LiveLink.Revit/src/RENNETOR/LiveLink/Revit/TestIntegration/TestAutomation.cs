using System;
using Autodesk.Revit.UI;
using System.Linq;
using Autodesk.Revit.UI.Events;
using System.IO;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.TestIntegration
{
    /// <summary>
    /// Contains automation tasks and dialog handling when TestMode is True
    /// </summary>
    public class TestAutomation
    {
        UIApplication uiapp;
        public ILogger Logger {get; set;}
        public bool TestMode { get; set; }

        /// <summary>
        /// Subscribes to dialog events on construction, so every instance adds its own handler.
        /// TestMode starts false, so dialogs still appear until it is set.
        /// </summary>
        public TestAutomation(UIApplication uiapp, ILogger logger)
        {
            this.uiapp = uiapp;
            Logger = logger;
            InitializeForTests();
        }

        /// <summary>
        /// Setup some UI to make the test process more robust and reliable
        /// </summary>
        public void InitializeForTests()
        {
            Logger.Log("InitializeForTests()");

            // Dialogs are only cancelled while the TestMode flag is set explicitly,
            // so the test can't get stuck waiting for user interaction.
            uiapp.DialogBoxShowing += uiApplication_DialogBoxShowing;
        }

        /// <summary>
        /// During tests this event handler will make sure that occuring error dialogs will
        /// not freeze Revit since a dialog awaiting user interaction could freeze the automation.
        /// </summary>
        void uiApplication_DialogBoxShowing(object sender, DialogBoxShowingEventArgs e)
        {
            if (TestMode && e.Cancellable)
            {
                Logger.Log("Canceling DialogBoxShowing for dialog with dialog id " + e.DialogId);
                // Cancel the error dialog to prevent freeze of Revit during tests.
                e.Cancel();
            }
        }

        /// <summary>
        /// Extracts the embedded dummy test Revit file (rennetor_test_dummy_project.rvt) into the
        /// export folder unless it is already there, and returns its path.
        /// </summary>
        public string ExtractDummyTestFile()
        {
            // An existing file is never overwritten. If no embedded resource name ends with this
            // file name, nothing is written and the path is still returned, so callers cannot
            // assume the file exists.
            var fileName = "rennetor_test_dummy_project.rvt";
            var outputPath = Path.Combine(LiveLinkForRevitUtils.SynchronizationOptions.ExportFolder, fileName);

            if (!File.Exists(outputPath))
            {
                // The first manifest resource whose name ends with the file name is used.
                var resourceName = System.Reflection.Assembly.GetExecutingAssembly()
                                     .GetManifestResourceNames()
                                     .Where(n => n.EndsWith(fileName))
                                     .FirstOrDefault();

                if (!string.IsNullOrWhiteSpace(resourceName))
                {
                    using (Stream resource = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                    {
                        using (FileStream file = File.Create(outputPath)) resource.CopyTo(file);
                    }
                }
            }
            return outputPath;
        }
    }
}
