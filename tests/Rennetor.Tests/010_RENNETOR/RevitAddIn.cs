using System;
using System.IO;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using RENNETOR.LiveLink.Revit;
using RENNETOR.LiveLink.Revit.UI;
using RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling;
using RevitHost;

namespace Rennetor.Tests.RevitAddIn
{
    /// <summary>
    /// The add-in's parts as its start (LiveLinkApplication.OnStartup) makes them, which Mono can
    /// not compile because the start also makes the server pane's WPF page: the logger handed to
    /// the handlers, the dialogs with the ribbon's localization, the bridge handler; and a project
    /// made current as the document events make it, with a chosen configuration.
    /// </summary>
    public sealed class RevitAddInParts : IDisposable
    {
        public RevitAddInParts()
        {
            Host = new RevitHostSession(Path.Combine(Path.GetTempPath(), "RevitAddInTests-" + Guid.NewGuid().ToString("N")));
            Logger = new Logger();
            AssocHandler.Logger = Logger;
            ExtensibleStorageHandler.Logger = Logger;
            ViewUtils.Logger = Logger;
            var addIn = typeof(LiveLinkApplication).Assembly.Location;
            Dialogs = new DialogUtils(new ViewUtils())
            {
                Localization = new Localization(new RevitApiProvider(Host.UIControlledApplication), new RennetorPaths(addIn, Logger), Logger, true, string.Empty)
            };

            var document = Host.Application.NewProjectDocument("Project1");
            Host.UIApplication.ActivateDocument(document);
            Project = SampleProject.Build(document);
            AssocHandler.CurrentAssocHandlerId = document.Title;
            AssocHandler.Reset();
            Program.ChooseSynchronizationSettings(Project);
            UnitHandler.UpdateDocumentUnitSettings(document);
        }

        public RevitHostSession Host { get; }
        public Logger Logger { get; }
        public DialogUtils Dialogs { get; }
        public SampleProject Project { get; }

        /// <summary>The bridge handler as the start makes it, with the current document.</summary>
        public BidirectionalHandler StartBridge()
        {
            var handler = new BidirectionalHandler(Logger, Dialogs, new ViewUtils());
            handler.ActiveDocument = Project.Document.Title;
            return handler;
        }

        /// <summary>What the add-in's shutdown does with the handler (its stop is internal).</summary>
        public static void StopBridge(BidirectionalHandler handler)
        {
            handler.GetType().GetMethod("StopBidirectional", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(handler, null);
            handler.CleanUp();
        }

        public void Dispose()
        {
            Directory.Delete(Host.WorkFolder, true);
        }
    }
}
