/*
 * One event signalling a request to open the help file.
 */
using System;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IHelpCommand
    {
         event EventHandler OpenHelpFileCommand;
    }
}
