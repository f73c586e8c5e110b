using System.IO;
using System.Linq;
using System.Text;

namespace Rennetor.SolidEdgeAddIn.Common
{
    /// <summary>
    /// The profile (INI file) functions of the Windows API that the export uses to swap the
    /// Parasolid export options, with the same signatures, done on the file itself so that they
    /// also run where kernel32 is not there.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// Copies the key's value (or the default) into returnedString, cut to size - 1
        /// characters, and returns the number of characters copied.
        /// </summary>
        public static uint GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder returnedString, uint size, string fileName)
        {
            string[] lines = File.Exists(fileName) ? File.ReadAllLines(fileName) : new string[0];
            int at = FindKey(lines, section, key);
            string value = at < 0 ? defaultValue : lines[at].Substring(lines[at].IndexOf('=') + 1).Trim();
            if (value.Length >= size)
                value = value.Substring(0, (int)size - 1);
            returnedString.Length = 0;
            returnedString.Append(value);
            return (uint)value.Length;
        }

        /// <summary>
        /// Sets the key in the section, adding the section or the key where missing.
        /// </summary>
        public static bool WritePrivateProfileString(string section, string key, string value, string fileName)
        {
            var lines = (File.Exists(fileName) ? File.ReadAllLines(fileName) : new string[0]).ToList();
            int at = FindKey(lines.ToArray(), section, key);
            if (at >= 0)
            {
                lines[at] = key + "=" + value;
            }
            else
            {
                int sectionAt = lines.FindIndex(line => IsSection(line, section));
                if (sectionAt < 0)
                {
                    lines.Add("[" + section + "]");
                    sectionAt = lines.Count - 1;
                }
                lines.Insert(sectionAt + 1, key + "=" + value);
            }
            File.WriteAllLines(fileName, lines);
            return true;
        }

        private static bool IsSection(string line, string section)
        {
            return string.Equals(line.Trim(), "[" + section + "]", System.StringComparison.OrdinalIgnoreCase);
        }

        private static int FindKey(string[] lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                    inSection = IsSection(line, section);
                else if (inSection && line.Contains("=") && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, System.StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
