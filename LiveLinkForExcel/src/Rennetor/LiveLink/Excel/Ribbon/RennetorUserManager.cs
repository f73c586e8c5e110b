using System.Collections.Generic;
using RallaVik;
using Rennetor.LiveLink.Excel.Core;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Implementation of the IRennetorUserManager interface.
    /// 
    /// Manages username, password and password hash used for connecting the RENNETOR Server
    /// </summary>
    public class RennetorUserManager : IRennetorUserManager
    {
        private readonly FileUserManager _FileUserManager;
        
        /// <summary>
        /// Gets the username.
        /// </summary>
        public string Username { get; private set; }

        /// <summary>
        /// Gets the password.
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
        /// Sets the user.
        /// </summary>
        private void SetUser()
        {
            Username = string.Empty;
            Password = string.Empty;

            // With several stored users only the first one enumerated is used; with none, both
            // values stay empty.
            if (_FileUserManager.UserToPassword.Count > 0)
            {
                Dictionary<string, string>.Enumerator enumer = _FileUserManager.UserToPassword.GetEnumerator();
                enumer.MoveNext();
                Username = enumer.Current.Key;
                Password = enumer.Current.Value;
            } 
        }

        /// <summary>
        /// Sets the username and password within the dictionary of the FileUserManager object.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public void SetUserData(string username, string password)
        {
            // Stores the encrypted form, never the plain password. A null password throws here
            // before anything is stored.
            string encryptedPassword = new string(SecurityUtil.Encrypt(password.ToCharArray()));

            var dict = _FileUserManager.UserToPassword;
            // Remove then Add replaces any earlier entry, so each username appears only once; Save
            // persists at once.
            if (dict.ContainsKey(username))
            {
                dict.Remove(username);
            }

            dict.Add(username, encryptedPassword);
            _FileUserManager.Save();
            Username = username;
            Password = encryptedPassword;
        }

        /// <summary>
        /// Sets the username and passwordHash within the dictionary of the FileUserManager object.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="passwordHash"></param>
        public void SetUserDataHash(string username, string passwordHash)
        {
            var dictUserToPass = _FileUserManager.UserToPassword;
            if (dictUserToPass.ContainsKey(username))
            {
                dictUserToPass.Remove(username);
            }

            dictUserToPass.Add(username, passwordHash);
            _FileUserManager.Save();
            Username = username;
            Password = passwordHash;
        }
    }
}
