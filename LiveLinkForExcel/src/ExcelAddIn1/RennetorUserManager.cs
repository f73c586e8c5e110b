using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;

using CDU = VelteLix.Engine.CommonDialogUtility;
using RallaVik;

namespace ExcelAddIn1
{
    /// <summary>
    /// This class is intended to consolidate the functions for handling users and passwords.
    /// </summary>
    public class RennetorUserManager : IRennetorUserManager
    {
        /// <summary>
        /// We will keep the users username and encrypted password in a persistent file.
        /// </summary>
        private readonly FileUserManager _FileUserManager;

        /// <summary>
        /// Access to last username
        /// </summary>
        public string Username { get; private set; }

        /// <summary>
        /// Access to the last password corresponding to the last username.
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public RennetorUserManager()
        {
            _FileUserManager = new FileUserManager();
            SetUser();
        }

        /// <summary>
        /// For the moment just return the first stored user (if any).
        /// </summary>
        private void SetUser()
        {
            // Both are empty when no user is stored, never null.
            Username = string.Empty;
            Password = string.Empty;
            if (_FileUserManager.UserToPassword.Count > 0)
            {
                // Only the first entry in the dictionary's enumeration order is taken. Dictionary
                // gives no ordering guarantee, so which user is taken with several stored users is
                // not defined.
                Dictionary<string, string>.Enumerator enumerator = _FileUserManager.UserToPassword.GetEnumerator();
                enumerator.MoveNext();
                Username = enumerator.Current.Key;
                Password = enumerator.Current.Value;
            }
        }

        /// <summary>
        /// Set the user credentials for the RENNETOR server.
        /// </summary>
        /// <param name="username">The RENNETOR Java AppServer user name.</param>
        /// <param name="password">The cleartext password which is stored in its encrypted version.</param>
        public void SetUserData(string username, string password)
        {
            // A null password throws here, before anything is stored.
            string hashedPassword = new string(SecurityUtil.Encrypt(password.ToCharArray()));
            Dictionary<string, string> dictionary = _FileUserManager.UserToPassword;
            // Insert or overwrite
            if (dictionary.ContainsKey(username))
                dictionary.Remove(username);
            // Removing the key first makes Add act as an insert or overwrite without a
            // duplicate-key exception. Each call saves the whole file.
            dictionary.Add(username, hashedPassword);
            _FileUserManager.Save();
            Username = username;
            Password = hashedPassword;
        }
        
        /// <summary>
        /// Set the user credentials for the RENNETOR server.
        /// </summary>
        /// <param name="username">The RENNETOR Java AppServer user name.</param>
        /// <param name="passwordHash">The version of password hash which is stored directly.</param>
        public void SetUserDataHash(string username, string passwordHash)
        {
            // The value is stored as given, without encryption, so the caller must pass an already
            // encrypted value.
            string hashedPassword = passwordHash;
            Dictionary<string, string> dictionary = this._FileUserManager.UserToPassword;
            // Insert or overwrite
            if (dictionary.ContainsKey(username))
                dictionary.Remove(username);
            dictionary.Add(username, hashedPassword);
            this._FileUserManager.Save();
            Username = username;
            Password = hashedPassword;
        }
    }
}
