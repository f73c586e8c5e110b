/*
 * Provides the texts, icons and user data that the file-lock dialog shows, and opens that dialog.
 * The constructor stores the locking user and time, which MessageLabel substitutes into a
 * localized template. Execute hands the whole object to LockDialog.
 */
using System;
using System.Drawing;
using LLutil;

namespace ExcelAddIn1
{
    public class LockSelector : ILockSelector, ICommand
    {
        private readonly ILocalisationResolver _Localisation;

        public string User { get; set; }
        public string Time { get; set; }
        public Icon FormIcon
        {
            get
            {
                return Icon.FromHandle(ExcelAddIn1.Properties.Resources.llexcel_dice.GetHicon());
            }
        }

        public Image PictureBoxImage
        {
            get
            {
                // Returns a new bitmap of the system question icon on every read.
                return SystemIcons.Question.ToBitmap();
            }
        }

        public LockType LockType { get; set; }

        #region Localised Strings

        public string Title
        {
            get
            {
                return "RENNETOR";
            }
        }

        public string MessageLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    // Placeholders #0 and #1 in the localized template are replaced by User and
                    // Time. For example, "locked by #0 at #1" with user1 and 10:15 gives "locked
                    // by user1 at 10:15".
                    return _Localisation.Localize("The_file_was_locked_by_user_user_at_time").Replace("#0", User).Replace("#1", Time);
                }
                return string.Empty;
            }
        }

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

        #endregion

        #region Controller Implementation

        /// <summary>
        /// An empty user or time is rejected the same way as null, with ArgumentNullException, so
        /// MessageLabel starts with both values to insert.
        /// </summary>
        public LockSelector(ILocalisationResolver localisation, string user, string time)
        {
            if (localisation == null) throw new ArgumentNullException("localisation");
            if (string.IsNullOrEmpty(user)) throw new ArgumentNullException("user");
            if (string.IsNullOrEmpty(time)) throw new ArgumentNullException("time");
            _Localisation = localisation;
            User = user;
            Time = time;
        }

        #endregion

        #region ILockSelector Members

        public LockResponse LockDialogResult { get; set; }

        public void Execute()
        {
            // The using body is empty, so the dialog is disposed as soon as its constructor
            // returns.
            using (new LockDialog(this))
            {
            }
        }

        #endregion
    }
}
