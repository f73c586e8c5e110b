namespace Rennetor.LiveLink.AutoCAD.Loader
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    using Autodesk.AutoCAD.ApplicationServices;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    using Microsoft.Win32;

    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;



    /// <summary>
    /// performs the loading and bootstrapping process from the Autocad
    /// Loader layer down into the LiveLink and BootLog layers
    /// </summary>
    public class Bootstrapper
    {
        /// <summary>
        /// Supported Autocad versions
        /// </summary>
        public List<string> _AutocadVersions;
        
        /// <summary>
        /// a list of the versions (error reporting)
        /// </summary>
        internal List<RennetorVersion> _RennetorVersions;

        /// <summary>
        /// BootLog, provides basic diagnostics if we can't talk to the RENNETOR
        /// log files as we're not up and running/accessible yet
        /// </summary>
        private readonly ILog _BootLog = BootLog.Instance;

        /// <summary>
        /// Name of the file to log boot errors to
        /// </summary>
        private readonly string _BootLogName = "BootLog.txt";

        /// <summary>
        /// composition container
        /// </summary>
        private CompositionContainer _Container;

        /// <summary>
        /// composition root
        /// </summary>
        private CompositionRoot _Root;

        /// <summary>
        /// path to a bootlog file under Temp
        /// </summary>
        private string _BootLogPath;

        /// <summary>
        /// set once construction and composition have finished
        /// </summary>
        private bool _composingFinished;

        /// <summary>
        /// Constructor
        /// </summary>
        public Bootstrapper()
        {
            // register event 
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);

            // remove old/ missing assemblies
            var cleaner = new Cleaner();
            // Old temp folders are removed before the log path is chosen or anything is loaded
            // from disk.
            cleaner.RemoveTempFiles();

            // find path
            var logResolver = new LogPathResolver();
            // Resolved before composition so a composition failure can still write the boot log
            // there.
            this._BootLogPath = logResolver.GetLoggingPath();

            // get supported versions of Rennetor
            GetSupportedVersions();

            // commence composition
            ComposeLiveLink();

            // write out to the log files
            this._BootLog.WriteToFile(this._BootLogPath, this._BootLogName);

            // From here on, assembly resolution stops scanning the version sub-folders.
            this._composingFinished = true;
        }

        /// <summary>
        /// attempt to resolve any errors for type/assembly resolution when the LiveLink dll's are loaded
        /// by creating the AppDomain
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        Assembly OnAssemblyResolve(object sender, ResolveEventArgs e)
        {
            // For some reason the location of the executing assembly  and the path the 
            // boot sequence is firing from are different in autocad, even though the 
            // process is running from C:\Users\<username>\AppData\Local\Temp
            // the assembly is being executed from C:\Users\<username>\AppData\Local\Autodesk\AutoCAD\R19.0\enu\Plugins\19.0...
            // meaning it can't find the RENNETOR assemblies.
            // so we use the currently executing assembly instead.
            Assembly resolvedAssembly = null;
            // The executing assembly's folder is the base for the version sub-folder search.
            var loc = Assembly.GetExecutingAssembly().Location;
            var requested_assembly_name = new AssemblyName(e.Name).Name;

            // Only these two names are matched against installed product folders; every other name
            // falls through to the sub-folder search.
            if (requested_assembly_name == "Util" || requested_assembly_name == "Communication")
            {
                // Throws if the version list is null, which it is when no detection has run yet.
                foreach (RennetorVersion version in _RennetorVersions.Where(v => (v.VersionInfo != null) && File.Exists(v.VersionInfo.FileName)))
                {
                    var path = System.IO.Path.GetDirectoryName(version.VersionInfo.FileName);
                    try
                    {
                        var requested = new AssemblyName(e.Name);
                        // The private part is forced to 0, so a request matches on major, minor
                        // and build only.
                        var desired = new Version(version.Version.Major, version.Version.Minor, version.Version.Build, 0);

                        // Only an exact version and the expected public key token are loaded;
                        // anything else tries the next install.
                        if (requested.Version != desired || (requested.FullName.Remove(0, requested.FullName.IndexOf("PublicKeyToken")).Trim().Replace("PublicKeyToken=", "") != "4a6a0623eb377241"))
                        {
                            continue;
                        }

                        var dll_full_path = Path.Combine(path, string.Format("{0}.dll", requested_assembly_name));
                        Trace.WriteLine(string.Format("{0} is loaded from {1}", requested_assembly_name, dll_full_path));
                        return resolvedAssembly = Assembly.LoadFrom(dll_full_path);
                    }

                    catch (Exception ex)
                    {
                        // A failing install is traced and the loop moves on to the next one.
                        Trace.WriteLine(ex);
                    }
                }
            }


            // only search the version folders while the LiveLink is still being composed
            if (!_composingFinished)
            {
                // get all the version folders for Composing and usage of the LiveLink dll's
                string[] subDirs = Directory.GetDirectories(Path.GetDirectoryName(loc));

                // grab all the versions of the dll's available
                var versions = new List<FileVersionInfo>();
                subDirs.ToList().ForEach(x =>
                                             {
                                                 var files = Directory.GetFiles(x);
                                                 files.ToList().ForEach(z => 
           {
               // Compared against the simple assembly name taken from e.Name, plus the dll
               // extension.
               if (Path.GetFileName(z) == requested_assembly_name + ".dll") 
               {
                   var version = FileVersionInfo.GetVersionInfo(z);
                   versions.Add(version);
               }
           });
                                             });
                
                // get the path to the highest version of the dll
                var highest = versions.OrderByDescending(x => new Version(x.FileMajorPart, x.FileMinorPart, x.FileBuildPart, x.FilePrivatePart)).FirstOrDefault();

                // load the assembly
                if (highest != null)
                {
                    resolvedAssembly = Assembly.LoadFrom(highest.FileName);
                }

                if (resolvedAssembly != null)
                {
                    // This string is built and discarded; nothing is logged.
                    string.Format("assembly resolved to {0} name {1}", resolvedAssembly.Location, resolvedAssembly.FullName);
                }
                else
                {
                    string.Format("cannot resolve assembly {0}", e.Name);
                }
            }

            return resolvedAssembly;
        }

        /// <summary>
        /// Gets the list of installed rennetor versions
        /// </summary>
        /// <returns></returns>
        private void GetSupportedVersions()
        {
            var rennetorVersions = GetInstalledRennetorVersions();
            // The result is a List, so this cast succeeds; a different return type would make the
            // field null.
            this._RennetorVersions = rennetorVersions as List<RennetorVersion>;
        }

        /// <summary>
        /// Uses the RegistryFinder class to return a list of all installed Rennetor versions
        /// </summary>
        /// <returns></returns>
        private IEnumerable<RennetorVersion> GetInstalledRennetorVersions()
        {
            this._BootLog.AddToLog("GetInstalledRennetorVersions, entering method");
            // create a registry finder object
            var finder = new RegistryFinder();
            var rennetorKeys = finder.GetRennetorKeys();
            // Keys are logged only when present; GetVersion below already handles null.
            if (rennetorKeys != null)
            {
                rennetorKeys.ToList().ForEach(x => this._BootLog.AddToLog(string.Format("installed rennetor versions paths: {0}", x.ToString())));
            }

            // List of available versions
            var versionFinder = new RennetorVersionFinder();
            var installedRennetorVersions = new List<RennetorVersion>();
            var versions = versionFinder.GetVersion(rennetorKeys);
            if (versions != null)
            {
                if (versions.Count() > 0)
                {
                    List<FileVersionInfo> v = versions.ToList();
                    v.ForEach(x =>
                                  {
                                      // Skips paths whose files were missing.
                                      if (x == null)
                                      {
                                          return;
                                      }

                                      installedRennetorVersions.Add(
                                          new RennetorVersion
                                              {
                                                  FileVersion = x.FileVersion,
                                                  ProductVersion = x.ProductVersion,
                                                  ConfigListing = versionFinder.ToCommonNumber(x),
                                                  VersionInfo = x,
                                                  Version = new System.Version(x.ProductMajorPart, x.ProductMinorPart, x.ProductBuildPart, x.ProductPrivatePart)
                                              });
                                  });
                }
            }

            // Keeps the first entry for each common number, so installs that share one reduce to
            // one.
            installedRennetorVersions =
                installedRennetorVersions.Distinct(new RennetorVersionConfigListingComparer()).ToList();
            return installedRennetorVersions;
        }

        /// <summary>
        /// Compose the Live Link
        /// 
        /// This function handles type resolution failures when attempting to compose the various parts of the LiveLink
        /// so that any failures can be logged to file 
        /// </summary>
        private void ComposeLiveLink()
        {
            // root tells you where you want the imports to be injected
            this._Root = new CompositionRoot();

            // MEF aggregates types from all executable code visible to the LoaderLayer, so we can 
            // leverage a type resolve handler to add to the boot log if something fails because 
            // assemblies are defined in different layers of the AutoCAD LiveLink architecture
            AppDomain.CurrentDomain.TypeResolve += new ResolveEventHandler(OnTypeResolve);

            // gain access to the autocad plugins folder (on the fly loading)
            var directory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Every assembly in the plug-in folder is scanned for exports.
            var catalog = new DirectoryCatalog(directory);

            // start MEF container, exposing exports and any imports required
            this._Container = new CompositionContainer(catalog);

            // here's where we describe how to compose
            try
            {
                this._BootLog.AddToLog("attempting to compose parts");
                this._Container.ComposeParts(this._Root);
                // new bit to do further initialisation in the bootstrapper
                this._BootLog.AddToLog("parts composed, initializing further");
            }
            catch (CompositionException ex)
            {
                this._BootLog.AddToLog(ex.ToString());
                this._BootLog.AddToLog("a composition exception was thrown while attempting to compose the LiveLink");
                // have to write because we're throwing still
                this._BootLog.WriteToFile(this._BootLogPath, this._BootLogName);
                throw;
            }
            catch (Exception ex)
            {
                // swallow everything else (if there is anything else), but keep it in the boot log
                this._BootLog.AddToLog(ex.ToString());
            }

            // No document may be open during start-up, so the greeting is skipped then.
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager != null 
                && Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != null)
            {

                var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                if (editor != null)
                {
                    editor.WriteMessage("Initializing LiveLink for RENNETOR");
                }
            }
        }

        /// <summary>
        /// Handle type resolution failure
        /// Utilised when using MEF for composition because only executable types that 
        /// have been aggregated are visible, therefore there will be instances where a 
        /// type in the autocad LiveLink is looking for a type that it won't know about
        /// because the target type is defined in the Installer. This event handler prevents 
        /// this from breaking the build process and adds to the boot log instead.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private Assembly OnTypeResolve(object sender, ResolveEventArgs e)
        {
            this._BootLog.AddToLog(string.Format("type resolve failure: {0} : {1} : {2}", e.Name, e.RequestingAssembly, e));
            // Returns the asking assembly rather than null, so resolution does not fail outright.
            return e.RequestingAssembly;
        }

        /// <summary>
        /// Informs you when all requirements are met for composition, informative at the moment.
        /// </summary>
        public void OnImportsSatisfied()
        {
            this._BootLog.AddToLog("all imports satisfied -- MEF composition complete");
        }
    }
}
