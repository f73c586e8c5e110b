// Stand-in for the solver server (not to be had here). Started as the desktop and the Excel
// add-in start the server: "-port N" (or -Dcs.port=N), "-Dcs.prefsdir=DIR" for the settings folder
// that holds the user store; other options are accepted and ignored. It solves nothing.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using RallaVik;

namespace RennetorServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Started by a path with backslashes (the COM layer's RalriTro.Utils.GetExe), Mono
            // probes the folder before the first backslash: the assemblies are beside the program.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string file = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location.Replace('\\', '/')),
                    new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            return Run(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Run(string[] args)
        {
            SystemUtil.ParseCommandLineArguments(args);
            int port = int.Parse(SystemUtil.GetProperty("cs.port", "2036"));
            var server = new Server(port) { Graphics = Array.IndexOf(args, "-graphics") >= 0 };
            ConnectionCommands.Register(server);
            TestUtilCommands.Register(server);
            CadOperationCommands.Register(server);
            ApiCommands.Register(server);
            DesktopCommands.Register(server);
            server.Start();
            Console.WriteLine("Server stand-in listening on ws://127.0.0.1:" + port + Server.WebSocketPath);
            server.WaitForStop();
            return 0;
        }
    }
}
