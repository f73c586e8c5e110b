// Stand-in for the solver server (not to be had here): runs each client command by its type.
using System;
using System.Collections.Generic;
using Rennetor.NData;

namespace RennetorServer
{
    public delegate CommandAnswer CommandHandler(ClientCommand command);

    /// <summary>
    /// An error the server reports as its own (a RennetorError); any other exception a handler
    /// throws is reported as unexpected.
    /// </summary>
    public class CommandException : Exception
    {
        public CommandException(string message) : base(message) { }
    }

    /// <summary>
    /// Command families register their handlers by command type name (ConnectionCommands,
    /// TestUtilCommands, ...). A command with no handler, or one that needs a login sent before
    /// AUTHENTICATE succeeded, is answered with an error.
    /// </summary>
    public class CommandDispatcher
    {
        private readonly Dictionary<string, KeyValuePair<CommandHandler, bool>> handlers =
            new Dictionary<string, KeyValuePair<CommandHandler, bool>>();

        public void Register(string commandType, CommandHandler handler, bool needsLogin = true)
        {
            handlers[commandType] = new KeyValuePair<CommandHandler, bool>(handler, needsLogin);
        }

        public CommandAnswer Run(ClientCommand command)
        {
            try
            {
                KeyValuePair<CommandHandler, bool> entry;
                if (!handlers.TryGetValue(command.Type, out entry))
                    throw new CommandException("The server does not support the command " + command.Type);
                if (entry.Value && (command.Session == null || !command.Session.Authenticated))
                    throw new CommandException("Not logged in");
                return entry.Key(command) ?? new CommandAnswer();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(command.Type + ": " + e);
                return ErrorAnswer(e);
            }
        }

        /// <summary>The stand-in's messages are plain text, which it also sends as the message's resource key (an expression error names its own).</summary>
        public static CommandAnswer ErrorAnswer(Exception e)
        {
            var exception = new NException { Message = e.Message, MessageResource = e.Message, RennetorError = e is CommandException };
            if (e is ExpressionException)
                ((ExpressionException)e).Describe(exception);
            return new CommandAnswer { Exception = exception };
        }
    }
}
