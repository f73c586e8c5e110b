namespace RallaVik
{
    /// <summary>
    /// Contains a Enum that defines all available MessageTypes for StatusBarData messages.
    /// </summary>
    public enum MessageTypeStatusBarData
    {
        MouseInfo,
        /// <summary>
        /// Covers a status-bar message type not otherwise listed.
        /// </summary>
        Unknown,
        PROGRESS
    }
}
