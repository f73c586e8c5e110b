namespace RENNETOR.LiveLink.Revit.Interfaces
{
    /// <summary>
    /// The external command that starts an application of the application library.
    /// </summary>
    public interface IRunApplicationCommand
    {
    }
}
