namespace RENNETOR.LiveLink.Revit.UI
{
    /// <summary>
    /// Outcome of a UI command; the add-in's command base translates it for the host.
    /// </summary>
    public enum CommandResult
    {
        Succeeded,
        Failed,
        Cancelled
    }
}
