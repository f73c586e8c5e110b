using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Rennetor.LiveLink.AutoCAD.Loader
{
    /// <summary>
    /// Cleans up the temp folder to remove the LiveLink temp folders
    /// left over from previous sessions
    /// </summary>
    public class Cleaner
    {
        /// <summary>
        /// boot log, records cleaner events in a log
        /// </summary>
        private readonly BootLog _BootLog = BootLog.Instance;

        /// <summary>
        /// Remove the LiveLink temp files from previous sessions if still present.
        /// </summary>
        public void RemoveTempFiles()
        {
            // Entries from here are written out only later, when the bootstrapper calls
            // WriteToFile.
            _BootLog.AddToLog("Cleaner.RemoveTempFiles() entering method");
            // this folder as the root folder where to delete stuff. 
            string path = Path.GetTempPath();
            _BootLog.AddToLog(string.Format(CultureInfo.InvariantCulture, "RemoveTempFiles temp path: {0}", path));
            // enumerate all the directories in the path
            var directories = Directory.EnumerateDirectories(path);
            // get just the LiveLink directories
            var llDirectories = (from x in directories where x.Contains(@"LLACAD_") select x);
            // EnumerateDirectories above runs lazily, so errors reading the temp folder surface
            // inside this try on the first Count.
            try
            {
                // if there are any strip the RO attributes and delete them
                if (llDirectories != null)
                {
                    // Any folder whose full path contains the marker is deleted, not only ones
                    // that start with it.
                    if (llDirectories.Count() > 0)
                    {
                        List<string> folderPaths = llDirectories.ToList();
                        // The first folder that fails to delete throws out of ForEach, so the
                        // remaining folders are left for the next start.
                        folderPaths.ForEach(x =>
                        {
                            _BootLog.AddToLog(String.Format(CultureInfo.InvariantCulture,
                                "Cleaner.RemoveTempFiles(), attempting to delete file or folder {0}", x));
                            // SetAttributes on the folder itself clears a read-only flag there;
                            // files inside keep their own attributes.
                            File.SetAttributes(x, FileAttributes.Normal);
                            Directory.Delete(x, true);
                        });
                    }
                }
            }
            catch (IOException)
            {
                _BootLog.AddToLog("Cleaner.RemoveTempFiles() IOException thrown while attempting to delete temp files");
            }
            catch (UnauthorizedAccessException)
            {
                _BootLog.AddToLog("Cleaner.RemoveTempFiles() UnauthorizedAccessException thrown while attempting to delete temp files");
            }
        }
    }
}
