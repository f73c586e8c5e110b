using System;

namespace RallaVik
{
    /// <summary>
    /// Interface to StatusBarDataMessage implementations so we can handle any type of message implementation.
    /// </summary>
    public interface IStatusBarDataMessage : IDisposable
    {
        /// <summary>
        /// Gets the message type of the current IStatusBarDataMessage implementation.
        /// </summary>
        /// <returns>MessageTypeStatusBarData of the message.</returns>
        MessageTypeStatusBarData GetMessageType();
    }
}
