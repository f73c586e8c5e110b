// Stand-in for the solver server (not to be had here). Started as the desktop and the Excel
// add-in start the server: "-port N" (or -Dcs.port=N), "-Dcs.prefsdir=DIR" for the settings folder
// that holds the user store; other options are accepted and ignored. It solves nothing.
using System;
using RallaVik;

namespace RennetorServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            SystemUtil.ParseCommandLineArguments(args);
            int port = int.Parse(SystemUtil.GetProperty("cs.port", "2036"));
            var server = new Server(port);
            ConnectionCommands.Register(server);
            TestUtilCommands.Register(server);
            CadOperationCommands.Register(server);
            ApiCommands.Register(server);
            server.Start();
            Console.WriteLine("Server stand-in listening on ws://127.0.0.1:" + port + Server.WebSocketPath);
            server.WaitForStop();
            return 0;
        }
    }
}
