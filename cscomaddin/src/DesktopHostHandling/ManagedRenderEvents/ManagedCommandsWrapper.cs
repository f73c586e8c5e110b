using System;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents
{
    /// <summary>
    /// Carries the host's render commands into the desktop's application domain by reference.
    /// </summary>
    public class ManagedCommandsWrapper : MarshalByRefObject
    {
        public IManagedRenderCommands ManagedRenderCommands { get; private set; }

        public ManagedCommandsWrapper(IManagedRenderCommands managedRenderCommands)
        {
            ManagedRenderCommands = managedRenderCommands;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
