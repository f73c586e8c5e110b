using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Communication.Communication;
using Rennetor.Command;
using Rennetor.Communication;
using Rennetor.NData;

namespace Rennetor.CommunicationUtil
{
    /// <summary>
    /// The client services every desktop connection offers the server: the server's file requests
    /// go to the FileManager and its CAD operations to the CAD operation handler. GUI data and
    /// errors are left to the other answer handlers.
    /// </summary>
    public class CommonCommandAnswerHandler : ICommandAnswerHandler
    {
        private readonly FileManager fileManager;
        private readonly ICadOperation cadOperation;

        public CommonCommandAnswerHandler(FileManager fileManager, ICadOperation cadOperation)
        {
            this.fileManager = fileManager;
            this.cadOperation = cadOperation;
        }

        /// <summary>
        /// Requests are served off the receiving thread, since serving them runs commands whose
        /// answers arrive on that thread.
        /// </summary>
        public void HandleServerCommand(CommandAnswer data)
        {
            if (data.FileTransfer != null)
            {
                NFileTransfer request = data.FileTransfer;
                Task.Run(() => fileManager.HandleFileTransfer(request));
            }
            if (data.CadOperation != null && cadOperation != null)
            {
                NCadOperation operation = data.CadOperation;
                Task.Run(() => cadOperation.HandleOperation(operation));
            }
        }

        public void HandleConnection(CommandAnswer data)
        {
        }

        public void QueueAnswer(CommandAnswer data)
        {
        }

        public void HandleEventData(BridgeCommand command, CommandAnswer data)
        {
        }

        public void HandleServerLocked(BridgeCommand command, NServerLockedInfo lockedInfo, bool runAndWait)
        {
        }

        public void HandleConflict(List<NConflict> conflicts)
        {
        }

        public void HandleLowPriorityError(BridgeCommand command, Exception exception)
        {
        }
    }
}
