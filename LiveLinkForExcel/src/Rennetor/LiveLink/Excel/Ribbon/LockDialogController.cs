/*
 * Links a lock dialog view to a LockSelector command. On construction it copies the command's
 * title, texts, image, icon, lock type, user and time into the view. Each button handler copies
 * the view's LockDialogResult back to the command. The command is typed as ICommand but every
 * method casts it to LockSelector, so a LockSelector must be passed.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class LockDialogController : IFormController
    {
        private readonly ILockDialogView _View;
        private readonly ICommand _Command;

        public LockDialogController(ILockDialogView view, ICommand command)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            _View = view;
            _Command = command;

            // Bind runs from the constructor, so the view is filled as soon as the controller
            // exists.
            Bind();
        }

        public void Bind()
        {
            var command = _Command as LockSelector;
            _View.Title = command.Title;
            _View.MessageLabel = command.MessageLabel;
            _View.OpenReadOnlyButton = command.OpenReadOnlyButton;
            _View.PictureBoxImage = command.PictureBoxImage;
            _View.ResetOpenButton = command.ResetOpenButton;
            _View.LockType = command.LockType;
            _View.FormIcon = command.FormIcon;
            _View.CancelButtonText = command.CancelButtonText;
            _View.User = command.User;
            _View.Time = command.Time;
        }

        public void OnReadOnlyButtonClick()
        {
            var command = _Command as LockSelector;
            // All three handlers perform the same copy. The view's LockDialogResult is the value
            // that tells the command which button was pressed.
            command.LockDialogResult = _View.LockDialogResult;
        }

        public void OnResetOpenButtonClick()
        {
            var command = _Command as LockSelector;
            command.LockDialogResult = _View.LockDialogResult;
        }

        public void OnCancelButtonClick()
        {
            var command = _Command as LockSelector;
            command.LockDialogResult = _View.LockDialogResult;
        }

    }
}
