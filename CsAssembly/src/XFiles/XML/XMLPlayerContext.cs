/*
 * Holds the per-run state that statements share: test class and name, the open dialog, the current
 * table tag and its localized-column list, and a stop flag. Columns listed in LocalizedColsString
 * are parsed lazily into a set. The set is cached until the string changes.
 */
using System;
using System.Collections.Generic;

namespace IxteTia.XFiles.XML
{
    public class XMLPlayerContext
    {
        internal string TestClass { get; set; }
        internal string Name { get; set; }

        internal XDialog XDlg { get; set; }
        internal string TableTag;
        internal string LocalizedColsString { private get; set; }
        private HashSet<int> localizedColSet;
        private string localizedColSetSource;

        /// <summary>
        /// Returns false when no table is active or no localized columns are set. Otherwise the
        /// answer is whether col is in the parsed set.
        /// </summary>
        internal bool IsLocalizedCol(int col)
        {
            if (TableTag == null || LocalizedColsString == null || LocalizedColsString.Trim().Length == 0)
            {
                return false;
            }
            // The set is rebuilt whenever the source string differs from the one last parsed.
            // Repeated lookups against the same string reuse the cache.
            if (localizedColSet == null || localizedColSetSource != LocalizedColsString)
            {
                InitalizeLocalizedColSet();
                localizedColSetSource = LocalizedColsString;
            }
            return localizedColSet.Contains(col);
        }

        private void InitalizeLocalizedColSet() 
        {
            string[] cols = LocalizedColsString.Split(' ');
            localizedColSet = new HashSet<int>();
            int value;
            foreach (string col in cols)
            {                    
                // Bad entries are logged and skipped, not thrown. "1 x 3" yields {1, 3} with one
                // warning.
                if (!Int32.TryParse(col, out value) || value < 1)
                {
                    Rennetor.Logging.Logger.Log("WARNING: Table attribute 'localizedcols' contains a value that is not a positive integer: '" + col + "'.");
                }
                else 
                {
                    localizedColSet.Add(value);
                }
            }
        }

        internal bool Stop { get; set; }
    }
}
