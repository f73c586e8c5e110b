// Stand-in for the solver server (not to be had here): asks the client for a file service and
// collects the client's FILETRANSFER commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Rennetor.NData;

namespace RennetorServer
{
    /// <summary>
    /// Sends the request (an NFileTransfer) as a server command, then answers the client's
    /// FILETRANSFER commands until one is marked Done: data the client sends under a ServerPath is
    /// written to that file, and a request with a BlockSize is answered with the next block of the
    /// file at ServerPath (NFileDataBlock, binary ID 1).
    /// </summary>
    public class ClientFileTransfer
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromMinutes(5);

        private readonly ManualResetEvent done = new ManualResetEvent(false);
        private readonly HashSet<string> written = new HashSet<string>();
        private readonly Dictionary<string, long> readOffsets = new Dictionary<string, long>();
        private ClientCommand last;

        /// <summary>The parameters of the client's last command, the one marked Done.</summary>
        public static Dictionary<string, string[]> Run(Connection connection, NFileTransfer request)
        {
            var transfer = new ClientFileTransfer();
            connection.FileTransfer = transfer;
            try
            {
                connection.SendServerCommand(new CommandAnswer { FileTransfer = request });
                if (!transfer.done.WaitOne(Timeout) || transfer.last == null)
                    throw new CommandException("The client did not complete the file transfer");
                return transfer.last.Parameters;
            }
            finally
            {
                connection.FileTransfer = null;
            }
        }

        public CommandAnswer Handle(ClientCommand command)
        {
            var answer = new CommandAnswer();
            string serverPath = command.Get("ServerPath");
            MemoryStream data;
            int blockSize;
            if (serverPath != null && command.Attachments.TryGetValue("Data", out data))
            {
                using (var file = new FileStream(serverPath, written.Add(serverPath) ? FileMode.Create : FileMode.Append))
                    data.WriteTo(file);
            }
            else if (serverPath != null && int.TryParse(command.Get("BlockSize"), out blockSize) && blockSize > 0)
            {
                long offset;
                readOffsets.TryGetValue(serverPath, out offset);
                byte[] block;
                using (var file = new FileStream(serverPath, FileMode.Open, FileAccess.Read))
                {
                    file.Position = offset;
                    block = new byte[Math.Min(blockSize, file.Length - offset)];
                    file.Read(block, 0, block.Length);
                }
                readOffsets[serverPath] = offset + block.Length;
                answer.FileTransfer = new NFileDataBlock { BinaryID = 1 };
                if (block.Length > 0)
                    command.AnswerAttachments.Add(new KeyValuePair<int, byte[]>(1, block));
            }
            if (command.GetBool("Done"))
            {
                last = command;
                done.Set();
            }
            return answer;
        }

        /// <summary>The connection is gone: Run stops waiting.</summary>
        public void Cancel()
        {
            done.Set();
        }
    }
}
