/*
 * Keeps a most-recently-used list of up to ten file paths in the user-scoped RecentFiles setting.
 * Each change is saved and raises RecentFilesChanged. New entries go at the end, so reads count
 * back from there.
 */
using System.Collections.Generic;
using IO = System.IO;
using Rennetor.ComAddIn.AddIn.Properties;

namespace Rennetor.ComAddIn.AddIn
{
    public delegate void RecentFilesChangedHandler();
    public class RecentFilesHandler
    {
        public event RecentFilesChangedHandler RecentFilesChanged;

        private readonly int maxFiles = 10;

        //stores the files and there order
        public RecentFilesHandler()
        {
            // The setting can be null until first saved; the add and remove methods rely on this
            // empty collection.
            if (Settings.Default.RecentFiles == null)
            {
                Settings.Default.RecentFiles = new System.Collections.Specialized.StringCollection();
            }
        }

        public void AddToRecentFiles(string file)
        {
            if (!IO.File.Exists(file)) return;

            // Removing an existing copy first moves a reopened file to the newest position instead
            // of duplicating it.
            if (Settings.Default.RecentFiles.Contains(file) )
                Settings.Default.RecentFiles.Remove(file);

            // Index 0 holds the oldest entry, so a full list drops it.
            if (Settings.Default.RecentFiles.Count >= maxFiles)
                Settings.Default.RecentFiles.RemoveAt(0);

            Settings.Default.RecentFiles.Add(file);
            Settings.Default.Save();

            if (RecentFilesChanged != null)
                RecentFilesChanged();
        }

        public void RemoveFromRecentFiles(string file)
        {
            if (!Settings.Default.RecentFiles.Contains(file)) return;
            Settings.Default.RecentFiles.Remove(file);

            Settings.Default.Save();

            if (RecentFilesChanged != null)
                RecentFilesChanged();
        }

        public string GetRecentFileName(int index)
        {
            if (Settings.Default.RecentFiles != null && Settings.Default.RecentFiles.Count > index)
            {
                // With three entries, index 0 reads position 2, the newest.
                return Settings.Default.RecentFiles[Settings.Default.RecentFiles.Count - index - 1];
            }
            else
            {
                return "-";
            }

        }
    }
}
