/*
 * Runs the injected command to show the server view and turns its outcome into a CommandResult.
 * The result is Succeeded when the command returns and Cancelled when it throws. On a throw, the
 * exception is logged through the static Logger if one has been set.
 */
namespace RENNETOR.LiveLink.Revit.UI
{
    using System;
    using RENNETOR.LiveLink.Revit.Interfaces;

    public class ShowRennetorServerViewCommand
    {
        private readonly IShowRennetorServerViewExternalCommand _command;

        public ShowRennetorServerViewCommand(IShowRennetorServerViewExternalCommand command)
        {
            this._command = command;
        }

        /// <summary>
        /// Static, so it is shared by every instance; while it is null, failures go unlogged.
        /// </summary>
        public static ILogger Logger { get; set; }

        public CommandResult Execute()
        {
            try
            {
                this._command.ShowRennetorServerView();
                return CommandResult.Succeeded;
            }
            catch (Exception ex)
            {
                if (Logger != null)
                {
                    Logger.LogException(ex);
                }
            }

            // Reached only after an exception has been caught, so no failure propagates to the
            // caller.
            return CommandResult.Cancelled;
        }
    }
}
