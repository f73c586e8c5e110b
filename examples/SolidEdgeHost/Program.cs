// Host example: does Solid Edge's part for the add-in (026) on the Solid Edge stand-in. It starts
// the application, creates the add-in's COM class from its assembly and connects it as Solid Edge
// does, builds and saves a part (Bracket.par: variables Width, Height, Depth = Width/2, Angle,
// Count, the dimension Thickness, a box body of steel), runs the command named on the command line
// and disconnects the add-in.
//
//   SolidEdgeHost connect                       buttons, registration keys
//   SolidEdgeHost parameters [name ...]         the Parameters button: ticks the names, saves the part
//   SolidEdgeHost bridge <operation> [args] [+ <operation> [args] ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Rennetor.Bidirectional.Base;
using SolidEdgeFramework;
using SolidEdgeFrameworkSupport;
using SolidEdgeGeometry;
using SolidEdgePart;

namespace SolidEdgeHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: SolidEdgeHost connect | parameters [name ...] | bridge <operation> [args] [+ ...]");
                return 1;
            }
            var host = new Host(Path.Combine(Path.GetTempPath(), "SolidEdgeHost"));
            host.Start();
            switch (args[0])
            {
                case "connect": host.ShowConnection(); break;
                case "parameters": host.RunParametersButton(args.Skip(1).ToArray()); break;
                case "bridge": host.RunBridge(args.Skip(1).ToArray()); break;
                default: Console.WriteLine("unknown command " + args[0]); return 1;
            }
            host.Stop();
            return 0;
        }
    }

    /// <summary>
    /// The stand-in Solid Edge session with the add-in connected and the part open.
    /// </summary>
    public class Host
    {
        public const string ProgId = "Rennetor.SolidEdgeAddIn";
        public const string CATID_SEPart = "{26618396-09D6-11d1-BA07-080036230602}";
        private readonly string _workDir;

        public Host(string workDir)
        {
            _workDir = workDir;
            Directory.CreateDirectory(workDir);
        }

        public SolidEdgeFramework.Application Application { get; private set; }
        public AddIn AddInInstance { get; private set; }
        public ISolidEdgeAddIn AddIn { get; private set; }
        public PartDocument Part { get; set; }
        public string PartFile { get { return Path.Combine(_workDir, "Bracket.par"); } }

        /// <summary>
        /// The add-in's bridge service, reached directly: named pipes do not run under Mono.
        /// </summary>
        public IBidirectionalService Bridge
        {
            get { return (IBidirectionalService)AddIn.GetType().GetField("_BidirectionalHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AddIn); }
        }

        public void Start()
        {
            Application = new SolidEdgeFramework.Application();
            Connect();
            Part = BuildPart(PartFile);
            Bridge.setTempDir(_workDir);
        }

        /// <summary>
        /// Creates the COM class registered under the add-in's ProgID from its assembly and
        /// connects it at start-up, then in the part environment.
        /// </summary>
        public void Connect()
        {
            Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "SolidEdgeAddIn.dll"));
            Type addInClass = assembly.GetTypes().First(type => type.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(id => id.Value == ProgId));
            AddIn = (ISolidEdgeAddIn)Activator.CreateInstance(addInClass);
            AddInInstance = new AddIn(Application);
            AddIn.OnConnection(Application, SeConnectMode.seConnectAtStartup, AddInInstance);
            AddIn.OnConnectToEnvironment(CATID_SEPart, null, true);
        }

        /// <summary>
        /// Disconnects the add-in. Under Mono, Marshal.ReleaseComObject refuses the stand-in's
        /// managed objects, so the add-in's release of the host objects ends with that error.
        /// </summary>
        public void Stop()
        {
            try
            {
                AddIn.OnDisconnection(SeDisconnectMode.seDisconnectAtShutdown);
            }
            catch (ArgumentException ex)
            {
                Console.WriteLine("OnDisconnection: " + ex.Message.Split('\n')[0]);
            }
        }

        public PartDocument BuildPart(string file)
        {
            var part = (PartDocument)Application.Documents.Add("SolidEdge.PartDocument");
            var variables = (Variables)part.Variables;
            variables.Add("Width", "40", 1);
            variables.Add("Height", "25", 1);
            variables.Add("Depth", "20", 1).Formula = "Width/2";
            variables.Add("Angle", "30", 2);
            variables.Add("Count", "4", 58);
            variables.AddDimension("Thickness", DimTypeConstants.igDimTypeLinear, 0.005);
            part.Models.Add(BodyGeometry.Box(100));
            part.SetGlobalParameter(PartGlobalConstants.igPartMaterialName, "Steel");
            part.SaveAs(file);
            return part;
        }

        public void ShowConnection()
        {
            Console.WriteLine("automation object is the add-in: " + (AddInInstance.Object == AddIn) + ", GUI version " + AddInInstance.GuiVersion);
            foreach (string environment in new[] { "Part", "DMPart", "Assembly", "SheetMetal", "DMSheetMetal" })
                foreach (CommandBar bar in AddInInstance.GetCommandBars(environment))
                    for (int i = 1; i <= bar.Controls.Count; i++)
                        Console.WriteLine(environment + " / " + bar.Name + ": " + bar.Controls.Item(i).Caption + " (" + bar.Controls.Item(i).Tag + ")");
            Register(true);
            foreach (string line in ReadRegistration())
                Console.WriteLine("registered: " + line);
            Register(false);
            Console.WriteLine("after unregistering: " + ReadRegistration().Count + " keys");
        }

        /// <summary>
        /// Runs the add-in's COM registration (or unregistration) function, as registering the
        /// assembly for COM does.
        /// </summary>
        public void Register(bool register)
        {
            Type attribute = register ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
            MethodInfo function = AddIn.GetType().GetMethods(BindingFlags.Static | BindingFlags.NonPublic).First(method => method.IsDefined(attribute, false));
            function.Invoke(null, new object[] { AddIn.GetType() });
        }

        /// <summary>
        /// The values and subkeys under the add-in's CLSID, as "path: name=value".
        /// </summary>
        public List<string> ReadRegistration()
        {
            var lines = new List<string>();
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("CLSID\\{" + AddIn.GetType().GUID + "}"))
                if (key != null)
                    ReadKey(key, "", lines);
            return lines;
        }

        private static void ReadKey(RegistryKey key, string path, List<string> lines)
        {
            foreach (string name in key.GetValueNames())
                lines.Add(path + ": " + name + "=" + key.GetValue(name));
            foreach (string subKeyName in key.GetSubKeyNames())
            {
                lines.Add(path + "\\" + subKeyName);
                using (RegistryKey subKey = key.OpenSubKey(subKeyName))
                    ReadKey(subKey, path + "\\" + subKeyName, lines);
            }
        }

        /// <summary>
        /// Presses the Parameters button; in the dialog the user ticks the named parameters
        /// (Width and Thickness by default) and "Save to Solid Edge File", then closes it. The
        /// part is saved, so the add-in writes the list into the part's storage, and the part is
        /// opened again in a new session.
        /// </summary>
        public void RunParametersButton(string[] names)
        {
            if (names.Length == 0)
                names = new[] { "Width", "Thickness" };
            OnDialog(grid =>
            {
                foreach (DataGridViewRow row in grid.Rows)
                    if (row.Cells[1].Value != null)
                        Console.WriteLine(string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value)));
                foreach (string name in names)
                    ClickTransferBox(grid, name);
            });
            PressButton("Part");
            Console.WriteLine("chosen: " + string.Join(",", ParameterList(PartFile)));
            Part.Save();
            Reopen();
            Console.WriteLine("read by the add-in on opening: " + string.Join(",", ParameterList(PartFile)));
        }

        /// <summary>
        /// Solid Edge is started again with the add-in and opens the saved part.
        /// </summary>
        public void Reopen()
        {
            Stop();
            Part.Close(false);
            Connect();
            Part = (PartDocument)Application.Documents.Open(PartFile);
        }

        /// <summary>
        /// What the user does in the parameter dialog once it is shown: the action on its grid,
        /// then the save box ticked and the dialog closed.
        /// </summary>
        public void OnDialog(Action<DataGridView> action)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = System.Windows.Forms.Application.OpenForms.OfType<global::SolidEdgeAddIn.UserControls.ParameterSelectionDialog>().FirstOrDefault();
                if (dialog == null || !dialog.Visible)
                    return;
                timer.Stop();
                action(dialog.ParamTreeDataGridView);
                dialog.SetSaveCheckBox(true);
                dialog.Close();
            };
            timer.Start();
        }

        /// <summary>
        /// A click on the "Add to RENNETOR Model" box of the parameter's row.
        /// </summary>
        public static void ClickTransferBox(DataGridView grid, string name)
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == name);
            grid.CurrentCell = row.Cells[4];
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(4, row.Index) });
        }

        public void PressButton(string environment)
        {
            AddInInstance.GetCommandBars(environment).Last().Controls.Item(1).Press();
        }

        public List<string> ParameterList(string file)
        {
            return ((global::Rennetor.SolidEdgeAddIn.SolidEdgeAddIn)AddIn)._ParameterHandler.RetrieveParameterList(file);
        }

        /// <summary>
        /// Runs bridge operations as the solver calls them, separated by "+", and prints each
        /// result with the bridge's last error and warnings.
        /// </summary>
        public void RunBridge(string[] args)
        {
            var operation = new List<string>();
            foreach (string arg in args.Concat(new[] { "+" }))
            {
                if (arg != "+")
                {
                    operation.Add(arg);
                    continue;
                }
                string error = Bridge.getLastError() + Bridge.getLastErrorDetails(), warnings = Bridge.getLastWarnings();
                if (operation.Count > 0)
                    Console.WriteLine(operation[0] + ": " + Format(CallBridge(operation[0], operation.Skip(1).ToArray())));
                if (Bridge.getLastError() + Bridge.getLastErrorDetails() != error)
                    Console.WriteLine("  last error: " + Bridge.getLastError() + " " + Bridge.getLastErrorDetails().TrimEnd('\0'));
                if (Bridge.getLastWarnings() != warnings)
                    Console.WriteLine("  warnings: " + Bridge.getLastWarnings().TrimEnd('\0'));
                operation.Clear();
            }
        }

        /// <summary>
        /// setEquations takes name=value pairs; getParameterInfo takes names (none: the stored list).
        /// </summary>
        public object CallBridge(string name, string[] args)
        {
            IBidirectionalService bridge = Bridge;
            string warning = "";
            switch (name)
            {
                case "exportModel2": return bridge.exportModel2(Path.GetFullPath(args[0]));
                case "setEquations": return bridge.setEquations(args.Length, args.Select(a => a.Split('=')[0]).ToArray(), args.Select(a => a.Split('=')[1]).ToArray());
                case "getParameterInfo": return bridge.getParameterInfo(args.Length == 0 ? null : args, ref warning);
                case "getGeomUnit": return bridge.getGeomUnit(int.Parse(args[0]));
                case "openModel":
                    try
                    {
                        return bridge.openModel(args[0]);
                    }
                    catch (ArgumentException ex)
                    {
                        // Under Mono, Marshal.ReleaseComObject refuses the stand-in's objects.
                        return ex.Message.Split('\n')[0] + " (after the open; active: " + ((SolidEdgeDocument)Application.ActiveDocument).Name + ")";
                    }
                case "saveModel": return bridge.saveModel(Path.GetFullPath(args[0]));
                case "close": return bridge.close();
                case "quit": bridge.quit(); return "application visible: " + Application.Visible;
                case "selectDocument": return bridge.selectDocument(args.Length, args);
                case "getActiveDocument": return bridge.getActiveDocument(0);
                case "queryFeatureType": return bridge.queryFeatureType(args[0]);
                case "values": return ((Variables)((SolidEdgeDocument)Application.ActiveDocument).Variables).Query("*", null, null, null);
                default: throw new ArgumentException("unknown bridge operation " + name);
            }
        }

        private static string Format(object result)
        {
            var list = result as IEnumerable<string>;
            if (list != null)
                return "[" + string.Join(", ", list) + "]";
            var variables = result as VariableList;
            if (variables != null)
                return string.Join(", ", variables.Cast<object>().Select(v => v is Dimension
                    ? ((Dimension)v).DisplayName + "=" + ((Dimension)v).Value : ((variable)v).DisplayName + "=" + ((variable)v).Value));
            return result == null ? "null" : result.ToString().Replace("\0", "");
        }
    }
}
