using System;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Events that let the session allow, or stop allowing, a state with zero documents open.
    /// </summary>
    public interface IZeroDocuments
    {
        event EventHandler AllowZeroDocumentsCommand;
        event EventHandler StopZeroDocumentsCommand;
    }
}
