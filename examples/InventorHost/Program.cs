// Host example: does Inventor's part for the LiveLink add-in on the Inventor stand-in. It creates
// the application, registers and activates the add-in from its assembly as Inventor does, builds
// a part (a box sized by parameters d0, d1, d2), runs the command named on the command line and
// deactivates the add-in.
//
//   InventorHost activate
//   InventorHost parameters [name ...]        the Parameters button; ticks the names, presses Done
//   InventorHost selections                   the Selections button on a face and an edge
//   InventorHost bridge <operation> [args] [+ <operation> [args] ...]
//   InventorHost onewindow load|desktop|files|callbacks|preferences [tag ...]   the One Window add-in (OneWindow.cs)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Inventor;
using Rennetor.Bidirectional.Base;
using File = System.IO.File;

namespace InventorHost
{
    /// <summary>
    /// Entry point: only the command word "onewindow" gets the OneWindowHost subclass, and the cast
    /// in the switch relies on that choice. The host is started before the switch, so the part
    /// exists and the add-in is active whichever command follows.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Client id under which Start registers the add-in; it is passed to ApplicationAddIns.Add
        /// together with AddInClass.
        /// </summary>
        public const string ClientId = "{0A38C980-AE2A-4366-B9A2-84EEB8748351}";
        /// <summary>
        /// Full name of the add-in's server class, which Start loads from cslivelinkinv.dll in this
        /// program's own bin directory.
        /// </summary>
        public const string AddInClass = "Rennetor.CadInterface.InventorInterface";

        /// <summary>
        /// Windows Forms, whose timers and forms the host drives, expects a single-threaded
        /// apartment thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // With no arguments, the usage line is printed and 1 is returned before any directory
            // or host is created.
            if (args.Length == 0)
            {
                Console.WriteLine("usage: InventorHost activate | parameters [name ...] | selections | bridge <operation> [args] [+ ...] | onewindow <job> [tag ...]");
                return 1;
            }
            // The same folder under the temp path is used on every run. CreateDirectory does
            // nothing when it already exists, and Start deletes and rewrites the part file inside
            // it.
            string workDir = Path.Combine(Path.GetTempPath(), "InventorHost");
            Directory.CreateDirectory(workDir);
            Host host = args[0] == "onewindow" ? new OneWindowHost(workDir) : new Host(workDir);
            host.Start();
            switch (args[0])
            {
                case "activate": host.ShowActivation(); break;
                // The remaining arguments, without the command word, are the parameter names whose
                // rows get ticked.
                case "parameters": host.RunParametersButton(args.Skip(1).ToArray()); break;
                case "selections": host.RunSelectionsButton(); break;
                // The arguments still contain the "+" separators; RunBridge splits them into
                // operations.
                case "bridge": host.RunBridge(args.Skip(1).ToArray()); break;
                case "onewindow": ((OneWindowHost)host).Run(args.Skip(1).ToArray()); break;
                default: Console.WriteLine("unknown command " + args[0]); return 1;
            }
            host.Stop();
            return 0;
        }
    }

    /// <summary>
    /// The stand-in Inventor session with the add-in loaded and a part open.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Holds the part file, the export folder, the copied part and the association files that
        /// the commands write.
        /// </summary>
        private readonly string _workDir;
        public Inventor.Application Application { get; private set; }
        public ApplicationAddIn AddIn { get; private set; }
        public PartDocument Part { get; private set; }

        public Host(string workDir)
        {
            _workDir = workDir;
        }

        /// <summary>
        /// Computed on each read. Start deletes and re-saves this file, and RunSelectionsButton
        /// copies it.
        /// </summary>
        public string PartFile { get { return Path.Combine(_workDir, "Bracket.ipt"); } }

        /// <summary>
        /// Registers the add-in (and the One Window add-in, not activated) as their manifests would, activates
        /// it, and builds and saves the part.
        /// </summary>
        public void Start()
        {
            // The dialog timer is started before the add-ins are registered and activated, so
            // message boxes raised during activation are already answered.
            Application = new Inventor.Application();
            AnswerDialogs();
            string binDir = Path.GetDirectoryName(typeof(Host).Assembly.Location);
            // The second add-in is registered but never activated, and its return value is not
            // kept. Both DLLs are looked up next to this host's assembly.
            Application.ApplicationAddIns.Add(OneWindowHost.OneWindowClientId, "One Window for Inventor - RENNETOR",
                Path.Combine(binDir, "Rennetor.InventorOneWindowAddIn.dll"), "Rennetor.InventorOneWindowAddIn.OneWindowAddInServer");
            AddIn = Application.ApplicationAddIns.Add(Program.ClientId, "RENNETOR LiveLink for Inventor",
                Path.Combine(binDir, "cslivelinkinv.dll"), Program.AddInClass);
            // The add-in is activated before the part is created, so it is already loaded when the
            // document is added.
            AddIn.Activate();

            Part = (PartDocument)Application.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            PartComponentDefinition definition = Part.ComponentDefinition;
            // The three model parameters size the box: d0 is 100 mm, d1 is 50 mm and d2 is 20 mm.
            // The user parameter "wall" is the expression d2 / 4, which gives 5 mm.
            ModelParameter d0 = definition.Parameters.ModelParameters.AddByExpression("d0", "100 mm", "mm");
            ModelParameter d1 = definition.Parameters.ModelParameters.AddByExpression("d1", "50 mm", "mm");
            ModelParameter d2 = definition.Parameters.ModelParameters.AddByExpression("d2", "20 mm", "mm");
            definition.Parameters.UserParameters.AddByExpression("wall", "d2 / 4", "mm");
            // The box built from d0, d1 and d2 gives the body whose first face and first edge
            // RunSelectionsButton selects.
            definition.AddBox("Extrusion1", "Solid1", d0, d1, d2);
            definition.Material.InternalName = "12:Steel";
            definition.RepresentationsManager.DesignViewRepresentations.Get("Section");
            definition.CreateiPartFactory("Bracket-01", "Bracket-02");
            // A file left by an earlier run is removed first. SaveAs with false makes the document
            // itself take this name, rather than saving a copy, so later Part.Save calls write
            // here.
            if (File.Exists(PartFile))
                File.Delete(PartFile);
            Part.SaveAs(PartFile, false);
        }

        /// <summary>
        /// Answers the add-in's message boxes as the user would: shows their text and presses OK.
        /// </summary>
        protected virtual void AnswerDialogs()
        {
            // The timer is kept both in a local, which the lambda uses, and in DialogTimer, which
            // Stop halts. A Windows Forms timer ticks through the message loop, so it fires while
            // a modal box is open.
            var timer = DialogTimer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // ToList copies OpenForms before the loop, because closing a form changes that
                // collection. Any open form whose type name contains "MessageBox" is closed.
                foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    // The text is read from the non-public field msgbox_text by reflection. When
                    // the type has no such field, the form's caption is printed instead.
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Console.WriteLine("message box: " + (text == null ? box.Text : text.GetValue(box)));
                    box.Close();
                }
            };
            timer.Start();
        }

        /// <summary>What answers the dialogs; it stops with the host.</summary>
        protected Timer DialogTimer;

        public void Stop()
        {
            // Stop needs Start to have run, because DialogTimer is only set there.
            // RunSelectionsButton calls Stop and then Start, which creates a new timer.
            DialogTimer.Stop();
            // A failed deactivation is printed, not thrown, so Main still reaches its return of 0.
            try
            {
                AddIn.Deactivate();
                Console.WriteLine("deactivated");
            }
            catch (Exception ex)
            {
                Console.WriteLine("deactivate: " + ex.GetType().Name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Prints every registered add-in's state. It then follows the Automation object's Addin
        /// property by reflection and prints the Part ribbon's panels with their controls.
        /// </summary>
        public void ShowActivation()
        {
            foreach (ApplicationAddIn addIn in Application.ApplicationAddIns)
                Console.WriteLine("add-in \"" + addIn.DisplayName + "\": activated " + addIn.Activated + ", loads automatically " + addIn.LoadAutomatically);
            object automation = AddIn.Automation;
            Console.WriteLine("automation: " + automation.GetType().FullName);
            object addin = automation.GetType().GetProperty("Addin").GetValue(automation, null);
            Console.WriteLine("automation's add-in: " + addin.GetType().FullName);
            // The type is looked up in the assembly of the object behind Addin. Its static method
            // IsHighestLiveLinkVersion is invoked with that object and the Application.
            Type versionHandler = addin.GetType().Assembly.GetType("Rennetor.CadInterface.VersionHandler");
            object highest = versionHandler.GetMethod("IsHighestLiveLinkVersion").Invoke(null, new object[] { addin, Application });
            Console.WriteLine("highest LiveLink version: " + highest);
            foreach (RibbonTab tab in Application.UserInterfaceManager.Ribbons["Part"].RibbonTabs)
            foreach (RibbonPanel panel in tab.RibbonPanels)
                Console.WriteLine("part ribbon panel " + panel.DisplayName + ": " + string.Join(", ", panel.CommandControls.Cast<CommandControl>().Select(c => c.DisplayName)));
        }

        /// <summary>
        /// Clicks Parameters. While the dialog is shown, ticks the rows of the given names and
        /// "Save List In Inventor File" and presses Done, as the user would; then saves, closes and reopens the part.
        /// </summary>
        public void RunParametersButton(string[] names)
        {
            // The timer is started before Execute, so it can find the dialog while the command
            // runs. The saved list is read right after Execute returns.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "ParameterSelectionDialog");
                // Each tick returns until the dialog is open. The timer is then stopped first, so
                // the rows are ticked and Done pressed only once.
                if (dialog == null)
                    return;
                timer.Stop();
                DataGridView grid = dialog.Controls.OfType<DataGridView>().First();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // Rows with a null name cell are printed but never ticked. For example, with
                    // the names d0 and d2, only those two rows get transferToRennetorColumn set to
                    // true.
                    string name = (string)row.Cells["rennetorParameterNameColumn"].Value;
                    Console.WriteLine("dialog row: " + row.Cells[0].Value + (name == null ? "" : " [" + name + "] " + row.Cells["valueColumn"].Value + " " + row.Cells["unitColumn"].Value));
                    if (name != null && names.Contains(name))
                        row.Cells["transferToRennetorColumn"].Value = true;
                }
                dialog.Controls.OfType<CheckBox>().First(b => b.Name == "saveCheckBox").Checked = true;
                // The save box is checked before Done is clicked, so the list goes into the file's
                // property set that is read below.
                dialog.Controls.OfType<Button>().First(b => b.Name == "doneButton").PerformClick();
            };
            timer.Start();
            ((ButtonDefinition)Application.CommandManager.ControlDefinitions["id_RennetorParametersPart"]).Execute();
            Console.WriteLine("saved in the part: " + Part.PropertySets["RennetorPropertySet"]["_RennetorParameterSelectionList"].Expression);

            // The part is saved, closed and reopened from PartFile, and the bridge is then asked
            // with a null name list. This shows what survives the round trip through the file.
            Part.Save();
            Part.Close();
            Part = (PartDocument)Application.Documents.Open(PartFile);
            string warning = "";
            List<string> info = Bridge.getParameterInfo(null, ref warning);
            Console.WriteLine("after reopening, getParameterInfo: " + string.Join(" | ", info) + warning);
        }

        /// <summary>
        /// Selects a face and an edge, clicks Selections, exports and saves the part (the selections
        /// go to its private storage), then starts Inventor again, opens a copy of the part and shows
        /// the selections that the add-in loaded on opening.
        /// </summary>
        public void RunSelectionsButton()
        {
            // Inventor collections count from 1, so index 1 is the first body, face and edge.
            SurfaceBody body = Part.ComponentDefinition.SurfaceBodies[1];
            Part.SelectSet.Select(body.Faces[1]);
            Part.SelectSet.Select(body.Edges[1]);
            ((ButtonDefinition)Application.CommandManager.ControlDefinitions["id_RennetorSelectionsPart"]).Execute();
            // The export runs through Call, which first creates the association file empty when it
            // is missing.
            RunBridge(new[] { "exportModel3", Path.Combine(_workDir, "selections.assoc"), "1" });
            Part.Save();
            Console.WriteLine("private storage InvSel after saving: " + Part.HasPrivateStorage("InvSel"));
            string copy = Path.Combine(_workDir, "Reopened.ipt");
            // The copy is taken after Save, so it holds the stored selections. It is needed
            // because Start deletes and rewrites PartFile.
            File.Copy(PartFile, copy, true);

            // A new Inventor process: the add-in's static selections start empty.
            Stop();
            // The add-in keeps its selections in the static documentDictionary of its SelectionUI
            // type. Clearing it means that what is printed afterwards comes only from opening the
            // copy.
            Type selectionUI = AddIn.Server.GetType().Assembly.GetType("Rennetor.CadInterface.Selections.SelectionUI");
            ((System.Collections.IDictionary)selectionUI.GetField("documentDictionary").GetValue(null)).Clear();
            // Start builds a new Application, timer, add-in and part, so AddIn and Bridge refer to
            // the new instances from here on.
            Start();
            Application.Documents.Open(copy);
            // documentDictionary maps each document to a dictionary of selections, and each
            // selection's value is counted as an ICollection.
            foreach (System.Collections.DictionaryEntry document in (System.Collections.IDictionary)selectionUI.GetField("documentDictionary").GetValue(null))
                foreach (System.Collections.DictionaryEntry selection in (System.Collections.IDictionary)document.Value)
                    Console.WriteLine("loaded on opening: " + document.Key + ": " + selection.Key + " (" + ((System.Collections.ICollection)selection.Value).Count + ")");
        }

        /// <summary>
        /// The add-in's bridge service, reached directly: named pipes do not run under Mono.
        /// </summary>
        public IBidirectionalService Bridge
        {
            get
            {
                // The private field m_bidirectionalHandler of the current add-in's server is read
                // on every access, so the property follows AddIn after a restart.
                return (IBidirectionalService)AddIn.Server.GetType().GetField("m_bidirectionalHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AddIn.Server);
            }
        }

        /// <summary>
        /// Runs bridge operations, separated by "+", as the solver calls them.
        /// </summary>
        public void RunBridge(string[] args)
        {
            IBidirectionalService bridge = Bridge;
            string exportDir = Path.Combine(_workDir, "export");
            Directory.CreateDirectory(exportDir);
            // The service writes its files into workDir/export, which exists before any operation
            // runs.
            bridge.setTempDir(exportDir);
            var operation = new List<string>();
            // The appended "+" flushes the last group without extra code after the loop. For
            // example, "getGeomUnit 1 + close" runs [getGeomUnit, 1] and then [close]. An empty
            // group, as in "+ +", calls nothing but still prints any error and warnings.
            foreach (string arg in args.Concat(new[] { "+" }))
            {
                if (arg != "+")
                {
                    operation.Add(arg);
                    continue;
                }
                if (operation.Count != 0)
                    Console.WriteLine(operation[0] + ": " + Call(bridge, operation[0], operation.Skip(1).ToArray()));
                // Trailing NUL characters are trimmed from the warnings, and each line is printed
                // only when its text is not empty.
                string error = bridge.getLastError(), warnings = bridge.getLastWarnings().TrimEnd('\0');
                if (error != "") Console.WriteLine("  last error: " + error);
                if (warnings != "") Console.WriteLine("  warnings: " + warnings);
                operation.Clear();
            }
        }

        /// <summary>
        /// Maps an operation name to the service method and formats the result as a string.
        /// Arguments are taken by position with no count check; for example, getGeomUnit needs a[0]
        /// to be an integer.
        /// </summary>
        private string Call(IBidirectionalService bridge, string name, string[] a)
        {
            switch (name)
            {
                case "exportModel2":
                case "exportModel3":
                    if (!File.Exists(a[0]))
                        File.WriteAllText(a[0], "");
                    List<string> files = name == "exportModel2" ? bridge.exportModel2(a[0]) : bridge.exportModel3(a[0], int.Parse(a[1]));
                    // Only the returned .txt files are printed in full. The names of all returned
                    // files are joined for the result.
                    foreach (string file in files.Where(f => f.EndsWith(".txt")))
                        Console.WriteLine("--- " + file + "\n" + File.ReadAllText(file).TrimEnd());
                    return string.Join(", ", files.Select(Path.GetFileName));
                case "setEquations":
                    // Each argument is split at '=' into a name and a value. For example, "d0=120
                    // mm" gives d0 and "120 mm"; any text after a second '=' is dropped.
                    return bridge.setEquations(a.Length, a.Select(e => e.Split('=')[0]).ToArray(), a.Select(e => e.Split('=')[1]).ToArray()).ToString();
                case "getParameterInfo":
                    string warning = "";
                    // With no arguments, null is passed as the name list.
                    List<string> info = bridge.getParameterInfo(a.Length == 0 ? null : a, ref warning);
                    return (info == null ? "null" : string.Join(" | ", info)) + (warning == "" ? "" : " (" + warning + ")");
                case "getGeomUnit": return bridge.getGeomUnit(int.Parse(a[0]));
                case "selectDocument":
                    // An argument "_" is passed as a single space. The result is followed by any
                    // last error and the active document, with its NUL separators shown as "|".
                    int selected = bridge.selectDocument(a.Length, a.Select(s => s == "_" ? " " : s).ToArray());
                    string selectError = bridge.getLastError();
                    return selected + (selectError == "" ? "" : " (" + selectError + ")") + ", now: " + bridge.getActiveDocument(0).Replace('\0', '|');
                case "getActiveDocument":
                    string active = bridge.getActiveDocument(int.Parse(a[0]));
                    return active == null ? "null" : active.Replace('\0', '|');
                case "queryFeatureType": return bridge.queryFeatureType(a[0]);
                case "setObjectTypeFilter": bridge.setObjectTypeFilter(int.Parse(a[0])); return "set";
                case "openModel": return bridge.openModel(a[0]).ToString();
                // After saving, the result also reports whether the target file exists.
                case "saveModel": return bridge.saveModel(a[0]) + " (" + a[0] + " exists: " + File.Exists(a[0]) + ")";
                // The count of open documents after close or quit shows what the call left open.
                case "close": return bridge.close() + ", open documents: " + Application.Documents.Count;
                case "quit": bridge.quit(); return "open documents: " + Application.Documents.Count;
                default: return "unknown operation";
            }
        }
    }
}
