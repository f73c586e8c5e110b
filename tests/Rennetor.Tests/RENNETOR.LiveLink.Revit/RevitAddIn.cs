using System;
using System.IO;
using RENNETOR.LiveLink.Revit;
using RevitHost;

namespace Rennetor.Tests.RevitAddIn
{
    /// <summary>
    /// The host example with the add-in installed and started as the host starts it (under Mono,
    /// without its server pane), and a sample project built, configured and made current. Disposing shuts the
    /// add-in down, as the host does on exit.
    /// </summary>
    public sealed class StartedRevit : IDisposable
    {
        public StartedRevit(string revitVersion = "2021", bool withProject = true)
        {
            Host = new RevitHostSession(Path.Combine(Path.GetTempPath(), "RevitAddInTests-" + Guid.NewGuid().ToString("N")), revitVersion);
            Host.InstallAddIn(typeof(LiveLinkApplication).Assembly.Location, Program.Commands);
            Start = string.Join(", ", Host.StartAddIns());
            if (withProject)
            {
                var document = Host.Application.NewProjectDocument("Project1");
                Host.UIApplication.ActivateDocument(document);
                Project = SampleProject.Build(document);
                Program.ChooseSynchronizationSettings(Project);
                Host.Application.SaveDocumentAs(document, Path.Combine(Host.WorkFolder, "Project1.rvt"));
                // The host idles after the save, as before any solver call: the add-in's idle pass
                // changes the document, so its active document follows the saved path.
                Host.PumpWhile(() => false);
            }
        }

        public RevitHostSession Host { get; }
        public string Start { get; }
        public SampleProject Project { get; }

        private bool stopped;

        public System.Collections.Generic.List<Autodesk.Revit.UI.Result> Stop()
        {
            stopped = true;
            return Host.Shutdown();
        }

        public void Dispose()
        {
            if (!stopped) Stop();
            Directory.Delete(Host.WorkFolder, true);
        }
    }
}
