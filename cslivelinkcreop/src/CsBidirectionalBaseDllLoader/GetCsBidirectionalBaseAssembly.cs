using System;
using System.IO;
using System.Reflection;

namespace CsBidirectionalBaseDllLoader
{
    /// <summary>
    /// While an instance lives, the suite's assemblies that the host process does not find are
    /// loaded from the suite's bin\win64 folder.
    /// </summary>
    public class GetCsBidirectionalBaseAssembly : IDisposable
    {
        public GetCsBidirectionalBaseAssembly()
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolveFromRoot;
        }

        /// <summary>
        /// The suite's root: two levels above the folder of this add-in, which is installed in the
        /// suite's bin\win64.
        /// </summary>
        public static DirectoryInfo GetRENNETORRoot()
        {
            return new FileInfo(typeof(GetCsBidirectionalBaseAssembly).Assembly.Location).Directory.Parent.Parent;
        }

        private static Assembly ResolveFromRoot(object sender, ResolveEventArgs args)
        {
            string path = Path.Combine(GetRENNETORRoot().FullName, "bin\\win64\\" + new AssemblyName(args.Name).Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= ResolveFromRoot;
        }
    }
}
