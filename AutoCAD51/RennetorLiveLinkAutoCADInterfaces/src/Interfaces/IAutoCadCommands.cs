/*
 * Gives command classes a transaction manager, and MEF exports every implementing type.
 */
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport]
    public interface IAutoCadCommands
    {
        ITransactionManager _TransactionManager { get; set; }
    }
}
