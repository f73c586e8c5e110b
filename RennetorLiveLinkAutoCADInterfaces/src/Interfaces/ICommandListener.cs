using System;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// The central export interface within the MEF Rennetor Live Link.
    /// </summary>
    [InheritedExport(typeof(ICommandListener))]
    public interface ICommandListener
    {
        /// <summary>
        /// InheritedExport on this interface lets MEF discover each implementation as an
        /// ICommandListener export.
        /// </summary>
        IAutoCadCommands Commands { get; set; }
        /// <summary>
        /// Raised so subscribers can react when a new command instance is created.
        /// </summary>
        event EventHandler NewCommandInstance;
        ITransactionManager TransactionManager { get; set; }        
    }
}
