/*
 * Implements the client side of a binary message protocol over an abstract channel. Connection
 * setup, lock checks, session closes and outgoing commands are encoded into frames and handed to
 * SendMessage, and every incoming frame is decoded by HandleReceivedMessage. Each frame begins
 * with an int message type written with BitConverter in machine byte order, and strings are an int
 * byte count followed by UTF-8 bytes. Commands are registered by command ID before sending, and
 * answers, partial answers and attachments are matched back to them by that ID; server-initiated
 * commands get handlers the same way. Blocking calls reset a ManualResetEvent, send, and wait for
 * the receive path to store the reply in a shared field and set the event, while
 * handleServiceAnswer decodes service answers into the SessionInfo dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Rennetor.Logging;
using Rennetor.NData;
using RallaVik;
using Communication.Communication;
using Rennetor.Communication.Util;

namespace Rennetor.Communication
{
    /// <summary>
    /// An abstract command manager that uses a channel (a pipe or a websocket) for communication.
    /// Handles all reads and writes to the channel.
    /// This class is thread safe but not its derivatives.
    /// <para>
    /// The derivatives may call SendMessage from within their public synchronized methods, and call HandleReceivedMessage
    /// from their message received methods, and rely on the answers coming in on the same thread
    /// they were sent from.
    /// </para>
    /// </summary>
    public abstract class ChannelBasedCommandManager : BridgeCommandManager
    {
        /// <summary>
        /// Used as the block size requested from GetAttachmentBlock, as the limit on attachment
        /// data per outgoing message, and as the starting capacity of each partial-answer buffer.
        /// </summary>
        public const int BLOCKSIZE = 1000000;

        /// <summary>
        /// Stays null until a service answer with operation 80 arrives. From then on it refers to
        /// the same dictionary as sessionInfo, so later changes made by operations 40, 70, 80 and
        /// 110 show through it.
        /// </summary>
        public Dictionary<string, object> SessionInfo { get; private set; }

        /// <summary>
        /// Message type codes, written as the first int of each frame. Codes 1, 2, 3, 100, 110 and
        /// 124 are only written by this class, and 120 is read and echoed back. The rest are only
        /// read in HandleReceivedMessage.
        /// </summary>
        private const int INITIALIZE_CONNECTION = 1;
        private const int CLIENT_COMMAND = 2;
        private const int CLIENT_COMMAND_ATTACHMENT = 3;
        private const int PARTIAL_ANSWER = 10;
        private const int ANSWER = 11;
        private const int ANSWER_ATTACHMENT = 12;
        private const int SERVER_COMMAND = 13;
        private const int SERVER_COMMAND_ATTACHMENT = 14;
        private const int SERVICE_ANSWER = 15;
        private const int ATTACHMENT_FAILURE = 100;
        private const int SERVER_INIT_FAILURE = 101;
        private const int SERVER_INIT_OK = 102;
        private const int SERVICE_INIT_OK = 103;
        private const int SERVICE_FAILURE = 104;
        private const int CHECK_SERVER_LOCKED = 110;
        private const int SERVER_LOCKED = 111;
        private const int SERVER_NOT_LOCKED = 112;
        private const int CHECK_ALIVE = 120;
        private const int SESSION_MISSING = 121;
        private const int COMMUNICATION_ERROR_ANSWER = 122;
        private const int COMMUNICATION_ERROR_SERVER_COMMAND = 123;
        private const int CLOSE_SESSION = 124;

        /// <summary>
        /// Called by InitializeConnection with the non-null failure text from SERVER_INIT_FAILURE
        /// or SERVICE_FAILURE. If an implementation returns instead of throwing,
        /// InitializeConnection goes on and returns a client type as though the connection had
        /// succeeded.
        /// </summary>
        protected abstract void ThrowInitFailException(string initFailMsg);

        /// <summary>
        /// InitializeConnection, CloseSession and SendCommand call this before they build their
        /// frames. IsServerLocked and SendCheckAlive send without calling it.
        /// </summary>
        protected abstract void WaitUntilConnected();

        /// <summary>
        /// Receives the stream's internal buffer and the count of valid bytes. The caller clears
        /// the stream right after this returns and may write into the same buffer next, so an
        /// implementation must be done with the bytes before it returns.
        /// </summary>
        protected abstract void SendMessage(byte[] bytes, int len);

        /// <summary>
        /// Invoked when the server reports SESSION_MISSING.
        /// </summary>
        protected abstract void ServerClose();
        
        
        /// <summary>
        /// Read at each wait, so a change made with SetTimeoutSettings applies to the next
        /// InitializeConnection or IsServerLocked call.
        /// </summary>
        protected TimeoutSettings timeoutSettings = TimeoutSettings.DEFAULT;

        /// <summary>
        /// Only the two static instances can exist, because the constructor is private. The third
        /// DEFAULT value, -1 milliseconds, is the infinite timeout for WaitHandle.WaitOne, so
        /// IsServerLocked waits without limit under DEFAULT and up to 10 seconds under RECONNECT.
        /// </summary>
        public class TimeoutSettings
        {
            public static readonly TimeoutSettings DEFAULT = new TimeoutSettings(
                    TimeSpan.FromSeconds(60), TimeSpan.FromSeconds(30), TimeSpan.FromMilliseconds(-1));

            public static readonly TimeoutSettings RECONNECT = new TimeoutSettings(
                    TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10));

            private readonly TimeSpan openEventTimeout;
            private readonly TimeSpan initEventTimeout;
            private readonly TimeSpan checkLockEventTimeout;

            private TimeoutSettings(TimeSpan openEventTimeout, TimeSpan initEventTimeout, TimeSpan checkLockEventTimeout)
            {
                this.openEventTimeout = openEventTimeout;
                this.initEventTimeout = initEventTimeout;
                this.checkLockEventTimeout = checkLockEventTimeout;
            }

            public TimeSpan GetOpenEventTimeout()
            {
                return openEventTimeout;
            }

            public TimeSpan GetInitEventTimeout()
            {
                return initEventTimeout;
            }

            public TimeSpan GetCheckLockEventTimeout()
            {
                return checkLockEventTimeout;
            }

        }

        /// <summary>
        /// initEvent is set for any of the four init replies, and checkLockEvent for SERVER_LOCKED
        /// or SERVER_NOT_LOCKED. Dispose sets both to release a waiting caller.
        /// </summary>
        private ManualResetEvent initEvent = new ManualResetEvent(false);
        private ManualResetEvent checkLockEvent = new ManualResetEvent(false);

        /// <summary>
        /// Built only by handleServiceAnswer. Operation 80 clears and refills it, and operations
        /// 40, 70 and 110 add to it.
        /// </summary>
        private Dictionary<string, Object> sessionInfo = new Dictionary<string, Object>();
        /// <summary>
        /// Reply fields that HandleReceivedMessage writes before it sets the matching event, and
        /// that the waiting caller reads after WaitOne returns. A non-null initFailMsg marks a
        /// failed init, and serviceReply records whether the reply was one of the service variants.
        /// </summary>
        private string initFailMsg = null;
        private bool serverLockReply = false;
        private bool serviceReply = false;

        /// <summary>
        /// Keyed by the CommandID of commands sent by SendCommand. An entry is removed once its
        /// answer and attachments are complete, or when handling an answer, attachment or service
        /// answer for it throws.
        /// </summary>
        protected IDictionary<int, CommandHandler> outgoingCommandHandlers = 
                new ConcurrentDictionary<int, CommandHandler>();
        
        /// <summary>
        /// Keyed by the ID that came with SERVER_COMMAND. An entry is added when that message
        /// arrives and removed once its answer and attachments are complete.
        /// </summary>
        private IDictionary<int, CommandHandler> incomingCommandHandlers = 
                new ConcurrentDictionary<int, CommandHandler>();
        
        /// <summary>
        /// Holds the PARTIAL_ANSWER chunks for each command ID until the ANSWER or SERVICE_ANSWER
        /// for that ID joins them into one string.
        /// </summary>
        private IDictionary<int, MemoryStream> partialAnswers = 
                new ConcurrentDictionary<int, MemoryStream>();

        /// <summary>
        /// Guards only the shared AnswerCache lookup, parse and copy in handleCommandAnswer.
        /// </summary>
        private readonly Object SyncLock = new Object();

        /// <summary>
        /// Constructs a new ChannelBasedCommandManager.
        /// </summary>
        /// <param name="singleProcess"> Command manager running in server side </param>
        /// <param name="answerHandlers"> An array of answer handlers. </param>
        /// <param name="clientBlocker"> A handler of blocked clients. </param>
        /// <param name="communicationErrorHandler"> A handler of communication errors. </param>
        public ChannelBasedCommandManager(bool singleProcess, ICommandAnswerHandler[] answerHandlers, IClientBlocker clientBlocker,
                ICommunicationErrorHandler communicationErrorHandler) 
                : base(singleProcess, answerHandlers, clientBlocker, communicationErrorHandler)
        {}

        /// <exception cref="CsException"> if there are communication errors or server fails to respond in time </exception>
        /// <returns> The possibly changed client type, should only change if client tries to connect to non-existent session. </returns>
        protected ClientType InitializeConnection(ClientType clientType)
        {
            // Both fields are cleared first, so a reply stored by an earlier call is not mistaken
            // for this one.
            this.initFailMsg = null;
            this.serviceReply = false;

            WaitUntilConnected();
            MemoryStream stream = new MemoryStream();
            // The frame is the type, then a fixed platform string, then the client type name, with
            // each string written as a byte count followed by UTF-8 bytes.
            writeInt(stream, INITIALIZE_CONNECTION);
            writeString(stream, "WINDOWS");
            writeString(stream, clientType.ToString());

            // Resets before sending so a signal left over from an earlier reply cannot satisfy
            // this wait.
            initEvent.Reset();
            send(stream);
            // The event is set by HandleReceivedMessage, so replies must be handled on another
            // thread while this one blocks. If Dispose sets the event instead, initFailMsg is
            // still null and serviceReply is still false, so the input client type comes back
            // unchanged.
            if (!initEvent.WaitOne(timeoutSettings.GetInitEventTimeout()))
            {
                throw new CsException("Failed_to_connect_to_server");
            }
            if (initFailMsg != null)
            {
                ThrowInitFailException(initFailMsg);
            }

            // A SERVICE_INIT_OK or SERVICE_FAILURE reply sets serviceReply. On success this turns
            // the result into SERVICECLIENT, whatever client type was sent.
            clientType = serviceReply ? ClientType.SERVICECLIENT : clientType;
            return clientType;
        }

        /// <summary>
        /// Close session given as parameter. No answer received after session close. Also failure is considered success.
        /// </summary>
        /// <exception cref="IOException"> if session close cannot be sent </exception>
        /// <param name="sessionToken"> session token of the session to be closed. String length must be bigger than 0 </param>
        protected void CloseSession(String sessionToken)
        {
            if (sessionToken == null)
            {
                throw new ArgumentNullException("sessionToken");
            }
            // The server sends no reply to this frame, so the method returns as soon as the frame
            // is sent.
            WaitUntilConnected();
            MemoryStream stream = new MemoryStream();
            writeInt(stream, CLOSE_SESSION);
            writeString(stream, sessionToken);
            send(stream);
        }

        /// <summary>
        /// Asks the server whether it is currently locked with a password.
        /// Locked server restricts and requires special privileges to issue commands.
        /// </summary>
        /// <returns> true iff the server is locked. </returns>
        /// <exception cref="CsException"> if there are communication errors or server fails to respond in time </exception>
        public override bool IsServerLocked()
        {
            // The event is reset before sending, so only a reply that arrives after this point can
            // end the wait. After Dispose the wait ends at once, and the last stored
            // serverLockReply is returned.
            MemoryStream stream = new MemoryStream();
            writeInt(stream, CHECK_SERVER_LOCKED);
            checkLockEvent.Reset();
            send(stream);
            if (!checkLockEvent.WaitOne(timeoutSettings.GetCheckLockEventTimeout()))
            {
                throw new CsException("Failed_to_connect_to_server");
            }
            return serverLockReply;
        }

        protected override void SendCommand(OutgoingCommandHandler commandHandler)
        {
            // The handler is registered before sending, so an answer that arrives while this
            // method is still sending can be matched. IDictionary.Add throws ArgumentException if
            // the ID is already pending, and then nothing is written.
            outgoingCommandHandlers.Add(commandHandler.Command.CommandID, commandHandler);

            WaitUntilConnected();
            MemoryStream stream = new MemoryStream(1001000);
            // The first message carries the type, the attachment count and the command text.
            // Attachment data follows in separate CLIENT_COMMAND_ATTACHMENT messages, and only
            // when the count is above zero.
            writeInt(stream, CLIENT_COMMAND);
            string[] attachments = commandHandler.Command.Attachments;
            writeInt(stream, attachments.Length);
            writeString(stream, commandHandler.Command.ToCommandString());
            // send empties the stream afterwards, so the same stream is reused for the attachment
            // messages.
            send(stream);
            if (attachments.Length > 0)
            {
                writeInt(stream, CLIENT_COMMAND_ATTACHMENT);
                writeInt(stream, commandHandler.Command.CommandID);
                // This is the size of the attachment message header: the type int and the ID int,
                // 8 bytes. The size check below subtracts it, so the header does not count toward
                // BLOCKSIZE.
                long nBytesRead = stream.Length;
                foreach (String attachmentName in attachments)
                {
                    byte[] lastBytes;
                    // Blocks are read until GetAttachmentBlock returns an empty array. The empty
                    // block is still written as a record with length 0, which marks the end of
                    // that attachment for the reader.
                    do
                    {
                        try
                        {
                            lastBytes = commandHandler.Command.GetAttachmentBlock(attachmentName, BLOCKSIZE);
                        }
                        catch (Exception)
                        {
                            //if something goes wrong with attachment handling, we can't leave the channel scrambled.
                            //erase current command and send the failure message, move further up the stack trace
                            stream.SetLength(0);
                            // The failure frame is only the type and the command ID, 8 bytes in
                            // all. The command's entry stays in outgoingCommandHandlers when the
                            // exception is rethrown.
                            writeInt(stream, ATTACHMENT_FAILURE);
                            writeInt(stream, commandHandler.Command.CommandID);
                            send(stream);
                            throw;
                        }
                        // Before adding a block that would push the data past BLOCKSIZE, the
                        // current message is closed with a 1 byte, sent, and a new header is
                        // started. Example with the name "a": for a first block of 1,000,000 bytes
                        // the check gives 8 + 1,000,000 - 8 = 1,000,000, which is not above the
                        // limit. That block is written with 10 bytes of record overhead, leaving
                        // the stream at 1,000,018 bytes. A second block of the same size gives
                        // 2,000,010, which triggers the split.
                        if ((stream.Length + lastBytes.Length - nBytesRead) > BLOCKSIZE)
                        {
                            stream.WriteByte(1);
                            send(stream);
                            writeInt(stream, CLIENT_COMMAND_ATTACHMENT);
                            writeInt(stream, commandHandler.Command.CommandID);
                        }
                        // Each record is a flag byte 0, the attachment name, the byte count and
                        // then the block.
                        stream.WriteByte(0); //still more bytes to come in this attachment, but not necessarily in this message
                        writeString(stream, attachmentName);
                        writeInt(stream, lastBytes.Length);
                        stream.Write(lastBytes, 0, lastBytes.Length);
                    } while (lastBytes.Length > 0);
                }
                // The last message of the command ends with a 1 byte after its final record, which
                // is the empty-block record of the last attachment.
                stream.WriteByte(1); //don't expect more attachments
                send(stream);
            }
        }

        private void send(MemoryStream stream)
        {
            // GetBuffer returns the internal array, which can be longer than the data, so the
            // length is passed separately. Clearing afterwards lets the caller keep writing into
            // the same stream.
            SendMessage(stream.GetBuffer(), (int)stream.Length);
            stream.SetLength(0);
        }

        protected void HandleReceivedMessage(byte[] data)
        {
            // A frame is a type int, then a command ID int for the types handled in the inner
            // switch, then a payload that depends on the type. Any exception from parsing or
            // handling, including a read past the end of data, goes to the catch below.
            int position = 0;
            CommandHandler commandHandler = null;
            int cmdID = 0;
            // This is set only for ANSWER, ANSWER_ATTACHMENT and SERVICE_ANSWER with a known ID,
            // so only those outgoing entries are removed on failure. commandHandler stays null
            // when the ID is unknown or no command applies.
            IDictionary<int, CommandHandler> commandHandlers = null;

            try
            {
                int type = readInt(data, position, out position);
                switch (type)
                {
                    // Each init reply stores serviceReply, and on failure the message, before it
                    // sets initEvent, so the waiter reads these fields only after they are
                    // written.
                    case SERVER_INIT_OK:
                        serviceReply = false;
                        initEvent.Set();
                        break;

                    case SERVER_INIT_FAILURE:
                        serviceReply = false;
                        initFailMsg = readString(data, position, out position);
                        // The text is kept non-null even when none was sent, so that
                        // InitializeConnection still sees a failure.
                        if (initFailMsg == null)
                        {
                            initFailMsg = "";
                        }
                        initEvent.Set();
                        break;

                    case SERVER_LOCKED:
                        serverLockReply = true;
                        checkLockEvent.Set();
                        break;

                    case SERVER_NOT_LOCKED:
                        serverLockReply = false;
                        checkLockEvent.Set();
                        break;

                    case CHECK_ALIVE:
                        // The liveness probe is answered with the same type code. The incoming
                        // probe has no payload beyond the type.
                        SendCheckAlive();
                        break;

                    case SESSION_MISSING:
                        ServerClose();
                        break;

                    case SERVICE_INIT_OK:
                        serviceReply = true;
                        initEvent.Set();
                        break;

                    case SERVICE_FAILURE:
                        serviceReply = true;
                        initFailMsg = readString(data, position, out position);
                        if (initFailMsg == null)
                        {
                            initFailMsg = "Service not supported by WPF GUI";
                        }
                        initEvent.Set();
                        break;

                    case COMMUNICATION_ERROR_ANSWER: //didn't find attachments for outgoing command
                        // If the handler is still registered it reaches HandleCommunicationError
                        // through the catch below. Its entry is not removed, because
                        // commandHandlers stays null. The server's text is appended to the
                        // exception message.
                        cmdID = readInt(data, position, out position);
                        if (outgoingCommandHandlers.ContainsKey(cmdID))
                        {
                            commandHandler = outgoingCommandHandlers[cmdID];
                        }
                        CsException ce = new CsException("Fatal_communication_error");
                        ce.AppendMessage(readString(data, position, out position));
                        throw ce;

                    case COMMUNICATION_ERROR_SERVER_COMMAND: //didn't find attachments for incoming command
                        // Same handling as the case above, but the lookup is among the
                        // server-initiated commands.
                        cmdID = readInt(data, position, out position);
                        if (incomingCommandHandlers.ContainsKey(cmdID))
                        {
                            commandHandler = incomingCommandHandlers[cmdID];
                        }
                        CsException ce2 = new CsException("Fatal_communication_error");
                        ce2.AppendMessage(readString(data, position, out position));
                        throw ce2;

                    default:
                        // Every remaining type carries the command ID right after the type.
                        cmdID = readInt(data, position, out position);
                        switch (type)
                        {
                            case PARTIAL_ANSWER:
                                // Chunks are only buffered here. Nothing is dispatched until the
                                // ANSWER or SERVICE_ANSWER for the same ID arrives.
                                appendPartialAnswer(data, position, cmdID);
                                break;

                            case ANSWER:
                                // This lookup only records which handler and map to clean up if
                                // handling throws. handleCommandAnswer does its own lookup and
                                // throws for an unknown ID.
                                if (outgoingCommandHandlers.ContainsKey(cmdID))
                                {
                                    commandHandlers = outgoingCommandHandlers;
                                    commandHandler = outgoingCommandHandlers[cmdID];
                                }
                                handleCommandAnswer(cmdID, data, position, outgoingCommandHandlers);
                                break;

                            case ANSWER_ATTACHMENT:
                                if (outgoingCommandHandlers.ContainsKey(cmdID))
                                {
                                    commandHandlers = outgoingCommandHandlers;
                                    commandHandler = outgoingCommandHandlers[cmdID];
                                }
                                handleAttachment(cmdID, data, position, outgoingCommandHandlers);
                                break;

                            case SERVER_COMMAND:
                                // A new handler is created for every SERVER_COMMAND. A repeated ID
                                // makes Add throw, and the new, unregistered handler is the one
                                // that reaches HandleCommunicationError.
                                commandHandler = new IncomingCommandHandler(this);
                                incomingCommandHandlers.Add(cmdID, commandHandler);
                                handleCommandAnswer(cmdID, data, position, incomingCommandHandlers);
                                break;

                            case SERVER_COMMAND_ATTACHMENT:
                                if (incomingCommandHandlers.ContainsKey(cmdID))
                                {
                                    commandHandler = incomingCommandHandlers[cmdID];
                                }
                                handleAttachment(cmdID, data, position, incomingCommandHandlers);
                                break;

                            case SERVICE_ANSWER:
                                // Service answers take the same path as ANSWER, so the parsed
                                // CommandAnswer goes to the handler like any other answer.
                                if (outgoingCommandHandlers.ContainsKey(cmdID))
                                {
                                    commandHandlers = outgoingCommandHandlers;
                                    commandHandler = outgoingCommandHandlers[cmdID];
                                }
                                handleCommandAnswer(cmdID, data, position, outgoingCommandHandlers);
                                break;

                            default:
                                throw new Exception("Unknown message type.");
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                if (commandHandlers != null && commandHandlers.ContainsKey(cmdID))
                {
                    commandHandlers.Remove(cmdID);
                }
                // Every error, including an unknown type, is handed on here rather than rethrown
                // from this method.
                HandleCommunicationError(e, commandHandler);
            }
        }

        /// <summary>
        /// Derived classes may override how the probe reply is sent. The 4-byte capacity fits the
        /// single type int.
        /// </summary>
        protected virtual void SendCheckAlive()
        {
            MemoryStream stream = new MemoryStream(4);
            writeInt(stream, CHECK_ALIVE);
            send(stream);
        }
        
        private void handleCommandAnswer(int cmdID, byte[] data, int position,
                                         IDictionary<int, CommandHandler> commandHandlers)
        {
            TimerGroup s = new TimerGroup("handleCommandAnswer");
                    // After the ID come the attachment count and then a byte count with the answer
                    // bytes. When chunks are pending, this last part is appended to them and the
                    // whole buffer is decoded at once. For example, chunks of 3 and 2 bytes plus a
                    // final 4 bytes decode as 9 bytes, so a multi-byte character split between
                    // chunks still decodes.
                    int nAttachments = readInt(data, position, out position);
        MemoryStream partialAnswer = partialAnswers.ContainsKey(cmdID) ? partialAnswers[cmdID] : null;
            string answer;
            if (partialAnswer != null)
            {
                appendPartialAnswer(data, position, cmdID);
                partialAnswers.Remove(cmdID);
                answer = stringFromBytes(partialAnswer.GetBuffer(), 0, (int)partialAnswer.Length);
            }
            else
            {
                answer = readString(data, position, out position);
            }

            CommandAnswer parsedAnswer;
            // Identical answer strings share one parsed result in the cache. The copy handed on
            // keeps changes made by one command out of the cached entry.
            lock (SyncLock)
            {
                AnswerCache cache = AnswerCache.GetInstance();
                parsedAnswer = cache.Get(answer);
                if (parsedAnswer == null) // String not found from cache
                {
                    parsedAnswer = CommandAnswerParser.parse(answer);
                    cache.Add(answer, parsedAnswer);
                }
                parsedAnswer = parsedAnswer.GetCopy(); // Need to copy because commands may modify answers
            }

            if (parsedAnswer != null)
            {
                if (commandHandlers.ContainsKey(cmdID))
                {
                    CommandHandler commandHandler = commandHandlers[cmdID];
                    commandHandler.NAttachments = nAttachments;
                    commandHandler.Answer = parsedAnswer;
                    // The handler is dispatched here only when AttachmentsStored already reports
                    // true; otherwise handleAttachment dispatches it after storing. The entry is
                    // removed before HandleAnswer, so any later message for this ID throws Unknown
                    // command ID.
                    if (commandHandler.AttachmentsStored)
                    {
                        commandHandlers.Remove(cmdID);
                        commandHandler.HandleAnswer();
                    }
                }
                else
                {
                    throw new Exception("Unknown command ID: " + cmdID);
                }
            }
            else
            {
                throw new Exception("Received unknown string.");
            }
            // The timing covers decoding, cache lookup or parse, and dispatch of the answer.
            s.Stop();
            s.Description = "(" + answer.Length + " bytes, " + nAttachments + " attachments)";
        }

        private void handleAttachment(int id, byte[] data, int position,
                                      IDictionary<int, CommandHandler> commandHandlers)
        {
            // The payload after the ID is a run of records up to the end of data: attachment ID,
            // byte count, then the bytes. Each record is handed to the handler in turn.
            while (position < data.Length)
            {
                int attachID = readInt(data, position, out position);
                int attachLength = readInt(data, position, out position);
                // Counts that are negative or larger than what is left are rejected before
                // anything is allocated, for example 12 bytes claimed with 10 remaining. The
                // exception reaches the catch in HandleReceivedMessage.
                if (attachLength < 0 || attachLength > data.Length - position)
                {
                    throw new Exception("Invalid attachment length: " + attachLength);
                }
                byte[] attachData = new byte[attachLength];
                Array.Copy(data, position, attachData, 0, attachData.Length);
                position += attachLength;

                if (commandHandlers.ContainsKey(id))
                {
                    CommandHandler commandHandler = commandHandlers[id];
                    commandHandler.StoreAttachment(attachID, attachData);
                    // This is the same completion step as in handleCommandAnswer, so an attachment
                    // that completes the set dispatches the handler here.
                    if (commandHandler.AttachmentsStored)
                    {
                        commandHandlers.Remove(id);
                        commandHandler.HandleAnswer();
                    }
                }
                else
                {
                    throw new Exception("Unknown command ID: " + id);
                }
            }
        }

        protected void HandleChannelException(Exception e)
        {
            // Only the message text is logged. The exception is not rethrown and no handler is
            // notified.
            Logger.Log("Communication exception: " + e.Message);
        }


        private void appendPartialAnswer(byte[] data, int position, int cmdID)
        {
            MemoryStream stream;
            // The first chunk for an ID creates its buffer with BLOCKSIZE capacity. Later chunks
            // append to it until handleCommandAnswer removes it.
            if (partialAnswers.ContainsKey(cmdID))
            {
                stream = partialAnswers[cmdID];
            }
            else
            {
                stream = new MemoryStream(BLOCKSIZE);
                partialAnswers.Add(cmdID, stream);
            }

            // A chunk is a byte count followed by raw bytes, the same shape as a string, so
            // handleCommandAnswer can append the final answer text with this method too.
            int length = readInt(data, position, out position);
            if (length < 0 || length > data.Length - position)
            {
                throw new Exception("Invalid partial answer length: " + length);
            }

            stream.Write(data, position, length);
        }

        private void writeInt(MemoryStream stream, int value)
        {
            // Ints are 4 bytes in machine byte order, as BitConverter gives them, so the reader at
            // the other end must use the same order.
            byte[] bytes = BitConverter.GetBytes(value);
            stream.Write(bytes, 0, bytes.Length);
        }
        private void writeString(MemoryStream stream, string value)
        {
            // The prefix counts UTF-8 bytes, not characters; "é" takes 2 bytes, so writing it
            // gives the prefix 2. A null value makes GetBytes throw ArgumentNullException.
            byte[] strBytes = Encoding.UTF8.GetBytes(value);
            writeInt(stream, strBytes.Length);
            stream.Write(strBytes, 0, strBytes.Length);
        }
        private int readInt(byte[] data, int position, out int newPosition)
        {
            // ToInt32 throws when fewer than 4 bytes remain at position. Callers let that
            // exception reach the catch in HandleReceivedMessage.
            int value = BitConverter.ToInt32(data, position);
            newPosition = position + sizeof(int);
            return value;
        }
        private string readString(byte[] data, int position, out int newPosition)
        {
            int strPos;
            // The new position skips the 4-byte prefix and strLen bytes. A negative or too-large
            // strLen makes GetString throw.
            int strLen = readInt(data, position, out strPos);
            string value = stringFromBytes(data, strPos, strLen);
            newPosition = strPos + strLen;
            return value;
        }
        private string stringFromBytes(byte[] data, int strPos, int strLen)
        {
            return Encoding.UTF8.GetString(data, strPos, strLen);
        }

        /// <summary>
        /// Decodes the JSON map of a service answer and updates sessionInfo according to the
        /// operation ID. Every non-SUCCESS result, and every operation ID not listed below, ends in
        /// an exception.
        /// </summary>
        public void handleServiceAnswer(CommandAnswer answer)
        {
            if (answer == null)
            {
                Exception exception = new Exception("Server_communication_failure");
                throw exception;
            }
            else
            {
                switch (answer.ServiceAnswerEnumValue())
                {
                    case ServiceAnswerType.SUCCESS:
                        Dictionary<string, object> answerAsMap = JSONConverter.fromJSON(answer.Jsonmap);
                        // The operation ID arrives as a string. int.Parse throws FormatException
                        // for non-numeric text, and a missing key throws KeyNotFoundException.
                        int answerID = int.Parse((string)answerAsMap["operationid"]);
                        switch (answerID)
                        {
                            case 10: //without uri
                            case 20: //with uri
                            case 30: //with uri and description
                                break;
                            case 40: //list server info
                                // This needs both lists created by an earlier operation 80;
                                // without them the lookup throws KeyNotFoundException, which the
                                // catch below does not take because it only catches CsException.
                                // Each server added also gets one description, real or
                                // placeholder.
                                if (answerAsMap.Keys.Contains("uri"))
                                {
                                    string uri = (string)answerAsMap["uri"];
                                    try
                                    {
                                        ((List<string>)sessionInfo["availableServers"]).Add(uri);
                                        if (answerAsMap.Keys.Contains("description"))
                                        {
                                            ((List<string>)sessionInfo["availableServerDescriptions"]).Add((string)answerAsMap["description"]);
                                        }
                                        else
                                        {
                                            ((List<string>)sessionInfo["availableServerDescriptions"]).Add("Description missing");
                                        }
                                    }
                                    catch (CsException)
                                    {
                                    }
                                }
                                break;
                            case 50: //without uri
                                break;
                            case 60: //without uri
                                break;
                            case 70: //set server uri
                                if (sessionInfo.ContainsKey("currentServerUri"))
                                {
                                    // The raw JSON value is stored as it is, so it need not be a
                                    // string.
                                    sessionInfo["currentServerUri"] = answerAsMap["uri"];
                                }
                                else
                                {
                                    sessionInfo.Add("currentServerUri", answerAsMap["uri"]);
                                }
                                break;
                            case 80: //fetch servers info
                                // Clearing drops keys from earlier answers, including
                                // currentServerUri, uploadedApplicationId and applicationuri,
                                // before the dictionary is rebuilt.
                                sessionInfo.Clear();
                                // Only the exact text "TRUE" counts, so "true" gives false, and a
                                // missing key throws KeyNotFoundException.
                                sessionInfo.Add("canRedirect", "TRUE".Equals(answerAsMap["canredirect"]));
                                sessionInfo.Add("canTunnel", "TRUE".Equals(answerAsMap["cantunnel"]));
                                sessionInfo.Add("availableServers", new List<string>());
                                sessionInfo.Add("availableServerDescriptions", new List<string>());
                                
                                // Values that are not lists become empty lists and non-string
                                // entries are skipped, so both lists hold only strings. A missing
                                // key still throws from the indexer.
                                List<object> availableServers = answerAsMap["availableservers"] is List<object> ?
                                        (List<object>)answerAsMap["availableservers"] : new List<object>();
                                foreach (var server in availableServers)
                                {
                                    if (server is string)
                                    {
                                        ((List<string>)sessionInfo["availableServers"]).Add((string)server);
                                    }
                                }

                                List<object> availableServerDescriptions = answerAsMap["availableserverdescriptions"]
                                        is List<object> ? (List<object>)answerAsMap["availableserverdescriptions"]
                                        : new List<object>();
                                foreach (var desc in availableServerDescriptions)
                                {
                                    if (desc is String)
                                    {
                                        ((List<string>)sessionInfo["availableServerDescriptions"]).Add((string)desc);
                                    }
                                }

                                // availableApplications is added only when the answer has the key.
                                // It holds an empty dictionary when the value is not a JSON
                                // object.
                                if (answerAsMap.Keys.Contains("applications"))
                                {
                                    sessionInfo.Add("availableApplications", answerAsMap["applications"] is
                                            Dictionary<string, object> ? (Dictionary<string, object>)
                                            answerAsMap["applications"]
                                            : new Dictionary<string, object>());
                                }

                                // The key must be present. A value that is not a string is stored
                                // as null.
                                sessionInfo.Add("currentServerUri", answerAsMap["currentserveruri"]
                                        is string ? (string)answerAsMap["currentserveruri"] : null);

                                // applicationuri is added after this assignment, but it still
                                // shows through SessionInfo because both refer to the same
                                // dictionary.
                                SessionInfo = sessionInfo;

                                if (answerAsMap.ContainsKey("applicationuri"))
                                {
                                    sessionInfo.Add("applicationuri", answerAsMap["applicationuri"]);
                                }
                                break;
                            case 90: //without uri
                                break;
                            case 92: //without uri
                                break;
                            case 100: //Client commands
                                // Both fields are parsed as ints, and none of the branches below
                                // changes any state. This operation therefore fails only when a
                                // field is missing or not numeric.
                                int subanswer_id = int.Parse((string)answerAsMap["subcommandid"]);
                                int command_target = int.Parse((string)answerAsMap["command_target"]);
                                switch (subanswer_id)
                                {
                                    case 10:
                                        if (command_target == PARTIAL_ANSWER)
                                        {
                                        }
                                        break;
                                    case 20:
                                        switch (command_target)
                                        {
                                            case 20://reset
                                            case 30://shutdown
                                                break;
                                        }
                                        break;
                                    case 30:
                                        switch (command_target)
                                        {
                                            case 10://abort
                                            case 20://pause
                                                break;
                                        }
                                        break;
                                }
                                break;
                            case 110:
                                if (answerAsMap != null)
                                {
                                    // The old entry is removed first because Add throws on an
                                    // existing key, so a second upload's ID replaces the first.
                                    if (sessionInfo.ContainsKey("uploadedApplicationId"))
                                    {
                                        sessionInfo.Remove("uploadedApplicationId");
                                    }
                                    sessionInfo.Add("uploadedApplicationId", answerAsMap["applicationid"]);
                                }
                                else
                                {
                                    //The server failed to recognise the file as a know format
                                    //Status message has already been displayed
                                }
                                break;
                            // Operation 91 is grouped with the default case and rejected like any
                            // unknown ID.
                            case 91: //without uri
                            default:
                                throw new CsException("Unknown command");
                        }
                        break;
                    // Unauthorized and failed results each throw their own CsException message
                    // key, and any other value throws a generic one.
                    case ServiceAnswerType.UNAUTHORIZED:
                        CsException e = new CsException("Not_authorized");
                        throw e;
                    case ServiceAnswerType.FAILURE:
                        CsException ex = new CsException("Server_command_failed");
                        throw ex;
                    default:
                        throw new CsException("Undefined service response");
                }
            }
        }

        public override void Dispose()
        {
            // Setting both events wakes any InitializeConnection or IsServerLocked call that is
            // waiting, and the waiter then sees whatever reply fields were last stored. Each of
            // those calls resets its event before waiting, so a call made after Dispose waits as
            // usual.
            initEvent.Set();
            checkLockEvent.Set();
        }

        public void SetTimeoutSettings(TimeoutSettings settings)
        {
            // Null is rejected, so every later wait has settings to read. The new value takes
            // effect at the next wait.
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            timeoutSettings = settings;
        }

    }
}
