namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Chooses the folder that log files and exported-geometry backups are written to.
    /// </summary>
    public interface ILogPathResolver
    {
        string GetLoggingPath();
    }
}
