// Stand-in for AutoCAD's command and load-entry attributes (AcCoreMgd).
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }

        public string GlobalName { get; private set; }
    }

    /// <summary>The load entry of a plug-in: AutoCAD calls Initialize when it loads the assembly.</summary>
    public interface IExtensionApplication
    {
        void Initialize();

        void Terminate();
    }
}
