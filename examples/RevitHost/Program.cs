using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.UI;
using RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling;

namespace RevitHost
{
    /// <summary>
    /// Plays the CAD host for the Revit add-in: installs it (its manifest names the application
    /// and its commands) and starts it, builds and tracks a project (create, synchronization
    /// settings chosen and stored, save as, close, open), runs each step named on the command line,
    /// and shuts the add-in down. Steps: a ribbon button name (ShowHelp, ShowSynchronizationSettings,
    /// ShowPreferences, ShowSelectAndRun, ShowParameterTableSelectionView, RunApplication,
    /// StartRENNETORServer), ExportEnergyGeometryForModelling, or "bridge" (the bridge service's
    /// operations). Under Mono the add-in's start can not be compiled, since it makes the server
    /// pane provider, which holds a WPF page; the host then reports it and runs the commands from
    /// the manifest.
    /// </summary>
    public static class Program
    {
        public const string ConfigurationName = "Office";
        private const string RibbonAvailability = "RENNETOR.LiveLink.Revit.RibbonButtonCommandAvailability";

        /// <summary>The add-in's commands, by the name of the ribbon button that runs each, with its availability class.</summary>
        public static readonly Tuple<string, string, string>[] Commands =
        {
            Tuple.Create("ShowHelp", "RENNETOR.LiveLink.Revit.ShowHelpViewExternalCommand", ""),
            Tuple.Create("ShowSynchronizationSettings", "RENNETOR.LiveLink.Revit.UI.ShowSynchronizationWindowExternalCommand", RibbonAvailability),
            Tuple.Create("ShowPreferences", "RENNETOR.LiveLink.Revit.UI.ShowPreferencesViewExternalCommand", ""),
            Tuple.Create("ShowSelectAndRun", "RENNETOR.LiveLink.Revit.UI.StartOneWindowExternalCommand", RibbonAvailability),
            Tuple.Create("ShowParameterTableSelectionView", "RENNETOR.LiveLink.Revit.UI.ParameterSelectionsWindowExternalCommand", RibbonAvailability),
            Tuple.Create("RunApplication", "RENNETOR.LiveLink.Revit.UI.RunApplicationExternalCommand", "RENNETOR.LiveLink.Revit.RunApplicationButtonCommandAvailability"),
            Tuple.Create("StartRENNETORServer", "RENNETOR.LiveLink.Revit.UI.ShowRennetorServerViewExternalCommand", RibbonAvailability),
            Tuple.Create("ExportEnergyGeometryForModelling", "RENNETOR.LiveLink.Revit.GeometryHandling.ExportEnergyGeometryForModelling", RibbonAvailability)
        };

        [STAThread]
        public static int Main(string[] args)
        {
            var host = new RevitHostSession(Path.Combine(Path.GetTempPath(), "RevitHost-" + Guid.NewGuid().ToString("N")));
            host.InstallAddIn(typeof(RENNETOR.LiveLink.Revit.LiveLinkApplication).Assembly.Location, Commands);
            Console.WriteLine("Add-in start: {0}", string.Join(", ", host.StartAddIns()));
            foreach (var panel in host.UIControlledApplication.RibbonTabs.SelectMany(t => t.Value.Select(p => t.Key + "/" + p.Name + ": " + string.Join(", ", p.Items.Select(i => i.Name)))))
                Console.WriteLine("Ribbon {0}", panel);
            foreach (var failure in host.SetupDockablePanes())
                Console.WriteLine("Pane '{0}' has no content: {1}", failure.Key, failure.Value.GetBaseException().Message);

            var project = TrackProject(host);
            foreach (var step in args)
            {
                if (step != "bridge") Press(host, step);
                else if (host.AddIns.Any()) RunBridge(host, project);
                else Console.WriteLine("bridge: the add-in did not start, so it serves no bridge");
            }

            Console.WriteLine("Dockable panes: {0}", string.Join(", ", DockablePane.Registered.Select(p => p.Title)));
            // The One Window's start, up to where the desktop loads WPF.
            var launcher = Type.GetType("RENNETOR.External.DesktopLauncher.Launcher, RENNETOR.External.DesktopLauncher");
            object Launcher(string field) => launcher.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Console.WriteLine("Launcher: embedded desktop {0}, desktop's domain {1}", Launcher("m_CadEmbeddedDesktop")?.GetType().FullName ?? "none", (Launcher("appDomain") as AppDomain)?.FriendlyName ?? "none");
            string exportFolder = SynchronizationOptions.ExportFolder;
            if (host.AddIns.Any())
            {
                Console.WriteLine("Shut down: {0}", string.Join(", ", host.Shutdown()));
                Console.WriteLine("Export folder {0} removed: {1}", exportFolder, !Directory.Exists(exportFolder));
            }
            foreach (var message in host.DismissedMessages) Console.WriteLine("Message box clicked away: '{0}'", message);
            foreach (var dialog in TaskDialog.Shown) Console.WriteLine("Task dialog: {0}: {1}", dialog.Item1, dialog.Item2);
            return host.AddIns.Any() ? 0 : 2;
        }

        /// <summary>Job 2: the document events the add-in tracks, and its stored settings read back on open.</summary>
        public static SampleProject TrackProject(RevitHostSession host)
        {
            var document = host.Application.NewProjectDocument("Project1");
            host.UIApplication.ActivateDocument(document);
            Console.WriteLine("Created {0}: current settings id '{1}'", document.Title, AssocHandler.CurrentAssocHandlerId);
            var project = SampleProject.Build(document);
            if (host.AddIns.Any())
            {
                ChooseSynchronizationSettings(project);
                Console.WriteLine("Settings stored: {0}", ExtensibleStorageHandler.DocumentContainsConfigurations(document, true));
            }

            string path = Path.Combine(host.WorkFolder, "Project1.rvt");
            host.Application.SaveDocumentAs(document, path);
            Console.WriteLine("Saved as {0}: current settings id '{1}'", path, AssocHandler.CurrentAssocHandlerId);
            document.Close(false);
            Console.WriteLine("Closed: settings kept for it: {0}", AssocHandler.AssocSettings.ContainsKey(path));
            document = host.UIApplication.OpenAndActivateDocument(path).Document;
            if (host.AddIns.Any())
                Console.WriteLine("Opened {0}: configurations {1}", document.Title, string.Join(", ", AssocHandler.Configurations.Values.Select(c => c.Name + (c.Selected ? " (selected)" : ""))));
            else
                Console.WriteLine("Opened {0}", document.Title);
            return project;
        }

        /// <summary>
        /// Synchronization Settings chosen and OK pressed. The command's window (WPF) does not load
        /// under Mono, so the host takes the command's steps: what the window leaves on OK (one
        /// configuration with the room, its level, the window and the mass as the add-in's
        /// configurations, saved with the document), then the command's own OK steps, which store
        /// them in the document, in a transaction opened as the command opens it.
        /// </summary>
        public static void ChooseSynchronizationSettings(SampleProject project)
        {
            var masses = new ConfigurationSettings.MassSynchronizationImplementer { Synchronize = true, CreateSelections = true };
            masses.MassElements.Add(new ConfigurationSettings.MassElementForExportImplementer(project.Mass.Id.IntegerValue.ToString(), project.Mass.UniqueId, "true"));
            int windows = project.Window.Category.Id.IntegerValue;
            var configuration = Configuration.CreateConfiguration(ConfigurationName, true);
            configuration.Settings = ConfigurationSettings.CreateSettings(RoomExtension.ExtendToWalls, true, true, false, true, true, false, true, true,
                new List<string> { project.Window.UniqueId }, new List<int> { windows }, new List<string> { project.Room.UniqueId }, new List<int> { project.Level.Id.IntegerValue },
                new List<Tuple<string, DetailLevel>> { Tuple.Create(project.Window.UniqueId, DetailLevel.Original) }, new List<int> { windows }, new List<string> { project.Window.UniqueId }, masses);
            AssocHandler.Configurations.Clear();
            AssocHandler.Configurations.Add(configuration.Id, configuration);
            var command = (IShowSynchronizationWindowExternalCommand)typeof(RENNETOR.LiveLink.Revit.LiveLinkApplication).Assembly.CreateInstance(Commands[1].Item2);
            ((RENNETOR.LiveLink.Revit.CommandBase)command).document = project.Document;
            using (var transaction = new Transaction(project.Document, "SynchronizationWindowCommandExecuteTransaction"))
            {
                transaction.Start();
                command.SetDocumentSaveSettings(true);
                command.UpdateExtensibleStorage(true);
                transaction.Commit();
            }
        }

        private static void Press(RevitHostSession host, string button)
        {
            try
            {
                var result = host.Press(button, out string message);
                Console.WriteLine("{0}: {1}", button, result?.ToString() ?? "disabled");
                host.PumpWhile(() => false);
            }
            catch (Exception e)
            {
                Console.WriteLine("{0}: {1}", button, Describe(e));
            }
        }

        /// <summary>Job 4: the solver's calls on the bridge service.</summary>
        public static void RunBridge(RevitHostSession host, SampleProject project)
        {
            string tempDir = Path.Combine(host.WorkFolder, "solver");
            Directory.CreateDirectory(tempDir);
            host.CallService(s => s.setTempDir(tempDir));
            string active = host.CallService(s => s.getActiveDocument(0));
            Console.WriteLine("getActiveDocument: {0}", (active ?? "null").Replace('\0', '|'));
            Console.WriteLine("selectDocument: {0} {1}", host.CallService(s => s.selectDocument(2, new[] { project.Document.PathName, ConfigurationName })), host.CallService(s => s.getLastError()));
            Console.WriteLine("getGeomUnit: length {0}, angle {1}", host.CallService(s => s.getGeomUnit(1)), host.CallService(s => s.getGeomUnit(2)));

            string height = string.Format("Height>{0}[{1}]", project.Mass.Name, project.Mass.Id.IntegerValue);
            Console.WriteLine("setEquations: {0}, warnings '{1}'; mass height now {2} ft", host.CallService(s => s.setEquations(2, new[] { height, "Depth>Mass 1" }, new[] { "5", "1" })),
                host.CallService(s => s.getLastWarnings()).Replace('\0', '|'), project.Mass.LookupParameter("Height").AsDouble());
            var info = host.CallService(s => { string warning = string.Empty; return s.getParameterInfo(new string[0], ref warning); });
            Console.WriteLine("getParameterInfo: {0}", info == null ? "null" : string.Join("; ", info));

            string assocFile = Path.Combine(host.WorkFolder, "assoc.xml");
            foreach (var export in new Func<Rennetor.Bidirectional.Base.IBidirectionalService, List<string>>[] { s => s.exportModel2(assocFile), s => s.exportModel3(assocFile, 1) })
            {
                var files = host.CallService(export);
                Console.WriteLine("export: {0} files, error '{1}'", files?.Count, host.CallService(s => s.getLastError()));
                foreach (var file in files ?? new List<string>()) Console.WriteLine("  {0} ({1} bytes)", file, new FileInfo(file).Length);
                Console.WriteLine("  association file: {0}", File.Exists(assocFile) ? XDocument.Load(assocFile).Root.Elements().Count() + " sections" : "missing");
            }
        }

        private static string Describe(Exception e) => e.GetType().Name + ": " + e.GetBaseException().Message;
    }
}
