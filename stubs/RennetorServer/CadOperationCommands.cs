// Stand-in for the solver server (not to be had here): asks the client to run a LiveLink CAD
// operation and takes its reply.
using Rennetor.NData;

namespace RennetorServer
{
    /// <summary>
    /// The server's side of 047's CadOperation: a CAD operation goes to the client as a server
    /// command (CommandAnswer.CadOperation), and the client answers with CADOPERATIONREPLY, which
    /// the server answers with the reply it read, as a JSON map (Jsonmap).
    /// </summary>
    public static class CadOperationCommands
    {
        public static void Register(Server server)
        {
            server.Dispatcher.Register("CADOPERATIONREPLY", command =>
                new CommandAnswer { Jsonmap = TestUtilCommands.Jsonmap(command.Parameters) });
        }

        /// <summary>
        /// TESTUTIL Operation=CadOperation: sends the NCadOperation named by Request, its
        /// properties given as further parameters. The client's reply comes as its own command.
        /// </summary>
        public static CommandAnswer Send(ClientCommand command)
        {
            var operation = (NCadOperation)TestUtilCommands.CreateRequest(command, typeof(NCadOperation));
            command.Connection.SendServerCommand(new CommandAnswer { CadOperation = operation });
            return new CommandAnswer();
        }
    }
}
