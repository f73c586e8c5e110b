/*
 * Loads and saves a table from user name to password hash, kept as key=value lines in
 * login.properties under the settings directory. The first entry read becomes the default user,
 * and Save writes that user first so it stays the default on the next load.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

namespace RallaVik {
    public class FileUserManager {
        public string DefaultUsername;
        public Dictionary<string, string> UserToPassword = new Dictionary<string, string>();
        private string filename =
            SystemUtil.getSettingsDirName() + "/login.properties";

        public FileUserManager() {

            if (File.Exists(filename)) {

                // Removes each backslash escape and keeps the escaped character, so a stored
                // "a\=b" becomes "a=b".
                var rex = new Regex(@"\\(.)");
                try {
                    foreach (string str in  File.ReadAllLines(filename)) {
                        if (!str.StartsWith("#")) {
                            // Splits at the first '='; lines without one and '#' comment lines are
                            // skipped, and a repeated user name makes Dictionary.Add throw.
                            int sep = str.IndexOf('=');
                            if (sep >= 0) {
                                string key = str.Substring(0, sep);
                                string value = str.Substring(sep + 1);
                                value = rex.Replace(value, "$1");
                                UserToPassword.Add(key, value);
                                if (DefaultUsername == null) {
                                    DefaultUsername = key;
                                }
                            }
                        }
                    }
                } catch (IOException ) {
                    throw;
                }
            }
        }

        public void Save() {
            List<string> lines = new List<string>();
            lines.Add("#User database " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            foreach( var it in UserToPassword )
            {
                string username = it.Key;
                string passwordHash = it.Value.Replace("=", "\\=");
                string line = username + "=" + passwordHash;
                if (username == DefaultUsername) {
                    // Index 1 is right after the header line, so the default user's line comes
                    // first among the entries.
                    lines.Insert(1, line);
                } else {
                    lines.Add(line);
                }
            }

            File.WriteAllLines(filename, lines.ToArray());
        }
    }
}
