using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using AutoCADHost;
using Rennetor.LiveLink.AutoCAD.Core.Resources;
using Rennetor.LiveLink.AutoCAD.Dwg;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Rennetor.Tests.AutoCAD
{
    /// <summary>
    /// One AutoCAD session for all the AutoCAD tests, started by the host example: its drawing,
    /// then the plug-in loaded from its folder. A temp folder of an earlier session is left for
    /// the plug-in's clean-up.
    /// </summary>
    internal static class AutoCADSession
    {
        public static readonly string Work = Path.Combine(Path.GetTempPath(), "AutoCADTests" + Guid.NewGuid().ToString("N"));
        public static readonly string StaleTempFolder = Path.Combine(Path.GetTempPath(), "LLACAD_" + Guid.NewGuid().ToString("N"));
        private static IList<string> _MenusAfterLoad;

        [ModuleInitializer]
        internal static void Init()
        {
            AppDomain.CurrentDomain.AssemblyResolve += Program.ResolvePlugIn;
        }

        /// <summary>The partial menus once the plug-in had loaded.</summary>
        public static IList<string> MenusAfterLoad
        {
            get
            {
                if (_MenusAfterLoad == null)
                {
                    Directory.CreateDirectory(StaleTempFolder);
                    Program.Start(Work);
                    _MenusAfterLoad = AcadApp.LoadedPartialMenus;
                }
                return _MenusAfterLoad;
            }
        }

        /// <summary>A new active drawing as the example builds it, saved as name.dwg.</summary>
        public static Document NewDrawing(string name)
        {
            Assert.NotNull(MenusAfterLoad);
            return Program.BuildDrawing(Program.Windows(Path.Combine(Work, name + ".dwg")));
        }
    
        /// <summary>The services that DwgOperations builds once, with its lookups.</summary>
        public static ServiceBuilder NewBuilder()
        {
            return new ServiceBuilder(new Dictionary<string, Handle>(), new Dictionary<string, ObjectId>(), new ErrorMessageResource());
        }

        /// <summary>The drawing's parameters, as DwgOperations.GetParameters reads them.</summary>
        public static List<IParameterEntity> Parameters(Database database, ServiceBuilder builder)
        {
            return new DwgParameterResolver(database, builder).GetConstraintParameters().ToList();
        }
    }
}
