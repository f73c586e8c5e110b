namespace Rennetor.LiveLink.ApplicationsLaunching.Interfaces
{
    /// <summary>
    /// Interface responsible for the settings for the host and port
    /// </summary>
    public interface IApplicationsLaunchingSettings
    {
        /// <summary>
        /// Is encryption enabled?
        /// </summary>
        bool Encryption { get; set; }
        /// <summary>
        /// Should the password be remembered by the Rennetor Client Browser
        /// </summary>
        bool RememberPassword { get; set; }
        /// <summary>
        /// Server name
        /// </summary>
        string Server { get; set; }
        /// <summary>
        /// Port number
        /// </summary>
        string Port { get; set; }
        /// <summary>
        /// Username for login to server
        /// </summary>
        string User { get; set; }
        /// <summary>
        /// Password for login to server, should be already hashed
        /// </summary>
        string Password { get; set; }
        /// <summary>
        /// Save the settings to application local settings
        /// </summary>
        void Save();
    }
}
