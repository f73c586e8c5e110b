/*
 * Describes a locked server: the session, the host and user names, and the command running there.
 */
namespace Rennetor.NData {
    /// <summary>
    /// NServerLockedInfo
    /// </summary>
    public class NServerLockedInfo
    {
        public string Session { get; set; }
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string RunningCommand { get; set; }

        public NServerLockedInfo() { }
    }
}
