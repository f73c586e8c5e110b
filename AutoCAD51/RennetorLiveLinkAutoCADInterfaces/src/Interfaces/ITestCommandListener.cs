/*
 * Test counterpart of ICommandListener: holds ITestAutomation commands and announces new command
 * instances.
 */
using System;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport]
    public interface ITestCommandListener
    {
        ITestAutomation Commands { get; set; }
        event EventHandler NewCommandInstance;
    }
}
