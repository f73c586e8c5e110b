using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    /// <summary>
    /// Where the installation is (missing from the sources; written from its callers): the add-in
    /// is installed with the product, in &lt;root&gt;\bin\win64, so the root is two folders above
    /// the add-in's assembly; the server, the documentation and the language files are found under
    /// it.
    /// </summary>
    public class RennetorPathResolver : IRennetorPathResolver, IPathResolver
    {
        private readonly IConstants _Constants;

        public RennetorPathResolver(IConstants constants)
        {
            if (constants == null)
            {
                throw new ArgumentNullException(nameof(constants));
            }

            _Constants = constants;
        }

        public string GetRennetorPath()
        {
            return GetRennetorPathByCurrentAssembly();
        }

        public string GetRennetorPathByCurrentAssembly()
        {
            return Path.GetFullPath(Path.Combine(GetCurrentAssemblyPath(), "..", ".."));
        }

        /// <summary>The server executable of the installation at the given root.</summary>
        public string GetExe(string comsolpath)
        {
            return Path.Combine(comsolpath, "bin", "win64", _Constants.RennetorServerProcessName);
        }

        /// <summary>The installed server executable; empty when the installation has none.</summary>
        public string GetExeFromRegistry()
        {
            string exe = GetExe(GetRennetorPath());
            return File.Exists(exe) ? exe : string.Empty;
        }

        /// <summary>The folder of the file, the working directory the server is started in.</summary>
        public string GetFullPath(string filename)
        {
            return Path.GetDirectoryName(Path.GetFullPath(filename));
        }

        /// <summary>The documentation files are named relative to the installation root (doc\html\...).</summary>
        public string GetDocumentationRoot()
        {
            return GetRennetorPath();
        }

        /// <summary>The folder of the loaded assembly that has this add-in's name.</summary>
        public string GetAssemblyPathByName()
        {
            string name = typeof(RennetorPathResolver).Assembly.GetName().Name;
            var assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == name);
            return Path.GetDirectoryName(assembly.Location);
        }

        public string GetCurrentAssemblyPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>The debug code set for LiveLink for Excel (LLEXCELDEBUG); empty when none is set.</summary>
        public string GetDebugCode()
        {
            return Environment.GetEnvironmentVariable("LLEXCELDEBUG") ?? string.Empty;
        }
    }
}
