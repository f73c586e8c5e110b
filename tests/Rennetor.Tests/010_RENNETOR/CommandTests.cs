using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.UI;
using Xunit;

namespace Rennetor.Tests.RevitAddIn
{
    public class CommandTests
    {
        /// <summary>The One Window command asks for the window to start; without a document its button is not available.</summary>
        [Fact]
        public void OneWindowCommandRunsOnlyWithAnActiveDocument()
        {
            using (var revit = new StartedRevit())
            {
                RibbonHandler.StartOneWindow = false;
                Assert.Equal(Result.Succeeded, revit.Host.Press("ShowSelectAndRun", out _));
                Assert.True(RibbonHandler.StartOneWindow);

                revit.Project.Document.Close(false);
                RibbonHandler.StartOneWindow = false;
                Assert.Null(revit.Host.Press("ShowSelectAndRun", out _));
                Assert.False(RibbonHandler.StartOneWindow);
            }
        }
    }
}
