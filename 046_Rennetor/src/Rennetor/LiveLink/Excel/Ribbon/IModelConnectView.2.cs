using System;
using System.Collections.Generic;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Connection form; the callbacks let the caller check the port and react when the port choice
    /// changes.
    /// </summary>
    public interface IModelConnectView
    {
        /// <summary>
        /// Builds the error message shown for a port string that is not a valid number.
        /// </summary>
        Func<string, string> GetPortNumberFormatErrorMessage { get; set; }
        string PasswordLabel { get; set; }
        string ServerGroupLabel { get; set; }
        string UserGroupLabel { get; set; }
        string UserName { get; set; }
        IEnumerable<string> PortNumberSettings { get; set; }
        string PortNumber { get; set; }
        Boolean PortNumberEnabled { get; set; }
        Action<string> OnPortSelectionChanged { get; set; }

        string TitleLabel { get; set; }
        string ServerLabel { get; set; }
        string PortLabel { get; set; }
        string UsernameLabel { get; set; }
        string Password { get; set; }
        string Server { get; set; }
        bool RememberPassword { get; set; }
        string PortSetting { get; set; }
    }
}
