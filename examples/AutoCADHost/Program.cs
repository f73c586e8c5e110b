// Host example of the AutoCAD add-in (generation 5.2a). It does AutoCAD's part over the stand-in
// in stubs/AutoCAD and no more: it builds a drawing, loads the plug-in as AutoCAD does (its
// IExtensionApplication, which composes the add-in with MEF from the plug-in folder), runs the
// commands named on its command line, and plays the solver's side of the bridge by calling the
// composed bridge object directly (WCF named pipes do not run under Mono).
//
//   AutoCADHost.exe [CMPH_PARAMS|CMPH_HELP|CMPH_RUNAPP|CMPH_CSERVER|tags|bridge] ...
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Microsoft.Win32;
using Rennetor.Bidirectional.Base;
using Rennetor.LiveLink.AutoCAD;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using Rennetor.LiveLink.AutoCAD.Loader;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace AutoCADHost
{
    public static class Program
    {
        private static readonly string PlugInFolder = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "autocad");
        private static readonly Dictionary<Type, object> CommandObjects = new Dictionary<Type, object>();
        private static string _Work;
        private static IExtensionApplication _PlugIn;

        public static int Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolvePlugIn;
            _Work = Path.Combine(Path.GetTempPath(), "AutoCADHost");
            Directory.CreateDirectory(_Work);
            StartHost();
            Document drawing = BuildDrawing(Windows(Path.Combine(_Work, "model.dwg")));
            Console.WriteLine("Drawing {0}", drawing.Name);

            // NETLOAD: the editor runs the load as a command and is quiescent again after it.
            drawing.Editor.Command(LoadPlugIn);
            Console.WriteLine("Partial menus loaded: {0}", string.Join(", ", AcadApp.LoadedPartialMenus));

            int failures = 0;
            foreach (string name in args)
            {
                Console.WriteLine("== {0}", name);
                try
                {
                    if (name == "tags")
                        SaveSelection();
                    else if (name == "bridge")
                        CallBridge();
                    else
                        RunCommand(name);
                }
                catch (System.Exception e)
                {
                    failures++;
                    Console.WriteLine("{0} failed: {1}", name, (e is TargetInvocationException ? e.InnerException : e).Message);
                }
            }

            return failures;
        }

        /// <summary>The host finds the plug-in's assemblies in the plug-in's folder.</summary>
        private static Assembly ResolvePlugIn(object sender, ResolveEventArgs e)
        {
            string file = Path.Combine(PlugInFolder, new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(file) ? Assembly.LoadFrom(file) : null;
        }

        /// <summary>The host's session: its release, the system variables the add-in reads, the Windows environment, and an installed suite.</summary>
        private static void StartHost()
        {
            foreach (string variable in new[] { "USERPROFILE", "ALLUSERSPROFILE" })
                if (Environment.GetEnvironmentVariable(variable) == null)
                    Environment.SetEnvironmentVariable(variable, Directory.CreateDirectory(Path.Combine(_Work, variable)).FullName);
            AcadApp.Version = new Version(24, 0);
            AcadApp.SetSystemVariable("MENUNAME", Path.Combine(_Work, "acad"));
            AcadApp.SetSystemVariable("COLORTHEME", (short)1);
            AcadApp.SetSystemVariable("INSUNITSDEFTARGET", (short)0);
            File.Delete(Path.Combine(_Work, "acad.cuix"));

            // The installer's part: the suite's root is two levels above this folder.
            string root = Path.GetFullPath(Path.Combine(PlugInFolder, "..", "..", ".."));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Rennetor\RENNETOR52a"))
                key.SetValue("ROOT", root);
        }

        /// <summary>
        /// A drawing in millimetres with a box on layer 0 in steel, a block with a smaller box
        /// inserted 50 mm along x, and the associative parameters: a distance d1, an angle ang1
        /// in degrees-minutes-seconds, a user parameter width and a formula height = width/2.
        /// </summary>
        private static Document BuildDrawing(string fileName)
        {
            Document document = AcadApp.DocumentManager.Add(string.Empty);
            Database database = document.Database;
            database.Insunits = UnitsValue.Millimeters;
            database.Aunits = 0;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var materials = (DBDictionary)transaction.GetObject(database.MaterialDictionaryId, OpenMode.ForWrite);
                materials.SetAt("Steel", new Material { Name = "Steel" });
                var modelSpace = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
                var box = new Solid3d();
                modelSpace.AppendEntity(box);
                box.CreateBox(10, 20, 30);
                box.Material = "Steel";

                var blocks = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForWrite);
                var bracket = new BlockTableRecord { Name = "Bracket" };
                ObjectId bracketId = blocks.Add(bracket);
                var small = new Solid3d();
                bracket.AppendEntity(small);
                small.CreateBox(5, 5, 5);
                modelSpace.AppendEntity(new BlockReference
                {
                    BlockTableRecord = bracketId,
                    BlockTransform = new Autodesk.AutoCAD.Geometry.Matrix3d(new double[] { 1, 0, 0, 50, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 })
                });

                var network = (AssocNetwork)transaction.GetObject(
                    AssocNetwork.GetInstanceFromObject(database.CurrentSpaceId, true, true, "ACAD_ASSOCNETWORK"), OpenMode.ForWrite);
                var constraints = new Assoc2dConstraintGroup();
                Variable(network, "width", "40");
                Variable(network, "height", "width/2");
                constraints.AddConstraint(new DistanceConstraint { ValueDependencyId = Dependency(Variable(network, "d1", "25.4")) });
                constraints.AddConstraint(new AngleConstraint { ValueDependencyId = Dependency(Variable(network, "ang1", "30d15'0\"")) });
                network.AddAction(database.AddDBObject(constraints), true);
                transaction.Commit();
            }

            database.SaveAs(fileName, DwgVersion.Current);
            return document;
        }

        private static ObjectId Variable(AssocNetwork network, string name, string expression)
        {
            var variable = new AssocVariable();
            ObjectId id = network.Database.AddDBObject(variable);
            network.AddAction(id, true);
            variable.SetName(name, false);
            string error = null;
            variable.SetExpression(expression, string.Empty, true, true, ref error, true);
            ResultBuffer value = null;
            variable.EvaluateExpression(ref value);
            variable.Value = value;
            return id;
        }

        private static ObjectId Dependency(ObjectId variable)
        {
            return variable.Database.AddDBObject(new AssocValueDependency { DependentOnObject = variable });
        }

        /// <summary>The drawing paths AutoCAD and the solver pass on are Windows paths; Mono maps them back (MONO_IOMAP=all).</summary>
        private static string Windows(string path)
        {
            return path.Replace('/', '\\');
        }

        /// <summary>As AutoCAD loads a plug-in: the assembly from the plug-in folder, then its IExtensionApplication.</summary>
        private static void LoadPlugIn()
        {
            Assembly loader = Assembly.LoadFrom(Path.Combine(PlugInFolder, "RennetorLiveLinkAutoCADLoader.dll"));
            Type entry = loader.GetTypes().First(x => typeof(IExtensionApplication).IsAssignableFrom(x) && !x.IsAbstract);
            _PlugIn = (IExtensionApplication)Activator.CreateInstance(entry);
            _PlugIn.Initialize();
        }

        /// <summary>What the plug-in composed (the solver reaches these through the pipe).</summary>
        private static CompositionRoot Composed
        {
            get
            {
                object bootstrapper = Field(_PlugIn, "_Bootstrapper");
                return (CompositionRoot)Field(bootstrapper, "_Root");
            }
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// As AutoCAD runs a command: the method that carries its CommandMethod attribute, on an
        /// object of its class created at the first call, between the editor's quiescent states.
        /// </summary>
        private static void RunCommand(string name)
        {
            MethodInfo method = AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => x.GetName().Name.StartsWith("RennetorLiveLinkAutoCAD", StringComparison.Ordinal))
                .SelectMany(x => x.GetTypes()).SelectMany(x => x.GetMethods())
                .First(x => x.GetCustomAttributes(typeof(CommandMethodAttribute), false).Cast<CommandMethodAttribute>().Any(a => a.GlobalName == name));
            object commands;
            if (!CommandObjects.TryGetValue(method.DeclaringType, out commands))
                CommandObjects[method.DeclaringType] = commands = Activator.CreateInstance(method.DeclaringType);
            AcadApp.DocumentManager.MdiActiveDocument.Editor.Command(() => method.Invoke(commands, null));
        }

        /// <summary>
        /// The user's part in the parameter dialog, which is WPF and does not load under Mono:
        /// the rows the dialog shows (as its view-model gets them), every row that can be sent
        /// ticked, "keep in the drawing" on, and Save. The tags are then read back.
        /// </summary>
        private static void SaveSelection()
        {
            ITransactionManager transactionManager = Composed.TransactionManager;
            var dialog = new DialogState(transactionManager);
            foreach (ConstraintParameter row in dialog.ObservableParameters.Where(x => x.IsSelectableForTransfer))
                row.IsSelectedForTransfer = true;
            dialog.AppendToDwgFile = true;
            try
            {
                dialog.SaveSelectionCommand.Execute(null);
            }
            catch (TypeLoadException e)
            {
                Console.WriteLine("(closing the dialog window needs WPF: {0})", e.Message);
            }
            catch (FileNotFoundException e)
            {
                Console.WriteLine("(closing the dialog window needs WPF: {0})", e.Message);
            }

            foreach (IParameterEntity parameter in transactionManager.GetParameters())
                Console.WriteLine("{0,-8} {1,-12} {2,-10} {3,-4} {4}", parameter.Name, parameter.AutocadExpression, parameter.RennetorExpression, parameter.RennetorUnit,
                    parameter.HasSynchronizationTag ? "tagged " + string.Join(" | ", Tag(parameter)) : "-");
        }

        /// <summary>The Xrecord kept under "Rennetor" in the parameter's extension dictionary.</summary>
        private static IEnumerable<object> Tag(IParameterEntity parameter)
        {
            Database database = AcadApp.DocumentManager.MdiActiveDocument.Database;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in ((AssocNetwork)transaction.GetObject(AssocNetwork.GetInstanceFromObject(database.CurrentSpaceId, false, true, "ACAD_ASSOCNETWORK"), OpenMode.ForRead)).GetActions)
                {
                    var variable = transaction.GetObject(id, OpenMode.ForRead) as AssocVariable;
                    if (variable == null || variable.Name != parameter.Name)
                        continue;
                    var dictionary = (DBDictionary)transaction.GetObject(variable.ExtensionDictionary, OpenMode.ForRead);
                    return ((Xrecord)transaction.GetObject(dictionary.GetAt("Rennetor"), OpenMode.ForRead)).Data.Select(x => x.Value).ToList();
                }
            }

            return Enumerable.Empty<object>();
        }

        /// <summary>The solver's calls on the bridge of release 5.2a.</summary>
        private static void CallBridge()
        {
            IBidirectionalService bridge = Composed.Bridges.First(x => x.GetType().Name == "Bridge52a");
            Console.WriteLine("getActiveDocument: {0}", bridge.getActiveDocument(0).TrimEnd('\0'));
            Console.WriteLine("selectDocument(model.dwg): {0}", bridge.selectDocument(1, new[] { "model.dwg" }));
            Console.WriteLine("getGeomUnit: length {0}, angle {1}", bridge.getGeomUnit(1), bridge.getGeomUnit(2));
            PrintParameters(bridge);
            Console.WriteLine("setEquations(d1=30, ang1=45.5, width=42, nosuch=1): {0}",
                bridge.setEquations(4, new[] { "d1", "ang1", "width", "nosuch" }, new[] { "30", "45.5", "42", "1" }));
            Console.WriteLine("warnings: {0}", Composed.TransactionManager.LastWarnings);
            PrintParameters(bridge);

            string assocFile = Windows(Path.Combine(_Work, "solver", "model.mph"));
            Directory.CreateDirectory(Path.Combine(_Work, "solver"));
            foreach (string file in bridge.exportModel2(assocFile))
            {
                Console.WriteLine("exportModel2: {0}", file);
                foreach (string line in File.ReadAllLines(file))
                    Console.WriteLine("    {0}", line);
            }

            Console.WriteLine("exportModel3: {0} files", bridge.exportModel3(assocFile, 1).Count);
            Console.WriteLine("saveModel: {0}", bridge.saveModel(string.Empty));
            Console.WriteLine("close: {0}, active now {1}", bridge.close(), AcadApp.DocumentManager.MdiActiveDocument.Name);
            Console.WriteLine("openModel(?model.dwg): {0}, active now {1}", bridge.openModel("?" + Windows(Path.Combine(_Work, "model.dwg"))), AcadApp.DocumentManager.MdiActiveDocument.Name);
            Console.WriteLine("getActiveDocument in test mode: {0}", bridge.getActiveDocument(0).TrimEnd('\0'));
            PrintParameters(bridge);
            bridge.quit();
            Console.WriteLine("quit: {0} drawings open", AcadApp.DocumentManager.Count);
        }

        private static void PrintParameters(IBidirectionalService bridge)
        {
            string warning = string.Empty;
            List<string> info = bridge.getParameterInfo(null, ref warning);
            Console.WriteLine("getParameterInfo: {0}{1}", string.Join(" ", info), warning.Length > 0 ? " (" + warning + ")" : string.Empty);
        }

        /// <summary>
        /// The parameter dialog's state as the user leaves it. Its rows come as the dialog's
        /// view-model gets them: the drawing's parameters, merged with the confirmed selection.
        /// </summary>
        private sealed class DialogState : IParameterRootViewModel
        {
            public DialogState(ITransactionManager transactionManager)
            {
                IEnumerable<IParameterEntity> parameters = transactionManager.MergeConfirmedSelection(transactionManager.GetParameters());
                ConstraintParametersList = new Collection<ConstraintParameter>(new ParameterConverter().ToConstraintParameterList(parameters));
                ObservableParameters = new ObservableCollection<ConstraintParameter>(ConstraintParametersList);
                SaveSelectionCommand = new SaveSelectionCommand(transactionManager, this);
            }

            public ICommand SaveSelectionCommand { get; private set; }

            public bool IsDarkTheme { get { return false; } }

            public Collection<ConstraintParameter> ConstraintParametersList { get; private set; }

            public ObservableCollection<ConstraintParameter> ObservableParameters { get; private set; }

            public ICollectionView Parameters { get; set; }

            public bool IsReadOnlyDocument { get { return false; } }

            public bool AppendToDwgFile { get; set; }
        }
    }
}
