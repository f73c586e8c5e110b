using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Rennetor.Bidirectional.Base;

namespace RevitHost
{
    /// <summary>
    /// The host's part around the Revit add-in: the stand-in application with its add-ins folder
    /// and family templates, loading the add-ins named by the manifests there, pressing ribbon
    /// buttons, setting up dockable panes, the idle loop that runs external events, and the bridge
    /// service's calls.
    /// </summary>
    public class RevitHostSession
    {
        public const string AddInClass = "RENNETOR.LiveLink.Revit.LiveLinkApplication";
        private readonly List<IExternalApplication> addIns = new List<IExternalApplication>();
        private IBidirectionalService service;
        private readonly HashSet<System.Windows.Forms.Form> dismissed = new HashSet<System.Windows.Forms.Form>();

        public RevitHostSession(string workFolder, string revitVersion = "2021")
        {
            WorkFolder = workFolder;
            Application = new Autodesk.Revit.ApplicationServices.Application(revitVersion)
            {
                AllUsersAddinsLocation = Path.Combine(workFolder, "Addins"),
                FamilyTemplatePath = Path.Combine(workFolder, "Family Templates")
            };
            Directory.CreateDirectory(Application.AllUsersAddinsLocation);
            Directory.CreateDirectory(Path.Combine(Application.FamilyTemplatePath, "Conceptual Mass"));
            File.WriteAllText(Path.Combine(Application.FamilyTemplatePath, "Conceptual Mass", "Mass.rft"), string.Empty);
            UIApplication = new UIApplication(Application);
            UIControlledApplication = new UIControlledApplication(UIApplication, new AddInId(Guid.NewGuid(), "RENNETOR LiveLink for Revit"));
        }

        public string WorkFolder { get; }
        public Autodesk.Revit.ApplicationServices.Application Application { get; }
        public UIApplication UIApplication { get; }
        public UIControlledApplication UIControlledApplication { get; }
        public IEnumerable<IExternalApplication> AddIns => addIns;
        /// <summary>The captions of the message boxes the host closed, as a user clicking them away.</summary>
        public List<string> DismissedMessages { get; } = new List<string>();

        /// <summary>
        /// Writes the manifest that installs the add-in, as its installer does: the application,
        /// and each external command (name, class, availability class) by the name of its ribbon button.
        /// </summary>
        public string InstallAddIn(string assemblyPath, IEnumerable<Tuple<string, string, string>> commands)
        {
            string manifest = Path.Combine(Application.AllUsersAddinsLocation, "RENNETOR.LiveLink.Revit.addin");
            XElement AddIn(string type, string name, string fullClassName) => new XElement("AddIn", new XAttribute("Type", type),
                new XElement("Name", name), new XElement("Assembly", assemblyPath), new XElement("FullClassName", fullClassName));
            new XDocument(new XElement("RevitAddIns", AddIn("Application", "RENNETOR LiveLink", AddInClass),
                commands.Select(c => { var entry = AddIn("Command", c.Item1, c.Item2); if (!string.IsNullOrEmpty(c.Item3)) entry.Add(new XElement("AvailabilityClassName", c.Item3)); return entry; }))).Save(manifest);
            return manifest;
        }

        private IEnumerable<XElement> ManifestEntries(string type) =>
            Directory.GetFiles(Application.AllUsersAddinsLocation, "*.addin").SelectMany(m => XDocument.Load(m).Descendants("AddIn")).Where(a => (string)a.Attribute("Type") == type);

        /// <summary>
        /// Loads each application add-in named by a manifest and starts it, as the host does; an
        /// add-in whose start throws is reported and left out. Returns the outcome of each.
        /// </summary>
        public List<string> StartAddIns()
        {
            var outcomes = new List<string>();
            foreach (var addIn in ManifestEntries("Application"))
            {
                var application = (IExternalApplication)Assembly.LoadFrom(addIn.Element("Assembly").Value).CreateInstance(addIn.Element("FullClassName").Value);
                try
                {
                    var result = application.OnStartup(UIControlledApplication);
                    if (result == Result.Succeeded) addIns.Add(application);
                    outcomes.Add(result.ToString());
                }
                catch (TypeLoadException e) when (application is RENNETOR.LiveLink.Revit.LiveLinkApplication liveLink && e.Message.Contains("PresentationFramework"))
                {
                    var result = StartWithoutWpf.Start(liveLink, UIControlledApplication);
                    if (result == Result.Succeeded) addIns.Add(application);
                    outcomes.Add(result + " without the server pane (the start needs WPF: " + e.Message + ")");
                }
                catch (Exception e)
                {
                    outcomes.Add(e.GetType().Name + ": " + e.GetBaseException().Message);
                }
            }
            return outcomes;
        }

        /// <summary>Asks each registered pane's provider for its content; returns the failures by pane title.</summary>
        public Dictionary<string, Exception> SetupDockablePanes()
        {
            var failures = new Dictionary<string, Exception>();
            foreach (var pane in DockablePane.Registered.Where(p => !p.IsCreated))
            {
                try { pane.Setup(); }
                catch (Exception e) { failures[pane.Title] = e; }
            }
            return failures;
        }

        public PushButtonData FindButton(string name) =>
            UIControlledApplication.RibbonTabs.Values.SelectMany(panels => panels).SelectMany(p => p.Items).FirstOrDefault(b => b.Name == name);

        /// <summary>
        /// Presses a ribbon button, or runs the manifest's command of that name when the add-in made
        /// no such button: asks its availability class, then creates the external command from its
        /// assembly and runs it, as the host does. Null when the command is not available.
        /// </summary>
        public Result? Press(string name, out string message)
        {
            message = string.Empty;
            var button = FindButton(name);
            var entry = ManifestEntries("Command").FirstOrDefault(c => (string)c.Element("Name") == name);
            if (button == null && entry == null) throw new ArgumentException("No ribbon button or command " + name);
            var assembly = Assembly.LoadFrom(button?.AssemblyName ?? entry.Element("Assembly").Value);
            string availabilityClass = button?.AvailabilityClassName ?? (string)entry.Element("AvailabilityClassName");
            if (!string.IsNullOrEmpty(availabilityClass))
            {
                var availability = (IExternalCommandAvailability)assembly.CreateInstance(availabilityClass);
                if (!availability.IsCommandAvailable(UIApplication, new CategorySet())) return null;
            }
            var command = (IExternalCommand)assembly.CreateInstance(button?.ClassName ?? entry.Element("FullClassName").Value);
            return command.Execute(new ExternalCommandData(UIApplication), ref message, new ElementSet());
        }

        /// <summary>
        /// Calls an operation of the add-in's bridge service, as the solver does through its named
        /// pipe: on a thread of its own, while this thread runs the host's idle loop. Mono can not
        /// open the pipe, so the host reaches the service directly. The add-in's worker thread
        /// creates its service for the pipe only, so the host creates one the same way, with the
        /// add-in's handler, event form, logger and dialogs: the started add-in's handler, or the
        /// one given.
        /// </summary>
        public T CallService<T>(Func<IBidirectionalService, T> operation, object bidirectionalHandler = null)
        {
            T result = default(T);
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    for (int attempt = 1; service == null; attempt++)
                    {
                        // Mono's service hosts can not be made by two threads at once: the add-in's
                        // worker may still be making its own.
                        try { service = CreateService(bidirectionalHandler ?? Field(addIns.First(a => a.GetType().FullName == AddInClass), "bidirectionalHandler")); }
                        catch (TargetInvocationException e) when (e.InnerException is InvalidOperationException && attempt < 20) { Thread.Sleep(100); }
                    }
                    result = operation(service);
                }
                catch (Exception e) { failure = e; }
            });
            thread.Start();
            PumpWhile(() => thread.IsAlive);
            if (failure != null) throw new InvalidOperationException("The bridge call failed", failure);
            return result;
        }

        private static IBidirectionalService CreateService(object handler)
        {
            var type = handler.GetType().Assembly.GetType("RENNETOR.LiveLink.Revit.BidirectionalRequests.BackgroundBidirectionalHandler");
            object logger = handler.GetType().GetProperty("Logger").GetValue(null);
            return (IBidirectionalService)Activator.CreateInstance(type, handler, Field(handler, "_ExternalEventForm"), logger, Field(handler, "errorDialogUtils"));
        }

        public static object Field(object target, string name)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().FullName, name);
        }

        /// <summary>The host's idle loop: window messages, message boxes clicked away, external events, Idling.</summary>
        public void PumpWhile(Func<bool> condition)
        {
            do
            {
                System.Windows.Forms.Application.DoEvents();
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm" && dismissed.Add(form))
                    {
                        DismissedMessages.Add(form.Text);
                        form.BeginInvoke(new Action(form.Close));
                    }
                }
                UIApplication.Pump();
                Thread.Sleep(10);
            } while (condition());
        }

        public List<Result> Shutdown() => addIns.Select(a => a.OnShutdown(UIControlledApplication)).ToList();
    }
}
