/*
 * Handler pair with EventHandler signatures, fitting command events and the listeners'
 * NewCommandInstance events.
 */
using System;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface ICommandEventManager
    {
        void OnCommandEventRaised(object sender, EventArgs e);
        void OnNewCommandInstance(object sender, EventArgs e);
    }
}
