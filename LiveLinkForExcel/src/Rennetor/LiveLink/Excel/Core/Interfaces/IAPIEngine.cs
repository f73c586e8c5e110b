namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    /// <summary>
    /// Host and port come back as strings, while IRennetorServerService.Connect takes the port as
    /// an int.
    /// </summary>
    public interface IAPIEngine
    {
        string Host();
        string Port();
    }
}
