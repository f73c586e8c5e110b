namespace Rennetor.LiveLink.AutoCAD.Loader
{
    using System.Collections.Generic;
    using System.IO;
    using Microsoft.Win32;

    /// <summary>
    /// Finds the installed versions of the suite: each key under HKLM\SOFTWARE\Rennetor is one
    /// install, and a value of it that names a folder holding bin\win64\rennetor.exe is its root.
    /// </summary>
    public class RegistryFinder
    {
        /// <summary>
        /// Returns the path of each install's executable; none when the suite is not installed.
        /// </summary>
        public IEnumerable<string> GetRennetorKeys()
        {
            var paths = new List<string>();
            using (RegistryKey installs = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Rennetor"))
            {
                if (installs == null)
                {
                    return paths;
                }

                foreach (string name in installs.GetSubKeyNames())
                {
                    using (RegistryKey install = installs.OpenSubKey(name))
                    {
                        foreach (string valueName in install.GetValueNames())
                        {
                            string root = install.GetValue(valueName) as string;
                            string exe = root == null ? null : Path.Combine(root, @"bin\win64\rennetor.exe");
                            if (exe != null && File.Exists(exe) && !paths.Contains(exe))
                            {
                                paths.Add(exe);
                            }
                        }
                    }
                }
            }

            return paths;
        }
    }
}
