// Host example of the AutoCAD add-in (generation 5.2a). It does AutoCAD's part over the stand-in
// in stubs/AutoCAD and no more: it builds a drawing, loads the plug-in as AutoCAD does (its
// IExtensionApplication, which composes the add-in with MEF from the plug-in folder), runs the
// commands named on its command line, and plays the solver's side of the bridge by calling the
// composed bridge object directly (WCF named pipes do not run under Mono).
//
//   AutoCADHost.exe [CMPH_PARAMS|CMPH_HELP|CMPH_RUNAPP|CMPH_CSERVER|drawing|bridge] ...
//
// Under Mono the loader's MEF composition stops at DwgOperations, whose interface method
// ShowModalWindow takes a WPF Window: Mono cannot lay out that class. "drawing" then runs the
// drawing side the way DwgOperations drives it (units, parameters with their tags, values set
// back, geometry export, the test automation's file commands); "bridge" reports what is missing.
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
            Console.WriteLine(File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("ALLUSERSPROFILE"), @"RENNETOR\LiveLinkforAutoCAD\BootLog.txt")));
            if (Composed.TransactionManager == null)
            {
                Console.WriteLine("MEF composition did not complete (see above); the AutoCAD state manager is started as MEF starts it.");
                drawing.Editor.Command(StartStateManager);
            }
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
            get { return (CompositionRoot)Field(Field(_PlugIn, "_Bootstrapper"), "_Root"); }
        }

        /// <summary>As MEF starts the state manager: its optional test commands set, then OnImportsSatisfied.</summary>
        private static void StartStateManager()
        {
            new Rennetor.LiveLink.AutoCAD.Dwg.AutocadStateManager { _TestCommands = new Rennetor.LiveLink.AutoCAD.Dwg.TestAutomation() }.OnImportsSatisfied();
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

            // saveModel, close, openModel: the test automation's commands.
            var automation = new Rennetor.LiveLink.AutoCAD.Dwg.TestAutomation { FileName = AcadApp.DocumentManager.MdiActiveDocument.Name };
            automation.CMPH_SAVE();
            automation.CMPH_CLOSE();
            Console.WriteLine("closed; active now {0}", AcadApp.DocumentManager.MdiActiveDocument.Name);
            automation.CMPH_OPEN();
            Console.WriteLine("opened {0}; its parameters:", AcadApp.DocumentManager.MdiActiveDocument.Name);
            Print(new Rennetor.LiveLink.AutoCAD.Dwg.DwgParameterResolver(AcadApp.DocumentManager.MdiActiveDocument.Database, builder).GetConstraintParameters());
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
        private static void RunCommand(string name)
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

        /// <summary>The solver's calls on the bridge of release 5.2a.</summary>
        private static void CallBridge()
        {
            if (Composed.Bridges == null)
                throw new InvalidOperationException("no bridge was composed (MEF stops at DwgOperations under Mono)");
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
    }
}
