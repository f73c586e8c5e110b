/*
 * Locates the installation root by climbing from the LiveLink DLL's folder until a folder has been
 * seen to contain both "plugins" and "lib" subfolders. Three paths are then derived from that
 * root: PluginsFolder and DocFolder use forward slashes, while CsRoot keeps the native form. A
 * null or empty DLL path skips resolution entirely, leaving PluginsFolder and CsRoot empty and
 * DocFolder null.
 */
namespace RENNETOR.LiveLink.Revit.UI
{
    using System;
    using System.IO;
    using Interfaces;

    public class RennetorPaths : IRennetorPaths
    {
        private string pluginsFolder = string.Empty;

        private string csRoot = string.Empty;

        /// <summary>
        /// Unlike the other two fields, this one starts as null until ResolvePaths succeeds.
        /// </summary>
        private string docFolder;

        public RennetorPaths(string livelinkDllFullPath, ILogger logger)
        {
            // Logger is assigned first because ResolvePaths logs to it on failure.
            this.Logger = logger;
            this.ResolvePaths(livelinkDllFullPath);
        }

        public string CsRoot
        {
            get
            {
                return this.csRoot;
            }

            set
            {
                this.csRoot = value;
            }
        }

        public string PluginsFolder
        {
            get
            {
                return this.pluginsFolder;
            }

            set
            {
                this.pluginsFolder = value;
            }
        }

        public string DocFolder
        {
            get
            {
                return this.docFolder;
            }

            set
            {
                this.docFolder = value;
            }
        }

        public ILogger Logger { get; private set; }

        public void ResolvePaths(string livelinkDllFullPath)
        {
            if (!string.IsNullOrEmpty(livelinkDllFullPath))
            {
                var fileInfo = new FileInfo(livelinkDllFullPath);
                try
                {
                    var currentDir = fileInfo.Directory;
                    var gotBothPaths = false;
                    var foundPlugins = false;
                    var foundLib = false;
                    while (!gotBothPaths)
                    {
                        var directories = currentDir.GetDirectories();
                        foreach (var dir in directories)
                        {
                            // The names are compared by CompareTo, which is culture-sensitive.
                            if (dir.Name.CompareTo("plugins") == 0)
                            {
                                foundPlugins = true;
                            }
                            else if (dir.Name.CompareTo("lib") == 0)
                            {
                                foundLib = true;
                            }
                        }

                        if (foundPlugins && foundLib)
                        {
                            gotBothPaths = true;
                        }
                        else
                        {
                            // At the drive root Parent is null, so the next GetDirectories call
                            // throws and the catch below reports the failure.
                            currentDir = currentDir.Parent;
                        }
                    }

                    // Inserting at Length simply appends. For example, a root of C:\X gives
                    // "C:/X/plugins" here and "C:/X/doc" for DocFolder.
                    this.PluginsFolder = currentDir.FullName.Insert(currentDir.FullName.Length, "\\plugins").Replace("\\", "/");
                    this.CsRoot = currentDir.FullName;
                    this.DocFolder = currentDir.FullName.Insert(currentDir.FullName.Length, "\\doc")
                        .Replace("\\", "/");
                }
                catch (Exception ex)
                {
                    var errMsg = "Could not find root directory from " + livelinkDllFullPath;
                    this.Logger.Log(errMsg);
                    // Rethrows with the original exception as InnerException, so callers see the
                    // failure after it has been logged.
                    throw new Exception(errMsg, ex);
                }
            }
        }
    }
}
