namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Core.Util;
    using Rennetor.LiveLink.Excel.Ribbon.Properties;

    /// <summary>
    /// Lock selector.
    /// </summary>
    public class LockSelector : ILockSelector
    {
        /// <summary>
        /// Localisation.
        /// </summary>
        private readonly ILocalisationResolver _Localisation;
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Rennetor.LiveLink.Excel.Ribbon.LockSelector"/> class.
        /// </summary>
        /// <param name="localisation">
        /// Localisation.
        /// </param>
        /// <param name="user">
        /// User.
        /// </param>
        /// <param name="time">
        /// Time.
        /// </param>
        public LockSelector(ILocalisationResolver localisation, string user, string time)
        {
            // Validate
            if (localisation == null)
            {
                throw new System.ArgumentNullException("localisation");
            }

            // Empty strings are rejected as well as null, because both values are inserted into
            // the lock message.
            if (string.IsNullOrEmpty(user))
            {
                throw new System.ArgumentNullException("user");
            }

            if (string.IsNullOrEmpty(time))
            {
                throw new System.ArgumentNullException("time");
            }

            // Assign
            _Localisation = localisation;
            User = user;
            Time = time;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the user currently locking the file.
        /// </summary>
        /// <value>
        /// User name.
        /// </value>
        public string User { get; set;}

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        /// <value>
        /// Time.
        /// </value>
        public string Time { get; set;}

        /// <summary>
        /// Gets the icon.
        /// </summary>
        public System.Drawing.Icon FormIcon
        {
            get
            {
                return System.Drawing.Icon.FromHandle(Resources.llexcel_dice.GetHicon());
            }
        }

        /// <summary>
        /// Gets the image in the picturebox.
        /// </summary>
        public System.Drawing.Image PictureBoxImage
        {
            get
            {
                // A new bitmap is made from the system question icon on every read.
                return System.Drawing.SystemIcons.Question.ToBitmap();
            }
        }

        /// <summary>
        /// Gets or sets the type of the lock.
        /// </summary>
        /// <value>
        /// The type of the lock.
        /// </value>
        public LockType LockType { get; set;}

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title
        {
            get
            {
                // The title is a fixed string and is not localized.
                return "RENNETOR";
            }
        }

        /// <summary>
        /// Gets text on label.
        /// </summary>
        public string MessageLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    // The localized text holds the placeholders #0 and #1, replaced by the user
                    // and time; for example "Locked by #0 at #1" becomes "Locked by A at 10:00".
                    return _Localisation.Localize("The_file_was_locked_by_user_user_at_time").Replace("#0", User).Replace("#1", Time);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on open as readonly button.
        /// </summary>
        public string OpenReadOnlyButton
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Open_as_read-only");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on reset and open button.
        /// </summary>
        public string ResetOpenButton
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Reset_lock_and_open");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on cancel button.
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Cancel");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the lock dialog result.
        /// </summary>
        /// <value>
        /// The lock dialog result.
        /// </value>
        public LockResponse LockDialogResult { get; set;}
        #endregion

        #region Member functions
        /// <summary>
        /// Execute this instance.
        /// </summary>
        public void Execute()
        {
            // The dialog writes the button pressed to LockDialogResult.
            using (var dialog = new LockDialog(this))
            {
                dialog.ShowDialog();
            }
        }
        #endregion
    }
}
