/*
 * Exposes, as an ICommand, the dialog properties and whether the user made a selection; both are
 * read-only.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IDerivedValuesSelector : ICommand
    {
        IDialogProperties DialogProperties { get; }
        Boolean IsSelected { get; }
    }
}
