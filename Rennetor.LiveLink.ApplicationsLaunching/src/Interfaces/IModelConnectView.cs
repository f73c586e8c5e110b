using System;
using System.Collections.Generic;
using System.Linq;

namespace Rennetor.LiveLink.ApplicationsLaunching.Interfaces
{
    /// <summary>
    /// Interface that describes view for model connect usage.
    /// </summary>
    public interface IModelConnectView
    {
        /// <summary>
        /// Label for the title of the view.
        /// </summary>
        string TitleLabel { get; set; }
        /// <summary>
        /// Label for the group with the data for the server
        /// </summary>
        string ServerGroupLabel { get; set; }
        /// <summary>
        /// Label for the server in the data for server group
        /// </summary>
        string ServerLabel { get; set; }
        /// <summary>
        /// Label for the port in the data for server group
        /// </summary>
        string PortLabel { get; set; }
        /// <summary>
        /// Label for the group with the data for the User
        /// </summary>
        string UserGroupLabel { get; set; }
        /// <summary>
        /// Label for the username in the data for user group
        /// </summary>
        string UsernameLabel { get; set; }
        /// <summary>
        /// Label for the password in the data for user group
        /// </summary>
        string PasswordLabel { get; set; }
        /// <summary>
        /// Label for encrypted communication
        /// </summary>
        string EncryptionLabel { get; set; }
        /// <summary>
        /// Username to connect with
        /// </summary>
        string UserName { get; set; }
        /// <summary>
        /// Password
        /// </summary>
        string Password { get; set; }
        /// <summary>
        /// Server address
        /// </summary>
        string Server { get; set; }
        /// <summary>
        /// Should the browser remember the password with local storage
        /// </summary>
        bool RememberPassword { get; set; }
        /// <summary>
        /// Is encryption used for communication with server
        /// </summary>
        bool Encryption { get; set; }
        /// <summary>
        /// Function for getting a port number format error message.
        /// </summary>
        Func<string, string> GetPortNumberFormatErrorMessage { get; set; }
        /// <summary>
        /// List of possible ports to use.
        /// </summary>
        IEnumerable<string> PortNumberSettings { get; set; }
        /// <summary>
        /// The chosen port number to use
        /// </summary>
        string PortNumber { get; set; }
        /// <summary>
        /// The port number is enabled and can be edited.
        /// If this is false, <see cref="PortNumber" />must be one of <see cref="PortNumberSettings" />
        /// </summary>
        bool PortNumberEnabled { get; set; }
        /// <summary>
        /// The selection of the port setting has changed.
        /// </summary>
        Action<string> OnPortSelectionChanged { get; set; }
        /// <summary>
        /// The current setting of the port. May be a value from #PortNumberSettings
        /// like "8989" or "default" and a custom value, when <see cref="PortNumberEnabled" /> is true.
        /// </summary>
        string PortSetting { get; set; }
    }
}
