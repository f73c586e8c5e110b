namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling
{
    /// <summary>
    /// File-lock queries answered in the desktop's application domain (044's ComsoDesktopUtil).
    /// </summary>
    public interface IIxteTiaUtil
    {
        string GetLockingUser(string fileName);
        string GetLockingTime(string filename);
        bool ReleaseLock(string filename);
        void AddReadOnlyFile(string filename);
        string GetLockType(string filename);
        bool IsReadOnly(string filename);
    }
}
