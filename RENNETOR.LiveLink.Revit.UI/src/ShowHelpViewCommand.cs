/*
 * Opens the help desk with an empty topic and reports Succeeded. Any exception is logged through
 * the optional static Logger, and Cancelled is reported instead, so a failing help call never
 * reaches the caller.
 */
using System;
using RENNETOR.LiveLink.Revit.Utils;
using RENNETOR.LiveLink.Revit.WPF;

namespace RENNETOR.LiveLink.Revit.UI
{
    public class ShowHelpViewCommand
    {
        public static Interfaces.ILogger Logger { get; set; }

        public ShowHelpViewCommand()
        {}

        public CommandResult Execute()
        {
            try
            {
                HelpContents.OpenHelpDesk("");
                return CommandResult.Succeeded;
            }
            catch (Exception exception)
            {
                if(Logger != null)
                {
                    Logger.LogException(exception);
                }
            }
            return CommandResult.Cancelled;
        }
    }
}
