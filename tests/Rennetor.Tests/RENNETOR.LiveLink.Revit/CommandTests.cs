using System.Linq;
using System.Reflection;
using Autodesk.Revit.UI;
using MineLia;
using RENNETOR.External.DesktopLauncher;
using RENNETOR.LiveLink.Revit.UI;
using RevitHost;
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
                RibbonHandler.OneWindowIsStarted = false;
                RibbonHandler.StartOneWindow = false;
                Assert.Equal(Result.Succeeded, revit.Host.Press("ShowSelectAndRun", out _));
                Assert.True(RibbonHandler.StartOneWindow);

                revit.Project.Document.Close(false);
                RibbonHandler.StartOneWindow = false;
                Assert.Null(revit.Host.Press("ShowSelectAndRun", out _));
                Assert.False(RibbonHandler.StartOneWindow);
            }
        }

        /// <summary>
        /// The button, then Revit idles: the add-in starts the desktop once, through the launcher with
        /// its embedded desktop (under Mono the launcher stops where the desktop loads WPF), and the
        /// model builder's view has a dockable pane.
        /// </summary>
        [Fact]
        public void OneWindowStartsOnIdlingThroughTheLauncherWithAPaneForTheModelBuilder()
        {
            using (var revit = new StartedRevit())
            {
                RibbonHandler.OneWindowIsStarted = false;
                int modelBuilderPanes = DockablePane.Registered.Count(p => p.Title == Views.ModelBuilder);
                revit.Host.Press("ShowSelectAndRun", out _);
                revit.Host.PumpWhile(() => false);

                Assert.True(RibbonHandler.OneWindowIsStarted);
                Assert.False(RibbonHandler.StartOneWindow);
                object desktop = RevitHostSession.Field(revit.Host.AddIns.Single(), "oneWindowHandler");
                Assert.Same(desktop, typeof(Launcher).GetField("m_CadEmbeddedDesktop", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
                Assert.Equal(modelBuilderPanes + 1, DockablePane.Registered.Count(p => p.Title == Views.ModelBuilder));
                RibbonHandler.OneWindowIsStarted = false;
            }
        }
    }
}
