// Stand-in for the solver server (not to be had here): the server end of the message framing
// that 001's ChannelBasedCommandManager speaks.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Rennetor.NData;

namespace RennetorServer
{
    /// <summary>
    /// One client connection. Each message starts with its type as a 4-byte little-endian
    /// integer; strings are a 4-byte byte count and UTF-8. The reader thread assembles commands
    /// with their attachments; commands run one at a time on a worker thread, except FILETRANSFER
    /// commands, which are answered on the reader thread so that a command may wait for the
    /// client's files (ClientFileTransfer).
    /// </summary>
    public class Connection
    {
        // The message types of ChannelBasedCommandManager.
        private const int INITIALIZE_CONNECTION = 1;
        private const int CLIENT_COMMAND = 2;
        private const int CLIENT_COMMAND_ATTACHMENT = 3;
        private const int ANSWER = 11;
        private const int ANSWER_ATTACHMENT = 12;
        private const int SERVER_COMMAND = 13;
        private const int SERVER_COMMAND_ATTACHMENT = 14;
        private const int ATTACHMENT_FAILURE = 100;
        private const int SERVER_INIT_OK = 102;
        private const int CHECK_SERVER_LOCKED = 110;
        private const int SERVER_LOCKED = 111;
        private const int SERVER_NOT_LOCKED = 112;
        private const int CHECK_ALIVE = 120;
        private const int SESSION_MISSING = 121;
        private const int CLOSE_SESSION = 124;
        private const int BLOCKSIZE = 1000000;

        private readonly Server server;
        private readonly WebSocketChannel channel;
        private readonly Dictionary<int, ClientCommand> pendingCommands = new Dictionary<int, ClientCommand>();
        private readonly BlockingCollection<ClientCommand> queue = new BlockingCollection<ClientCommand>();
        private readonly object sendLock = new object();
        private int nextServerCommandID;

        public Session Session { get; set; }
        public string ClientType { get; private set; }
        /// <summary>The file service that waits for the client's FILETRANSFER commands, if any.</summary>
        public ClientFileTransfer FileTransfer { get; set; }

        public Connection(Server server, WebSocketChannel channel)
        {
            this.server = server;
            this.channel = channel;
        }

        /// <summary>Reads messages until the client closes; runs on the connection's own thread.</summary>
        public void Run()
        {
            var worker = new Thread(() =>
            {
                foreach (ClientCommand command in queue.GetConsumingEnumerable())
                    SendAnswer(command, server.Dispatcher.Run(command));
            }) { IsBackground = true };
            worker.Start();
            try
            {
                byte[] message;
                while ((message = channel.ReadMessage()) != null)
                    HandleMessage(message);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Connection closed: " + e.Message);
            }
            finally
            {
                queue.CompleteAdding();
                if (FileTransfer != null)
                    FileTransfer.Cancel();
                server.Remove(this);
                channel.Dispose();
            }
        }

        private void HandleMessage(byte[] data)
        {
            var reader = new BinaryReader(new MemoryStream(data));
            int type = reader.ReadInt32();
            switch (type)
            {
                case INITIALIZE_CONNECTION:
                    ReadString(reader); // the client's platform
                    ClientType = ReadString(reader);
                    Send(SERVER_INIT_OK);
                    break;
                case CLIENT_COMMAND:
                    int nAttachments = reader.ReadInt32();
                    ClientCommand command = ClientCommand.Parse(ReadString(reader));
                    command.NAttachments = nAttachments;
                    command.Connection = this;
                    if (nAttachments == 0)
                        Dispatch(command);
                    else
                        pendingCommands[command.CommandID] = command;
                    break;
                case CLIENT_COMMAND_ATTACHMENT:
                    ReadAttachments(reader, pendingCommands[reader.ReadInt32()]);
                    break;
                case ATTACHMENT_FAILURE:
                    pendingCommands.Remove(reader.ReadInt32());
                    break;
                case CHECK_SERVER_LOCKED:
                    Send(server.IsLockedFor(this) ? SERVER_LOCKED : SERVER_NOT_LOCKED);
                    break;
                case CHECK_ALIVE:
                    if (Session != null && Session.Closed)
                        Send(SESSION_MISSING);
                    break;
                case CLOSE_SESSION:
                    server.CloseSession(ReadString(reader));
                    break;
                default:
                    Console.Error.WriteLine("Unknown message type " + type);
                    break;
            }
        }

        /// <summary>
        /// Entries of a 0 marker, the attachment name, a length and the bytes, until a 1 marker;
        /// an empty block ends one attachment.
        /// </summary>
        private void ReadAttachments(BinaryReader reader, ClientCommand command)
        {
            while (reader.BaseStream.Position < reader.BaseStream.Length && reader.ReadByte() == 0)
            {
                string name = ReadString(reader);
                byte[] block = reader.ReadBytes(reader.ReadInt32());
                MemoryStream attachment;
                if (!command.Attachments.TryGetValue(name, out attachment))
                    command.Attachments[name] = attachment = new MemoryStream();
                attachment.Write(block, 0, block.Length);
                if (block.Length == 0)
                    command.CompletedAttachments++;
            }
            if (command.CompletedAttachments == command.NAttachments)
            {
                pendingCommands.Remove(command.CommandID);
                Dispatch(command);
            }
        }

        private void Dispatch(ClientCommand command)
        {
            if (command.Type == "FILETRANSFER")
            {
                ClientFileTransfer transfer = FileTransfer;
                SendAnswer(command, transfer != null ? transfer.Handle(command) : new CommandAnswer());
            }
            else if (!queue.IsAddingCompleted)
            {
                queue.Add(command);
            }
        }

        public void SendAnswer(ClientCommand command, CommandAnswer answer)
        {
            Send(ANSWER, ANSWER_ATTACHMENT, command.CommandID, answer, command.AnswerAttachments);
        }

        /// <summary>A command from the server to the client, answered by the client's handlers.</summary>
        /// <summary>
        /// A server command the client serves in the background (file requests, CAD operations)
        /// unless it is marked otherwise.
        /// </summary>
        public void SendServerCommand(CommandAnswer command)
        {
            if (command.CommandType == null)
                command.CommandType = ServerCommandType.BACKGROUND.ToString();
            Send(SERVER_COMMAND, SERVER_COMMAND_ATTACHMENT, Interlocked.Increment(ref nextServerCommandID), command,
                new List<KeyValuePair<int, byte[]>>());
        }

        /// <summary>
        /// The answer text, then each attachment in blocks of its binary ID, length and bytes,
        /// ended by an empty block.
        /// </summary>
        private void Send(int type, int attachmentType, int id, CommandAnswer answer, List<KeyValuePair<int, byte[]>> attachments)
        {
            lock (sendLock)
            {
                var message = new MemoryStream();
                var writer = new BinaryWriter(message);
                writer.Write(type);
                writer.Write(id);
                writer.Write(attachments.Count);
                WriteString(writer, AnswerWriter.Write(answer));
                Send(message);
                foreach (KeyValuePair<int, byte[]> attachment in attachments)
                {
                    int offset = 0;
                    do
                    {
                        int length = Math.Min(BLOCKSIZE, attachment.Value.Length - offset);
                        writer.Write(attachmentType);
                        writer.Write(id);
                        writer.Write(attachment.Key);
                        writer.Write(length);
                        writer.Write(attachment.Value, offset, length);
                        Send(message);
                        offset += length;
                        if (length == 0)
                            break;
                    } while (true);
                }
            }
        }

        private void Send(int type)
        {
            channel.Send(BitConverter.GetBytes(type), 0, 4);
        }

        private void Send(MemoryStream message)
        {
            channel.Send(message.GetBuffer(), 0, (int)message.Length);
            message.SetLength(0);
        }

        private static string ReadString(BinaryReader reader)
        {
            return Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        }

        private static void WriteString(BinaryWriter writer, string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }
    }
}
