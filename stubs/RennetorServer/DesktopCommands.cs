// Stand-in for the solver server (not to be had here): the commands with which a desktop
// initialises on the server it has connected to (MainWindow.StartJava, InitializeApplyOperation).
// The stand-in has no graphics and no GUI of its own to send: it reports graphics stage 1 done,
// which lets the desktop go on with the rest of its initialisation, and answers the others plainly.
using Rennetor.NData;

namespace RennetorServer
{
    public static class DesktopCommands
    {
        public static void Register(Server server)
        {
            // The desktop's own server is not logged in to (StartJava sends no AUTHENTICATE): a
            // session is enough.
            foreach (string type in new[] { "INITIALIZE_SYSTEM_PROPS", "INITIALIZE_PREFS", "INITIALIZE_GRAPHICS", "INITIALIZE", "PERSPECTIVE", "PREFSERRORCHECK" })
                server.Dispatcher.Register(type, Initialize, false);
        }

        /// <summary>
        /// At the end of graphics stage 1 the desktop runs the rest of its initialisation
        /// (DesktopApplication.ApplyChanges).
        /// </summary>
        private static CommandAnswer Initialize(ClientCommand command)
        {
            if (command.Session == null)
                throw new CommandException("Not connected");
            return command.Type == "INITIALIZE_GRAPHICS" && command.Get("Step") == "1" ? new CommandAnswer { GraphicsInitFinished = "True" } : null;
        }
    }
}
