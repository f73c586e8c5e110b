using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// The implementation of the Status Form used to display the return
    /// status of the Solver
    /// </summary>
    public class StatusFormController : IFormController
    {
        /// <summary>
        /// The Status Form constructor
        /// </summary>
        /// <param name="status">An interface providing implementation of the IStatus Form</param>
        /// <param name="command">The Command interface</param>
        public StatusFormController(IStatusView status, ICommand command)
        {
            if (status == null)
            {
                throw new ArgumentNullException("status");
            }
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            _Status = status;
            _Command = command;
            // Binding in the constructor means the view is filled as soon as the controller
            // exists.
            Bind();
        }
        /// <summary>
        /// Binds the ModelStatus Data to the Status Form controls
        /// </summary>
        public void Bind()
        {
            // The command must be a ModelStatus; any other ICommand makes this cast yield null and
            // the next line throw.
            var statusCommand = _Command as ModelStatus;
            _Status.TableData = statusCommand.GetStatusData();
            _Status.Title = statusCommand.Title;
            _Status.Description = statusCommand.Description;
            _Status.Image = statusCommand.Image;
            _Status.FormIcon = statusCommand.FormIcon;
            _Status.Label = statusCommand.Label;
            _Status.OkButton = statusCommand.OkButton;
            _Status.PortLabel = statusCommand.GetPortLabel();
            _Status.ServerLabel = statusCommand.GetServerLabel();
        }
        /// <summary>
        /// An instance variable holding an implementation of the Status Form
        /// </summary>
        readonly IStatusView _Status;
        /// <summary>
        /// An instance variable holding an implementation of the Command
        /// </summary>
        readonly ICommand _Command;
    }
}
