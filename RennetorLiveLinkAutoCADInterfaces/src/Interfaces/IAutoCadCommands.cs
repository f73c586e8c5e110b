/*
 * Events signalling CAD commands; InheritedExport has MEF export each implementer under this
 * contract for subscription.
 */
using System;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport(typeof(IAutoCadCommands))]
    public interface IAutoCadCommands
    {
        event EventHandler ParamsCommand;
        event EventHandler HelpCommand;
        event EventHandler OnRunApplicationCommand;
        event EventHandler OnRennetorServerCommand;
    }
}
