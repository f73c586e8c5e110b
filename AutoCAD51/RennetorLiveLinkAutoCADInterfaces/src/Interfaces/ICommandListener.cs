/*
 * Holds a command set and a transaction manager and announces new command instances; MEF exports
 * every implementing type.
 */
using System;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport]
    public interface ICommandListener
    {
        IAutoCadCommands Commands { get; set; }
        event EventHandler NewCommandInstance;
        ITransactionManager TransactionManager { get; set; }
    }
}
