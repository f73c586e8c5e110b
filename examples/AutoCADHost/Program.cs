// Host example of the AutoCAD add-in (generation 5.2a). It does AutoCAD's part over the stand-in
// in stubs/AutoCAD and no more: it builds a drawing, loads the plug-in as AutoCAD does (its
// IExtensionApplication, which composes the add-in with MEF from the plug-in folder), runs the
// commands named on its command line, and plays the solver's side of the bridge by calling the
// bridge object directly (WCF named pipes do not run under Mono).
//
//   AutoCADHost.exe [CMPH_PARAMS|CMPH_HELP|CMPH_RUNAPP|CMPH_CSERVER|drawing|bridge] ...
//
// Mono has no PresentationFramework assembly and the composition loads the parts' WPF types, so
// MEF composes nothing; nor can any object implement IDwgOperations (its ShowModalWindow takes a
// WPF Window), which the transaction manager, the state manager and the composition root import. The example
// then builds the parts as the composition builds them (Assemble), without that import: the
// bridge's file operations run through the test automation; the others stop where the transaction
// manager calls IDwgOperations, and "drawing" runs that drawing side as DwgOperations drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Microsoft.Win32;
using Rennetor.Bidirectional.Base;
using Rennetor.LiveLink.AutoCAD;
using Rennetor.LiveLink.AutoCAD.Bridge;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using Rennetor.LiveLink.AutoCAD.Loader;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace AutoCADHost
{
    public static class Program
    {
        public static readonly string PlugInFolder = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "autocad");
        private static readonly Dictionary<Type, object> CommandObjects = new Dictionary<Type, object>();
        private static string _Work;
        private static IExtensionApplication _PlugIn;

        /// <summary>The solver's end of the add-in: the composed bridge of release 5.2a, else the one Assemble built.</summary>
        public static IBidirectionalService Bridge { get; private set; }

        public static int Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolvePlugIn;
            return Run(args);
        }

        private static int Run(string[] args)
        {
            Document drawing = Start(Path.Combine(Path.GetTempPath(), "AutoCADHost"));
            Console.WriteLine("Drawing {0}", drawing.Name);
            Console.WriteLine(string.Join(Environment.NewLine, File.ReadAllLines(BootLogFile).Where(x => !x.StartsWith("  at ", StringComparison.Ordinal))));
            Console.WriteLine("Partial menus loaded: {0}", string.Join(", ", AcadApp.LoadedPartialMenus));

            int failures = 0;
            foreach (string name in args)
            {
                Console.WriteLine("== {0}", name);
                try
                {
                    if (name == "drawing")
                        RunDrawingSide();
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

        /// <summary>
        /// The host's session with the drawing of BuildDrawing saved in the work folder, and the
        /// plug-in loaded into it. ResolvePlugIn must be in place before this method is compiled.
        /// </summary>
        public static Document Start(string work)
        {
            _Work = work;
            Directory.CreateDirectory(_Work);
            StartHost();
            Document drawing = BuildDrawing(Windows(Path.Combine(_Work, "model.dwg")));

            // NETLOAD: the editor runs the load as a command and is quiescent again after it.
            drawing.Editor.Command(LoadPlugIn);
            Bridge = Composed.Bridges == null ? null : Composed.Bridges.FirstOrDefault(x => x.GetType().Name == "Bridge52a");
            if (Bridge == null)
            {
                Console.WriteLine("MEF composed nothing (see the boot log); the parts are built as the composition builds them.");
                drawing.Editor.Command(Assemble);
            }
            return drawing;
        }

        public static string BootLogFile
        {
            get { return Path.Combine(Environment.GetEnvironmentVariable("ALLUSERSPROFILE"), @"RENNETOR\LiveLinkforAutoCAD\BootLog.txt"); }
        }

        /// <summary>The host finds the plug-in's assemblies in the plug-in's folder.</summary>
        public static Assembly ResolvePlugIn(object sender, ResolveEventArgs e)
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
        public static Document BuildDrawing(string fileName)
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
        public static string Windows(string path)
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
        public static CompositionRoot Composed
        {
            get { return (CompositionRoot)Field(Field(_PlugIn, "_Bootstrapper"), "_Root"); }
        }

        /// <summary>
        /// The parts as MEF creates them for the composition root: the transaction manager, then the
        /// state manager with the test automation it imports (OnImportsSatisfied), then the bridge
        /// on both. No IDwgOperations can be handed in, and the transaction manager's
        /// OnImportsSatisfied, which subscribes to its events, is not run.
        /// </summary>
        private static void Assemble()
        {
            var transactions = new Rennetor.LiveLink.AutoCAD.Core.TransactionManager();
            var tests = new Rennetor.LiveLink.AutoCAD.Dwg.TestAutomation();
            var state = new Rennetor.LiveLink.AutoCAD.Dwg.AutocadStateManager { _TestCommands = tests };
            state.OnImportsSatisfied();
            Import(transactions, "_ErrorResources", new Rennetor.LiveLink.AutoCAD.Core.Resources.ErrorMessageResource());
            Import(transactions, "_StateManager", state);
            Import(transactions, "_TestCommands", tests);
            Bridge = new Bridge52a(transactions, state);
        }

        /// <summary>Sets an imported field or property, as MEF does.</summary>
        private static void Import(object part, string name, object value)
        {
            const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            FieldInfo field = part.GetType().GetField(name, Members);
            if (field != null)
                field.SetValue(part, value);
            else
                part.GetType().GetProperty(name, Members).SetValue(part, value);
        }

        /// <summary>The drawing side as DwgOperations drives it, on the active drawing.</summary>
        private static void RunDrawingSide()
        {
            Database database = AcadApp.DocumentManager.MdiActiveDocument.Database;
            var builder = new Rennetor.LiveLink.AutoCAD.Dwg.ServiceBuilder(new Dictionary<string, Handle>(), new Dictionary<string, ObjectId>(), new Rennetor.LiveLink.AutoCAD.Core.Resources.ErrorMessageResource());
            IMeasurementUnitConverter units = builder.CreateMeasurementUnitConverter();
            string length = units.ConvertToRennetorLengthUnit(builder.CreateDwgUnitResolver().GetAutoCadLinearUnit());
            Console.WriteLine("units: length {0}, angle {1}", length, units.ConvertToRennetorAngularUnit(units.GetAutocadAngularUnit(database.Aunits)));

            var resolver = new Rennetor.LiveLink.AutoCAD.Dwg.DwgParameterResolver(database, builder);
            List<IParameterEntity> parameters = resolver.GetConstraintParameters().ToList();
            Print(parameters);

            // The user's pick in the parameter dialog, kept in the drawing: every row that can be sent.
            var tagger = builder.CreateSynchronizationTagger();
            foreach (IParameterEntity parameter in parameters.Where(x => x.IsSelectableForTransfer))
                tagger.TagEntityForSynchronization(database, parameter);
            Console.WriteLine("tags stored; read back:");
            parameters = new Rennetor.LiveLink.AutoCAD.Dwg.DwgParameterResolver(database, builder).GetConstraintParameters().ToList();
            Print(parameters);

            // setEquations: the solver's values, written in each parameter's drawing unit.
            var converter = new ParameterConverter();
            List<IParameterEntity> values = converter.ToParameterEntityList(new[] { "d1", "ang1", "width", "nosuch" }, new[] { "30", "45.5", "42", "1" });
            values = converter.ToAutocadExpression(parameters.Where(x => x.IsSelectedForTransfer), values);
            resolver = new Rennetor.LiveLink.AutoCAD.Dwg.DwgParameterResolver(database, builder);
            Console.WriteLine("set: {0}; warning: {1}", resolver.SetParameterExpressions(values), resolver.ParamNotFound.TrimEnd('\0'));
            Print(new Rennetor.LiveLink.AutoCAD.Dwg.DwgParameterResolver(database, builder).GetConstraintParameters());

            // exportModel2: a .sat and a .txt for each body.
            Directory.CreateDirectory(Path.Combine(_Work, "solver"));
            foreach (string file in builder.CreateGeometryExtractor(database, length).GetGeometry(Windows(Path.Combine(_Work, "solver", "model.mph"))))
            {
                Console.WriteLine("export: {0}", file);
                foreach (string line in File.ReadAllLines(file))
                    Console.WriteLine("    {0}", line);
            }
        }

        private static void Print(IEnumerable<IParameterEntity> parameters)
        {
            foreach (IParameterEntity parameter in parameters)
                Console.WriteLine("  {0,-6} {1,-14} {2,-18} {3,-4} {4}{5}", parameter.Name, parameter.AutocadExpression, parameter.RennetorExpression, parameter.RennetorUnit,
                    parameter.IsSelectableForTransfer ? "selectable" : "-", parameter.HasSynchronizationTag ? " tagged" : string.Empty);
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// As AutoCAD runs a command: the method that carries its CommandMethod attribute, on an
        /// object of its class created at the first call, between the editor's quiescent states.
        /// </summary>
        public static void RunCommand(string name)
        {
            MethodInfo method = AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => x.GetName().Name.StartsWith("RennetorLiveLinkAutoCAD", StringComparison.Ordinal))
                .SelectMany(LoadableTypes).Where(x => x.IsClass).SelectMany(Methods)
                .First(x => x.GetCustomAttributes(typeof(CommandMethodAttribute), false).Cast<CommandMethodAttribute>().Any(a => a.GlobalName == name));
            object commands;
            if (!CommandObjects.TryGetValue(method.DeclaringType, out commands))
                CommandObjects[method.DeclaringType] = commands = Activator.CreateInstance(method.DeclaringType);
            AcadApp.DocumentManager.MdiActiveDocument.Editor.Command(() => method.Invoke(commands, null));
        }

        /// <summary>The types that load: under Mono, those that derive from WPF types do not.</summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(x => x != null);
            }
        }

        private static IEnumerable<MethodInfo> Methods(Type type)
        {
            try
            {
                return type.GetMethods();
            }
            catch (TypeLoadException)
            {
                return Enumerable.Empty<MethodInfo>();
            }
        }

        /// <summary>The solver's calls on the bridge of release 5.2a; each prints its answer or where it stopped.</summary>
        private static void CallBridge()
        {
            IBidirectionalService bridge = Bridge;
            string assocFile = Windows(Path.Combine(_Work, "solver", "model.mph"));
            Directory.CreateDirectory(Path.Combine(_Work, "solver"));
            string warning = string.Empty;
            Call("getActiveDocument", () => bridge.getActiveDocument(0).TrimEnd('\0'));
            Call("selectDocument(model.dwg)", () => bridge.selectDocument(1, new[] { "model.dwg" }));
            Call("getGeomUnit", () => bridge.getGeomUnit(1) + " " + bridge.getGeomUnit(2));
            Call("getParameterInfo", () => string.Join(" ", bridge.getParameterInfo(null, ref warning)) + " " + warning);
            Call("setEquations(d1=30, ang1=45.5)", () => bridge.setEquations(2, new[] { "d1", "ang1" }, new[] { "30", "45.5" }));
            Call("exportModel2", () => string.Join(" ", bridge.exportModel2(assocFile)));
            Call("exportModel3", () => string.Join(" ", bridge.exportModel3(assocFile, 1)));
            Call("saveModel", () => bridge.saveModel(string.Empty) + ", saved " + File.Exists(Path.Combine(_Work, "model.dwg")));
            Call("close", () => bridge.close() + ", active now " + AcadApp.DocumentManager.MdiActiveDocument.Name);
            Call("openModel(?model.dwg)", () => bridge.openModel("?" + Windows(Path.Combine(_Work, "model.dwg"))) + ", active now " + AcadApp.DocumentManager.MdiActiveDocument.Name);
            Call("quit", () => { bridge.quit(); return AcadApp.DocumentManager.Count + " drawings open"; });
        }

        private static void Call(string operation, Func<object> call)
        {
            try
            {
                Console.WriteLine("{0}: {1}", operation, call());
            }
            catch (System.Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Console.WriteLine("{0}: stops in {1}.{2} ({3}: {4})", operation, e.TargetSite.DeclaringType.Name, e.TargetSite.Name, e.GetType().Name, e.Message);
            }
        }
    }
}
