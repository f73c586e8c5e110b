/*
 * Declares handlers with the EventHandler signature for raised command events and for new command
 * instances.
 */
using System;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface ICommandEventManager
    {
        void OnCommandEventRaised(object sender, EventArgs e);
        void OnNewCommandInstance(object sender, EventArgs e);
    }
}
