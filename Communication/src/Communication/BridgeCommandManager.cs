/*
 * Sends commands to a server through two FIFO lanes, one for blocking and one for non-blocking
 * commands, and routes each answer to the registered answer handlers, the client blocker and the
 * error handler. Run(command) queues a command; the head of a lane is sent on a BackgroundWorker,
 * and when it completes the lane pops it and starts the next one. RunAndWait sends a command on
 * the calling thread and returns its answer, and coordinates with asynchronous blocking commands
 * through two manual-reset events. Commands given with a responder are deferred until both lanes
 * are empty and then run one after another. Subclasses supply the transport in SendCommand; the
 * sending thread stays blocked until HandleAnswer is called on the handler, directly or through
 * HandleCommunicationError.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Linq;

using Rennetor.Command;
using Rennetor.NData;
using RallaVik;

namespace Rennetor.Communication
{
    public abstract class BridgeCommandManager : IBridgeCommandManager, IDisposable
    {
        /// <summary>
        /// FIFO for one lane in which the head is the command currently being run; a command stays
        /// queued until its completion pops it. mergedCounters holds, for each positive
        /// MessageMergeId, how many queued commands carry that id, so a run of merged commands can
        /// be collapsed to its last member.
        /// </summary>
        public class CommandQueue
        {
            /// <summary>
            /// Guards both the queue and mergedCounters, which must change together.
            /// </summary>
            private object lockObj = new object();
            private Queue<BridgeCommand> commands = new Queue<BridgeCommand>();
            private Dictionary<int, int> mergedCounters = new Dictionary<int, int>();

            // Pop and return the next command in queue, don't pop merged commands unless they are the last merged one
            // This is done in order to enable the paramBuilder.GetBestLayoutIndex to get info from orphaned commands
            // of the premerged merged build commands
            public BridgeCommand PopAndPeekNextInQueue()
            {
                lock (lockObj)
                {
                    // The head is the command that has just finished, so it is removed before
                    // looking for the next one.
                    if (commands.Count > 0)
                    {
                        InternalPop(commands.Peek());
                    }
                    // Example: head A finishes and three commands with merge id 7 follow, counter
                    // 3. A is popped; the first 7 is dropped (3 to 2), the second is dropped (2 to
                    // 1), and the third is returned because its counter is 1. A command whose id
                    // is zero or below is returned as is.
                    while (commands.Count > 0)
                    {
                        BridgeCommand command = commands.Peek();
                        if (command.MessageMergeId > 0 && mergedCounters[command.MessageMergeId] != 1)
                        {
                            InternalPop(command);
                        }
                        else
                        {
                            return command;
                        }
                    }
                    // Null tells the completing command that nothing is left to start in this
                    // lane.
                    return null;
                }
            }

            // Return the command at the head of the queue without popping it, or null when empty
            public BridgeCommand PeekNextInQueue()
            {
                lock (lockObj)
                {
                    return commands.Count > 0 ? commands.Peek() : null;
                }
            }

            /// <summary>
            /// Returns true when the lane was empty before this command, meaning nothing is running
            /// in it and the caller must start the command; otherwise the completion of the current
            /// head reaches it later.
            /// </summary>
            public bool AddToQueue(BridgeCommand command)
            {
                bool empty = false;
                lock (lockObj)
                {
                    empty = (commands.Count == 0);
                    commands.Enqueue(command);
                    command.EnqueueTimeStamp = DateTime.UtcNow;
                    IncreaseCounter(command.MessageMergeId);
                }
                return empty;
            }

            public bool IsEmpty()
            {
                lock (lockObj)
                {
                    return (commands.Count == 0);
                }
            }

            /// <summary>
            /// Dequeues the head while decrementing the counter of the given command's merge id, so
            /// callers pass the current head.
            /// </summary>
            private void InternalPop(BridgeCommand command)
            {
                DecreaseCounter(command.MessageMergeId);
                commands.Dequeue();
            }

            /// <summary>
            /// Ids of zero or below mean the command is not merged and are not counted.
            /// </summary>
            private void IncreaseCounter(int id)
            {
                if (id > 0)
                {
                    int counter = 0;
                    if (!mergedCounters.TryGetValue(id, out counter))
                    {
                        mergedCounters.Add(id, 1);
                    }
                    else
                    {
                        counter++;
                        mergedCounters[id] = counter;
                    }
                }
            }

            /// <summary>
            /// The entry is removed when it reaches zero, so the map only holds ids still present
            /// in the queue; an id with no entry is ignored.
            /// </summary>
            private void DecreaseCounter(int id)
            {
                if (id > 0)
                {
                    int counter = 0;
                    if (mergedCounters.TryGetValue(id, out counter))
                    {
                        counter--;
                        if (counter > 0)
                        {
                            mergedCounters[id] = counter;
                        }
                        else
                        {
                            mergedCounters.Remove(id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// State of one exchange shared between the transport and the manager: the answer being
        /// filled, the expected attachment count and the FatalError flag that stops the answer from
        /// being processed.
        /// </summary>
        protected abstract class CommandHandler
        {
            protected BridgeCommandManager cmdManager;
            private int storedAttachments = 0;

            public abstract void HandleAnswer();
            public int NAttachments { get; set; }
            public CommandAnswer Answer { get; set; }
            public bool FatalError { get; set; }
            public bool AttachmentsStored { get { return NAttachments == storedAttachments; } }

            public CommandHandler(BridgeCommandManager cmdManager)
            {
                this.cmdManager = cmdManager;
            }
            
            /// <summary>
            /// Answer must already be set. Only a zero-length chunk advances the count that
            /// AttachmentsStored compares with NAttachments.
            /// </summary>
            public void StoreAttachment(int ID, byte[] binaryData)
            {
                Answer.StoreBinaryData(ID, binaryData);
                if (binaryData.Length == 0) storedAttachments++;
            }
        }
        
        /// <summary>
        /// Drives one outgoing command, either on the calling thread for RunAndWait or on a
        /// BackgroundWorker for queued commands.
        /// </summary>
        protected class OutgoingCommandHandler : CommandHandler
        {
            private CommandQueue commandQueue;
            /// <summary>
            /// Released by HandleAnswer; the sending thread waits on it after SendCommand.
            /// </summary>
            private ManualResetEvent waitHandle = new ManualResetEvent(false);
            public bool RunSynchronously { get; private set; }
            public BridgeCommand Command { get; private set; }

            public OutgoingCommandHandler(BridgeCommandManager cmdManager, bool sync, CommandQueue commandQueue, BridgeCommand command) : base (cmdManager)
            {
                this.RunSynchronously = sync;
                this.commandQueue = commandQueue;
                this.Command = command;
            }
            
            public void Run()
            {
                bool block = Command.IsBlocking();
                string commandCategory = cmdManager.GetCommandCategory(Command);
                if (block)
                {
                    cmdManager.Block(Command, commandCategory, true);
                }
                
                // Cleared first so an exchange that ends in a fatal error leaves Answer null,
                // which is what RunAndWait then returns.
                Command.Answer = null;
                if (RunSynchronously)
                {
                    bool blockingAllQ = block;
                    try
                    {
                        try
                        {
                            cmdManager.SendCommand(this);
                            // Blocks until the transport calls HandleAnswer, including on failure
                            // through HandleCommunicationError.
                            waitHandle.WaitOne();
                        }
                        finally
                        {
                            if (block)
                            {
                                // Lets queued asynchronous blocking commands proceed once the
                                // synchronous blocking command has its answer, or its send failed,
                                // before the answer is processed.
                                cmdManager.runningRunAndWaitHandle.Set();
                            }
                        }
                        // After a fatal error the answer is not processed, so no connection, event
                        // or error handling runs for it.
                        if (!FatalError)
                        {
                            cmdManager.ProcessCommandAnswer(Answer, Command, true);
                        }
                    }
                    finally
                    {
                        // CommandProcessed and the unblock run even when sending or processing
                        // throws, so the client is not left blocked.
                        Command.CommandProcessed();

                        if (blockingAllQ)
                        {
                            cmdManager.Block(Command, commandCategory, false);
                        }
                    }
                }
                else
                {
                    /*
                     * For asynchronous (?!) commands.
                     * 
                     * When thread for sending command is finished and blocked, and thread for processing command is running
                     * and blocked by a not finished blocking command - we have deadlock! To avoid this, do not block until request is sent. Instead, let
                     * blocking command be in the of loop with outstanding request. 
                     */

                    BackgroundWorker driver = new BackgroundWorker();
                    // Captured by the completion delegate so the answer of a command that was
                    // never sent is not processed.
                    bool doRun = false;
                    driver.DoWork += delegate
                    {
                        try
                        {
                            // CommandIsSendable is given whether a dispose command has been sent
                            // and when the last error happened; when it refuses, nothing is sent
                            // but the completion still runs and starts the next command in the
                            // lane.
                            doRun = Command.CommandIsSendable(cmdManager.disposeCommandSent, cmdManager.lastErrorTime);
                            if (doRun)
                            {
                                if (block)
                                {
                                    // Waits until no synchronous blocking RunAndWait is awaiting
                                    // its answer, then marks a blocking command as running.
                                    cmdManager.runningRunAndWaitHandle.WaitOne();
                                    cmdManager.IsRunningBlockingCommand = true;
                                }
                                cmdManager.SendCommand(this);
                                waitHandle.WaitOne();
                            }
                        }
                        finally
                        {
                            if (block)
                            {
                                // Released even when the command was not sent or its send threw,
                                // so a waiting RunAndWait blocking call is never left hanging.
                                cmdManager.IsRunningBlockingCommand = false;
                                cmdManager.runAndWaitHandle.Set();
                            }
                        }
                    };

                    // BackgroundWorker raises RunWorkerCompleted through the synchronization
                    // context captured by RunWorkerAsync, so on a UI thread the answer is
                    // processed and the next command is started there; e.Error holds any exception
                    // thrown in DoWork.
                    driver.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs e)
                    {
                        bool blockingAllQ = block;
                        try
                        {
                            if (e.Error != null)
                            {
                                // The handler is marked fatal and released, and the exception goes
                                // to the communication error handler instead of answer processing.
                                cmdManager.HandleCommunicationError(e.Error.GetBaseException(), this);
                            }
                            else if (doRun && !FatalError)
                            {
                                cmdManager.ProcessCommandAnswer(Answer, Command, false);
                            }
                        }
                        finally
                        {
                            Command.CommandProcessed();

                            // Without a queue there is nothing to chain; only the unblock below is
                            // done.
                            if (commandQueue != null)
                            {
                                // Pops this finished command and skips superseded merged commands
                                // before returning the next one to start.
                                BridgeCommand nextInQueue = commandQueue.PopAndPeekNextInQueue();
                                if (nextInQueue != null)
                                {
                                    if (nextInQueue.IsBlocking())
                                    {
                                        // A blocking successor waits until any synchronous
                                        // blocking command has its answer.
                                        cmdManager.runningRunAndWaitHandle.WaitOne();
                                    }
                                    // The next command starts before this one unblocks, so its
                                    // Block(true) call comes before this command's Block(false).
                                    cmdManager.Run(false, commandQueue, nextInQueue);
                                }
                                if (blockingAllQ)
                                {
                                    cmdManager.Block(Command, commandCategory, false);
                                }
                            }
                            else if (blockingAllQ)
                            {
                                cmdManager.Block(Command, commandCategory, false);
                            }
                            // Once both lanes are drained, commands deferred by RunAndWait with a
                            // responder get their turn.
                            if (cmdManager.AreAllQueuesEmpty())
                            {
                                cmdManager.RunCurrentEmptyQueuesCommands();
                            }
                        }
                    };
                    if (block)
                    {
                        // Reset before the worker starts, so a RunAndWait arriving from now on
                        // waits until the DoWork finally sets the event again; resetting inside
                        // the worker could let such a call slip through first.
                        cmdManager.runAndWaitHandle.Reset();
                    }
                    driver.RunWorkerAsync(Command);
                }
            }
            
            /// <summary>
            /// Forwards the answer to the answer handlers before releasing the sending thread;
            /// after a fatal error it only releases it.
            /// </summary>
            public override void HandleAnswer()
            {
                if (!FatalError) cmdManager.QueueAnswer(Answer);

                waitHandle.Set();
            }
        }

        /// <summary>
        /// Handles a command started by the server; no thread waits on it, so the answer is queued
        /// and then processed as a server command.
        /// </summary>
        protected class IncomingCommandHandler : CommandHandler
        {
            public IncomingCommandHandler(BridgeCommandManager cmdManager) : base(cmdManager) {}

            public override void HandleAnswer()
            {
                if (!FatalError)
                {
                    cmdManager.QueueAnswer(Answer);
                    cmdManager.ProcessServerCommand(Answer);
                }
            }
        }

        private const String BLOCKING = "blocking";
        private const String NONBLOCKING = "nonblocking";

        private ICommandAnswerHandler[] answerHandlers;
        private IClientBlocker clientBlocker;
        private ICommunicationErrorHandler communicationErrorHandler;
        /// <summary>
        /// Set only for errors that are not low priority and passed to CommandIsSendable for later
        /// asynchronous commands.
        /// </summary>
        private DateTime lastErrorTime;

        /// <summary>
        /// Once a dispose command has been run this stays true; it is passed to CommandIsSendable.
        /// </summary>
        private bool disposeCommandSent = false;
        private Dictionary<string, CommandQueue> commandQueues = new Dictionary<string, CommandQueue>();
        /// <summary>
        /// Closed while an asynchronous blocking command is in DoWork; a blocking RunAndWait waits
        /// on it before starting.
        /// </summary>
        private ManualResetEvent runAndWaitHandle = new ManualResetEvent(true);
        /// <summary>
        /// Closed while a synchronous blocking command awaits its answer; asynchronous blocking
        /// commands wait on it before sending.
        /// </summary>
        private ManualResetEvent runningRunAndWaitHandle = new ManualResetEvent(true);
        /// <summary>
        /// Holds commands deferred until both lanes are empty; the queue object is also the lock
        /// for the deferral decision.
        /// </summary>
        private Queue<BridgeCommand> emptyQueuesCommands = new Queue<BridgeCommand>();
        /// <summary>
        /// Read from several threads; while true, Run(command) queues commands without starting
        /// them.
        /// </summary>
        private volatile bool RunningEmptyQueuesCommand = false;

        public BridgeCommandManager(bool singleProcess, ICommandAnswerHandler[] answerHandlers, IClientBlocker clientBlocker, ICommunicationErrorHandler communicationErrorHandler)
        {
            SingleProcess = singleProcess;
            this.answerHandlers = answerHandlers;
            this.clientBlocker = clientBlocker;
            this.communicationErrorHandler = communicationErrorHandler;
            SessionToken = "";
            // GetCommandCategory only returns these two keys, so the lookup in Run(command) always
            // finds a queue.
            commandQueues.Add(BLOCKING, new CommandQueue());
            commandQueues.Add(NONBLOCKING, new CommandQueue());
        }

        public bool SingleProcess { get; private set; }
        public string SessionToken { get; protected set; }
        public bool IsGraphicsServer { get; private set; }
        public bool IsRunningBlockingCommand { get; private set; }

        public ClientType ClientType { get; set; }
        public string Host { get; set; }
        public string Port { get; set; }
        public string BasePath { get; set; }
        public bool Encryption { get; set; }
        public string Username { get; set; }
        public string PasswordHash { get; set; }

        public abstract void Dispose();

        public bool IsNull()
        {
            return false;
        }

        /*
         * Blocking commands. Registering the client as blocked while waiting for server to react is probably not necessary, because
         * the client/UI will not receive any requests.
         */
        public CommandAnswer RunAndWait(BridgeCommand command)
        {
            if (command.IsBlocking())
            {
                // A context-menu request on CAD desktop is answered with an empty CommandAnswer
                // instead of waiting behind queued blocking commands.
                if (SystemUtil.IsCadDesktop && command.CommandName == BridgeCommand.CommandType.GETCONTEXTMENU && !commandQueues[BLOCKING].IsEmpty())
                {
                    return new CommandAnswer();
                }
                // Waits for any asynchronous blocking command to finish, then closes the gate that
                // holds back further asynchronous blocking commands until this one has its answer.
                runAndWaitHandle.WaitOne();
                runningRunAndWaitHandle.Reset();
            }
            // A null queue means no successor is chained; the returned Answer is null after a
            // fatal error.
            Run(true, null, command);
            return command.Answer;
        }

        public void RunAndWait(BridgeCommand command, IRunAndWaitResponder responder)
        {
            // With a null responder the command is not run at all.
            if (responder != null)
            {
                lock (emptyQueuesCommands)
                {
                    // Defers the command while either lane has work or deferred commands are being
                    // run; otherwise it runs now and the responder is called on this thread.
                    if (!(AreAllQueuesEmpty() && !RunningEmptyQueuesCommand))
                    {
                        command.Responder = responder;
                        emptyQueuesCommands.Enqueue(command);
                        return;
                    }
                }
                CommandAnswer result = RunAndWait(command);
                responder.ResponseAction(result);
            }
        }

        /// <summary>
        /// Each lane is checked under its own lock, so the result is a snapshot, not one atomic
        /// check across both lanes.
        /// </summary>
        public bool AreAllQueuesEmpty()
        {
            bool allQueuesEmpty = true;
            foreach (CommandQueue commandQueue in commandQueues.Values)
            {
                if (!commandQueue.IsEmpty())
                {
                    allQueuesEmpty = false;
                }
            }
            return allQueuesEmpty;
        }

        public void RunCurrentEmptyQueuesCommands()
        {
            // Drains the deferred commands into a local snapshot so the lock is not held while
            // they run.
            Queue<BridgeCommand> tempQueue = new Queue<BridgeCommand>();
            lock (emptyQueuesCommands)
            {
                while (emptyQueuesCommands.Count > 0)
                {
                    tempQueue.Enqueue(emptyQueuesCommands.Dequeue());
                }
                // Set under the same lock that RunAndWait with a responder checks, so calls
                // arriving from now on are deferred again.
                RunningEmptyQueuesCommand = true;
            }
            // Each command runs synchronously in turn; commands deferred during this loop are not
            // in the snapshot and wait for a later call.
            while (tempQueue.Count > 0)
            {
                BridgeCommand command = tempQueue.Dequeue();
                CommandAnswer result = RunAndWait(command);
                command.Responder.ResponseAction(result);
            }
            RunningEmptyQueuesCommand = false;
            /*
             * This part is needed to send the queued up commands after emptyQueuesCommands has finished running.
             * The commands that are not supposed to wait for emptyQueues will start running also if one of the emptyQueues commands
             * are a time consuming command. 
             * This is the reason some queued up commands that can run while emptyqueues are running where sometimes starved of resources.
             */
            foreach (CommandQueue commandQueue in commandQueues.Values)
            {
                if (!commandQueue.IsEmpty())
                {
                    // The head was never started, so it is run, not popped as if it had finished.
                    BridgeCommand nextInQueue = commandQueue.PeekNextInQueue();
                    if (nextInQueue != null)
                    {
                        if (nextInQueue.IsBlocking())
                        {
                            runningRunAndWaitHandle.WaitOne();
                        }
                        Run(false, commandQueue, nextInQueue);
                    }
                }
            }
        }

        /*
         * Non-blocking call. Results are piped to answerHandlers.
         */
        public void Run(BridgeCommand command)
        {
            // Queues the command in its lane; it is started here only when the lane was empty,
            // otherwise the completion of the lane's current command starts it.
            string commandCategory = GetCommandCategory(command);
            CommandQueue commandQueue = commandQueues[commandCategory];
            bool empty = commandQueue.AddToQueue(command);
            if (empty)
            {
                // While deferred commands run, the command stays queued and is started by the pass
                // at the end of RunCurrentEmptyQueuesCommands.
                if (!RunningEmptyQueuesCommand)
                {
                    Run(false, commandQueue, command);
                }
            }
        }
        
        /*
         * Transmit the command to the server.
         */
        protected virtual void Run(bool sync, CommandQueue commandQueue, BridgeCommand command)
        {
            // Records a dispose command before it is sent; the flag is never cleared.
            disposeCommandSent |= command.CommandName ==  BridgeCommand.CommandType.DISPOSE;
            OutgoingCommandHandler handler = new OutgoingCommandHandler(this, sync, commandQueue, command);
            handler.Run();
        }

        protected virtual void Block(BridgeCommand command, string commandCategory, bool block)
        {
            // Only commands outside the non-blocking lane reach the client blocker.
            if (!NONBLOCKING.Equals(commandCategory))
            {
                clientBlocker.Block(command, block);
            }
        }

        public abstract bool IsServerLocked();

        protected abstract void SendCommand(OutgoingCommandHandler commandHandler);
        
        // Send the answer to be used in the user interface
        private void QueueAnswer(CommandAnswer answer)
        {
            foreach (ICommandAnswerHandler handler in answerHandlers)
            {
                handler.QueueAnswer(answer);
            }
        }

        /// <summary>
        /// Connection data and events are handled before Answer is stored on the command, and error
        /// handling comes last.
        /// </summary>
        private void ProcessCommandAnswer(CommandAnswer answer, BridgeCommand command, bool runAndWait)
        {
            HandleConnection(answer);
            HandleEventData(command, answer);
            command.Answer = answer;
            HandleError(command, answer, runAndWait);
        }

        /// <summary>
        /// Server-initiated answers have no command, so error handling gets null and is told it is
        /// not a RunAndWait.
        /// </summary>
        private void ProcessServerCommand(CommandAnswer answer)
        {
            foreach (ICommandAnswerHandler handler in answerHandlers)
            {
                handler.HandleServerCommand(answer);
            }
            HandleError(null, answer, false);
        }

        protected String GetCommandCategory(BridgeCommand command)
        {
            String commandCategory = BLOCKING;
            if (!command.IsBlocking())
            {
                commandCategory = NONBLOCKING;
            }
            return commandCategory;
        }

        private void HandleConnection(CommandAnswer data)
        {
            // IsGraphicsServer is only ever switched on, never back off.
            if (data.IsGraphicsServer == "True")
            {
                IsGraphicsServer = true;
            }

            if (data != null && data.SessionToken != null)
            {
                // Handlers are told about the connection only when a non-null token differs from
                // the stored one.
                if (data.SessionToken != SessionToken)
                {
                    SessionToken = data.SessionToken;
                    foreach (ICommandAnswerHandler handler in answerHandlers)
                    {
                        handler.HandleConnection(data);
                    }
                }
            }
        }

        /**
         * Check for events
         */
        private void HandleEventData(BridgeCommand command, CommandAnswer data)
        {
            foreach (ICommandAnswerHandler handler in answerHandlers)
            {
                handler.HandleEventData(command, data);
            }
        }

        /// <summary>
        /// Marks the handler fatal and calls HandleAnswer so a thread waiting for the answer is
        /// released, then reports the exception; with a null handler only the report happens.
        /// </summary>
        protected void HandleCommunicationError(Exception ex, CommandHandler handler)
        {
            if (handler != null)
            {
                handler.FatalError = true;
                handler.HandleAnswer();
            }
            communicationErrorHandler.HandleCommunicationException(ex);
        }

        // This has been superceeded by the CommMessaging implementation using error codes
        private const String SERVER_DOWNLOAD_VERSION = "SERVER_DOWNLOAD_VERSION";
        private const String CLIENT_DOWNLOAD_VERSION = "CLIENT_DOWNLOAD_VERSION";
        private const String PROVIDE_CLIENT_DOWNLOAD_LINK = "PROVIDE_CLIENT_DOWNLOAD_LINK";

        // Deal with communication errors regarding the client and/or server as well as other general errors.
        protected virtual void HandleError(BridgeCommand command, CommandAnswer data, bool runAndWait)
        {
         // Expired License
            if (data.LicenseExpired != null)
            {
                // Reported before any exception in the same answer.
                communicationErrorHandler.HandleLicenseExpired(data.LicenseExpired);
            }

            // Error
            if (data != null && data.Exception != null)
            {
                Exception exception = global::Communication.Communication.CommandUtil.createException(data.Exception);
                if (data.Exception.LowPriorityError)
                {
                    // Low-priority errors go to the answer handlers with the command and do not
                    // update lastErrorTime.
                    foreach (ICommandAnswerHandler handler in answerHandlers)
                    {
                        handler.HandleLowPriorityError(command, exception);
                    }
                }
                else
                {
                    // Recorded before reporting so later CommandIsSendable checks see this error.
                    lastErrorTime = System.DateTime.UtcNow;
                    exception = TranslateLegacyClientServerVersionMismatch(exception);
                    communicationErrorHandler.HandleCommandAnswerException(command, exception);
                }
            }

            // Locked
            if (data.ServerAnswer() == ServerAnswerType.LOCKED)
            {
                // Each answer handler is told which command hit the lock and whether it came from
                // RunAndWait.
                foreach (ICommandAnswerHandler handler in answerHandlers)
                {
                    handler.HandleServerLocked(command, data.ServerLockedInfo, runAndWait);
                }
            }

            // Conflicts
            if (data.ServerAnswer() == ServerAnswerType.CONFLICT)
            {
                foreach (ICommandAnswerHandler handler in answerHandlers)
                {
                    // Conflicts are passed on without the command.
                    handler.HandleConflict(data.Conflicts);
                }
            }
        }

        public virtual void CloseConnection()
        {
            // Views are closed, then dispose runs, which sets disposeCommandSent, then exit, each
            // waiting for its answer before Dispose releases the subclass's resources.
            RunAndWait(new CloseAllTemporaryViewsCommand());
            RunAndWait(new DisposeCommand());
            RunAndWait(new ExitCommand());
            Dispose();
        }

        /// <summary>
        /// Rewrites a CsException whose parameters carry client and server download versions and a
        /// download-link marker into one holding just the two versions; any other exception is
        /// returned unchanged.
        /// </summary>
        private Exception TranslateLegacyClientServerVersionMismatch(Exception exception)
        {
            if (!(exception is CsException))
            {
                return exception;
            }
            CsException csException = exception as CsException;

            if (csException.ParameterPairs == null)
            {
                return exception;
            }

            string clientDownloadVersion = null;
            string clientVersionKey = null;

            string serverDownloadVersion = null;
            string serverVersionKey = null;

            bool provideClientDownloadLink = false;
            
            // ParameterPairs is a sequence of groups, flattened here into one run of key/value
            // tuples; a later match overwrites an earlier one.
            foreach (Tuple<string, string> param in csException.ParameterPairs.SelectMany(p => p))
            {
                string key = param.Item1;
                string val = param.Item2;
                // The marker prefix is stripped: a value "CLIENT_DOWNLOAD_VERSIONabc" stores "abc"
                // under its key.
                if (val != null && val.StartsWith(CLIENT_DOWNLOAD_VERSION))
                {
                    clientDownloadVersion = val.Substring(CLIENT_DOWNLOAD_VERSION.Length);
                    clientVersionKey = key;
                }
                else if (val != null && val.StartsWith(SERVER_DOWNLOAD_VERSION))
                {
                    serverDownloadVersion = val.Substring(SERVER_DOWNLOAD_VERSION.Length);
                    serverVersionKey = key;
                }
                else if (val != null && val.StartsWith(PROVIDE_CLIENT_DOWNLOAD_LINK))
                {
                    provideClientDownloadLink = true;
                }
            }

            // All three markers must be present; if any is missing the original exception is
            // returned.
            if (provideClientDownloadLink && clientDownloadVersion != null && clientVersionKey != null && serverDownloadVersion != null && serverVersionKey != null)
            {
                // The new exception keeps the message but only the two version pairs; the
                // download-link marker and other pairs are dropped.
                CsException translatedException = new RallaVik.CsException(csException.Message);
                translatedException.AddParameterPair(clientVersionKey, clientDownloadVersion);
                translatedException.AddParameterPair(serverVersionKey, serverDownloadVersion);
                return translatedException;
            }
            return exception;
        }
    }
}
