/*
 * Builds commands from an id string, with a dynamic variant that also takes a tag.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface ICommandFactory
    {
        ICommand Create(String id);
        ICommand CreateDynamic(String id, string tag);
    }
}
