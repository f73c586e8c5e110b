using System;
using Rennetor.LiveLink.ApplicationsLaunching;

namespace RENNETOR.LiveLink.Revit.UI
{
	public class RunApplicationCommand
	{
		public static Interfaces.ILogger Logger { get; set; }
		public static Interfaces.IRennetorPaths RennetorPaths { get; set; }

		public RunApplicationCommand()
		{
		}

		public CommandResult Execute()
		{
			try
			{
				// The launch is passed CsRoot and null; RennetorPaths must be set or the call
				// throws and is logged as Cancelled.
				ApplicationsUtil.RunMphApplication(RennetorPaths.CsRoot, null);
				return CommandResult.Succeeded;
			}
			catch (Exception exception)
			{
				if (Logger != null)
				{
					Logger.LogException(exception);
				}
			}
			return CommandResult.Cancelled;
		}
	}
}
