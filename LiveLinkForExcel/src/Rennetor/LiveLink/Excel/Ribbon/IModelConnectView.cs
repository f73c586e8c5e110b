using System;
using System.Collections.Generic;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IModelConnectView
    {
        /// <summary>
        /// Gets or sets the title label
        /// </summary>
        string TitleLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the server label
        /// </summary>
        string ServerLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the server group label
        /// </summary> 
        string ServerGroupLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the server
        /// </summary>
        string Server
        {
            get;
            set; 
        }


        /// <summary>
        /// Gets or sets the port label
        /// </summary>
        string PortLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user name label
        /// </summary>
        string UsernameLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user group label
        /// </summary>
        string UserGroupLabel
        {
            get;
            set; 
        }

        /// <summary>
        /// Gets or sets the user name
        /// </summary>
        string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the password label
        /// </summary>
        string PasswordLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the password
        /// </summary>
        string Password
        {
            // ConnectDialog masks the typed text with the system password character.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the port number
        /// </summary>
        string PortNumber
        {
            // Held as text and not checked by the view; format checks go through
            // GetPortNumberFormatErrorMessage.
            get;
            set;
        }

        /// <summary>
        /// Gets or set the remember password flag
        /// </summary>
        bool RememberPassword
        {
            // ModelConnectController always sets this to true when binding.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the on port selection changed delegate
        /// </summary> 
        Action<string> OnPortSelectionChanged
        {
            // Called with the selected setting, or with null when nothing is selected.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the flag indicating if the port number is enabled
        /// </summary>
        bool PortNumberEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list of port number settings
        /// </summary>
        IEnumerable<string> PortNumberSettings
        {
            // Setting replaces all entries and must come before PortSetting, so that the value to
            // select is present.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the get port number format error message delegate
        /// </summary>
        Func<string, string> GetPortNumberFormatErrorMessage
        {
            // Returns the error text for the given port text. ConnectDialog calls it each time the
            // port box is validated, so it must be set by then; an empty result clears the error.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the port setting
        /// </summary>
        string PortSetting
        {
            // ConnectDialog's getter throws when nothing is selected.
            get;
            set;
        }
    }
}
