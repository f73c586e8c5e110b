/*
 * Wraps the stored user-scoped settings behind IApplicationsLaunchingSettings. Every property
 * reads and writes straight through to the shared static Settings.Default, so all instances see
 * the same values. The password is kept in the store as Base64 text encrypted for the current
 * Windows user, and is decrypted again when read. Changes stay in memory until Save is called.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Rennetor.LiveLink.ApplicationsLaunching.Interfaces;
using Rennetor.LiveLink.ApplicationsLaunching.Properties;

namespace Rennetor.LiveLink.ApplicationsLaunching
{
    /// <summary>
    /// Available to get and set:
    /// Server = "rennetor-applications-server", 
    /// Port = "2036", 
    /// Encryption = false, 
    /// RememberPassword = false, 
    /// User, 
    /// Password
    /// 
    /// Saving current settings with Save():
    /// 
    /// ApplicationsLaunchingSettings settings = new ApplicationsLaunchingSettings();
    /// if(!string.IsNullOrWhiteSpace(dialog.settings.Server))
    /// {
    ///     settings.Server = dialog.settings.Server;
    /// }
    /// if(!string.IsNullOrWhiteSpace(dialog.settings.Port))
    /// {
    ///     settings.Port = dialog.settings.Port;
    /// }
    /// settings.Encryption = dialog.settings.Encryption;
    /// settings.RememberPassword = dialog.settings.RememberPassword;
    /// if(!string.IsNullOrWhiteSpace(dialog.settings.User))
    /// {
    ///     settings.User = dialog.settings.User;
    /// }
    /// if(!string.IsNullOrWhiteSpace(dialog.settings.Password))
    /// {
    ///     settings.Password = dialog.settings.Password;
    /// }
    /// settings.Save();
    /// </summary>
    public class ApplicationsLaunchingSettings : IApplicationsLaunchingSettings
    {
        public ApplicationsLaunchingSettings()
        {
        }

        public string Server { get { return Settings.Default.Server; } set { Settings.Default.Server = value; } }
        public string Port { get { return Settings.Default.Port; } set { Settings.Default.Port = value; } }
        public bool RememberPassword { get { return Settings.Default.RememberPassword; } set { Settings.Default.RememberPassword = value; } }
        public bool Encryption { get { return Settings.Default.Encryption; } set { Settings.Default.Encryption = value; } }
        public string User { get { return Settings.Default.User; } set { Settings.Default.User = value; } }
        /// <summary>
        /// The getter decrypts the stored text and the setter encrypts the new value, so callers
        /// only ever handle the plain password.
        /// </summary>
        public string Password { get { return UnprotectPassword(Settings.Default.Password); } set { Settings.Default.Password = ProtectPassword(value); } }

        /// <summary>
        /// Null or empty passes through unchanged, so a cleared password stays empty in the store.
        /// Otherwise the UTF-8 bytes are encrypted with CurrentUser scope and no extra entropy, so
        /// only the same Windows user can read them back.
        /// </summary>
        private static string ProtectPassword(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var data = ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Null or empty is returned as it is, matching ProtectPassword.
        /// </summary>
        private static string UnprotectPassword(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            // Text that is not valid Base64, or that cannot be decrypted for this user, is
            // returned unchanged rather than throwing. A password that was never protected
            // therefore comes back as its raw text.
            try
            {
                var data = ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (CryptographicException)
            {
                return value;
            }
        }

        /// <summary>
        /// Writes the current in-memory values to the user's settings file. Nothing persists
        /// without this call.
        /// </summary>
        public void Save()
        {
            Settings.Default.Save();
        }
    }
}
