// Stands in for the Office core library (office.dll): the ribbon interfaces through which Excel
// loads the add-in's ribbon and calls it back, and the command bars whose enabled state the add-in
// reads. Only the members that the add-in (046) calls. The Office types that 046 declares itself
// (Microsoft/Office/Core: LanguageSettings, MsoTriState, DocumentProperties ...) are not declared
// here; their base interface _IMsoDispObj is.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [ComImport, Guid("5b0a6f2e-3c71-4d9e-8f12-6a4e0c9b7d31")]
    public interface _IMsoDispObj
    {
    }

    /// <summary>Implemented by the add-in; the host asks it for the ribbon XML.</summary>
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    /// <summary>Handed to the add-in's onLoad callback; Invalidate makes the host query every callback again.</summary>
    public interface IRibbonUI
    {
        void Invalidate();

        void InvalidateControl(string ControlID);
    }

    /// <summary>The control whose callback the host calls: its id and tag from the ribbon XML.</summary>
    public interface IRibbonControl
    {
        string Id { get; }

        string Tag { get; }
    }

    public interface CommandBars
    {
        bool GetEnabledMso(string idMso);
    }

    /// <summary>
    /// The host's built-in controls: every control is enabled unless the host has disabled it
    /// (as Excel does with most of them while a cell is being edited).
    /// </summary>
    public class CommandBarsClass : CommandBars
    {
        public ISet<string> DisabledMso { get; } = new HashSet<string>();

        public bool GetEnabledMso(string idMso)
        {
            return !DisabledMso.Contains(idMso);
        }
    }
}
