/*
 * Exposes four AutoCAD commands and turns each invocation into an event, so the real work happens
 * in whatever subscribes. Construction hands the instance to the CommandListener singleton, which
 * is how subscribers reach these events.
 */
using System;
using System.ComponentModel.Composition;

using Autodesk.AutoCAD.Runtime;

using Rennetor.LiveLink.AutoCAD.Core;
using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    [PartMetadata("RennetorVersion", "5.2a")]

    public class AutoCadCommands : IAutoCadCommands
    {
        public ICommandListener _Listener { get; set; }

        public event EventHandler ParamsCommand;

        public event EventHandler HelpCommand;

        public event EventHandler OnRunApplicationCommand;

        public event EventHandler OnRennetorServerCommand;

        #region Implementation

        public AutoCadCommands()
        {
            // Each construction overwrites the singleton's Commands, so the listener points at the
            // most recently built instance.
            Initialize();
        }

        void Initialize()
        {
            _Listener = CommandListener.Instance;
            _Listener.Commands = this;
        }

        [CommandMethod("CMPH_PARAMS")]
        public void CMPH_PARAMS()
        {
            // Invoking a null delegate would throw, so the command does nothing until a handler is
            // attached.
            if (ParamsCommand != null)
            {
                ParamsCommand(this, EventArgs.Empty);
            }
        }

        [CommandMethod("CMPH_HELP")]
        public void CMPH_HELP()
        {
            if (HelpCommand != null)
            {
                HelpCommand(this, EventArgs.Empty);
            }
        }

        [CommandMethod("CMPH_RUNAPP")]
        public void CMPH_RUNAPP()
        {
            // Same pattern as the other commands: the event carries only the sender and
            // EventArgs.Empty, so handlers get no command arguments.
            if (OnRunApplicationCommand != null)
            {
                OnRunApplicationCommand(this, EventArgs.Empty);
            }
        }

        [CommandMethod("CMPH_CSERVER")]
        public void CMPH_CSERVER()
        {
            if (OnRennetorServerCommand != null)
            {
                OnRennetorServerCommand(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
