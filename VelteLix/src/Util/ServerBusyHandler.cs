namespace VelteLix.Util
{
    /// <summary>
    /// Decides how long to wait for a busy server and is notified before and after waiting.
    /// </summary>
    public class ServerBusyHandler
    {
        /// <summary>
        /// The maximum wait in milliseconds. The default, long.MaxValue, means the client waits for
        /// as long as the server stays locked.
        /// </summary>
        public long TimeOut { get; private set; }

        public ServerBusyHandler()
            : this(long.MaxValue)
        {
        }

        public ServerBusyHandler(long timeOut)
        {
            TimeOut = timeOut;
        }

        public virtual void PreWaitForServer(string hostName, string userName)
        {
        }

        public virtual void PostWaitForServer(bool serverStillBusy)
        {
        }
    }
}
