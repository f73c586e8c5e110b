/*
 * Mirrors ICommandListener with an ITestAutomation in place of IAutoCadCommands, exported through
 * MEF.
 */
using System;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport(typeof(ITestCommandListener))]
    public interface ITestCommandListener
    {
        ITestAutomation Commands { get; set; }
        event EventHandler NewCommandInstance;
    }
}
