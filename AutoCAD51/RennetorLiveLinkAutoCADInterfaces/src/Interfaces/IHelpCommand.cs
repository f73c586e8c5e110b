/*
 * Raises OpenHelpFileCommand so that a subscriber can open the help files.
 */
using System;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IHelpCommand
    {
        event EventHandler OpenHelpFileCommand;
    }
}
