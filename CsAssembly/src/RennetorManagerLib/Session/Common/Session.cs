namespace RennetorManagerLib.Session.Common
{
    /// <summary>
    /// The server's session kinds, of which the desktop uses only the type: X-file runs
    /// initialise test mode in each (InitXCommand sends it as its number).
    /// </summary>
    public class Session
    {
        public enum SessionType
        {
            STANDARD,
            BATCH
        }
    }
}
