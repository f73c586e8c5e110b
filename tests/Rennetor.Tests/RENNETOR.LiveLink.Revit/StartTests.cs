using System.IO;
using Autodesk.Revit.UI;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using Xunit;

namespace Rennetor.Tests.RevitAddIn
{
    public class StartTests
    {
        /// <summary>The start passes the version gate, makes the ribbon tab and the bridge's export folder; the stop removes it.</summary>
        [Fact]
        public void AddInStartsAndItsStopRemovesTheExportFolder()
        {
            using (var revit = new StartedRevit(withProject: false))
            {
                Assert.StartsWith("Succeeded", revit.Start);
                Assert.True(revit.Host.UIControlledApplication.RibbonTabs.ContainsKey("RENNETOR"));
                string exportFolder = SynchronizationOptions.ExportFolder;
                Assert.True(Directory.Exists(exportFolder));

                Assert.Equal(Result.Succeeded, Assert.Single(revit.Stop()));
                Assert.False(Directory.Exists(exportFolder));
            }
        }

        /// <summary>The version gate stays in force: an unsupported host version cancels the start before anything is registered.</summary>
        [Fact]
        public void UnsupportedHostVersionCancelsTheStart()
        {
            using (var revit = new StartedRevit("2018", withProject: false))
            {
                Assert.StartsWith("Cancelled", revit.Start);
                Assert.Empty(revit.Host.UIControlledApplication.RibbonTabs);
                revit.Host.Application.NewProjectDocument("Untracked");
                Assert.NotEqual("Untracked", AssocHandler.CurrentAssocHandlerId);
            }
        }
    }
}
