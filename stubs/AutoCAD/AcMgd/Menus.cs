// Stand-in for AutoCAD's user-interface assembly (AcMgd): the main customization file with its
// list of partial menu files, and the application's Idle event. The stand-in keeps that list as
// the file's lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.AutoCAD.Customization
{
    public sealed class CustomizationSection
    {
        private readonly string _FileName;

        public CustomizationSection(string fileName)
        {
            _FileName = fileName;
            PartialCuiFiles = File.Exists(fileName) ? File.ReadAllLines(fileName).Where(x => x.Length > 0).ToList() : new List<string>();
        }

        public List<string> PartialCuiFiles { get; private set; }

        public bool AddPartialMenu(string fileName)
        {
            if (PartialCuiFiles.Contains(fileName, StringComparer.OrdinalIgnoreCase))
                return false;
            PartialCuiFiles.Add(fileName);
            return true;
        }

        public bool Save()
        {
            File.WriteAllLines(_FileName, PartialCuiFiles);
            return true;
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>The user-interface face of the application; menus are kept by the core one.</summary>
    public static class Application
    {
        public static void UnloadPartialMenu(string fileName) { Core.Application.UnloadPartialMenu(fileName); }

        public static void ReloadAllMenus() { Core.Application.ReloadAllMenus(); }

        /// <summary>The core application's Idle event.</summary>
        public static event EventHandler Idle { add { Core.Application.Idle += value; } remove { Core.Application.Idle -= value; } }
    }
}
