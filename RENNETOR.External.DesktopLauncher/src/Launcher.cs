/*
 * Hosts the desktop application in a separate application domain and can run a local backend
 * server process beside it. IntitializeMainWindow must run first: it picks the architecture
 * folder, installs the assembly resolver, creates the domain, loads the initializer plugin into
 * it, optionally starts the server and wires the host window and communicators. StartIxteTia then
 * executes the entry assembly inside that domain with the argument list, which the server start
 * may have extended. Most state lives in static fields shared by every Launcher instance, and
 * CloseRennetorServer is handed to the host window as its static close callback.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Forms.Integration;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;

using Enum = System.Enum;
using Microsoft.Win32;
using System.Windows.Threading;
using Path = System.IO.Path;

namespace RENNETOR.External.DesktopLauncher
{
  public class Launcher : ILauncher
  {
    /// <summary>
    /// Used as the child domain's name, as its application name, and as the Domain of the server's
    /// start info.
    /// </summary>
    private const string AppDomainName = "CadIxteTia";
    private const string IxteTiaFileName = "CsAssembly.exe";

    /// <summary>
    /// Architecture folder under bin; IntitializeMainWindow switches it to win32 for an x86 build
    /// and nothing sets it back, and the resolver, domain setup and executed assembly paths all
    /// read it.
    /// </summary>
    static string Arch = "win64";
    private IIxteTiaUtil ixteTiaUtil;

    public string[] CommandLineArgs { get; set; }

    /// <summary>
    /// These static fields are shared by every Launcher instance, so a second initialization
    /// replaces the first one's domain, proxy and plugin.
    /// </summary>
    private static IMainWindowInitializer m_mainWindowInitializer;
    private static ICadEmbeddedDesktop m_CadEmbeddedDesktop;
    private static AppDomain appDomain;
    private static ProxyLoader proxyLoader;

    private static string m_additionalBinPath;

    /// <summary>
    /// Set only by StartRennetorServer; it stays null when no client argument was given, which
    /// makes CloseRennetorServer return at once.
    /// </summary>
    private static Process m_process;
    /// <summary>
    /// When true, IntitializeMainWindow skips starting the server, so no host, port or user
    /// arguments are appended.
    /// </summary>
    private static bool m_selectServerAtStartup = false;

    public string AdditionalBinPath
    {
      set { m_additionalBinPath = value; }
      get { return m_additionalBinPath; }
    }

    public bool SelectServerAtStartup
    {
      set { m_selectServerAtStartup = value; }
      get { return m_selectServerAtStartup; }
    }

    public IIxteTiaUtil IxteTiaUtil
    {
      get { return ixteTiaUtil; }
    }

    public void SetCadEmbeddedDesktop(ICadEmbeddedDesktop cadEmbeddedDesktop)
    {
      m_CadEmbeddedDesktop = cadEmbeddedDesktop;
    }
    
    /// <summary>
    /// Resolves a fixed set of assembly names by path; for example "MineLia" on a 64-bit build maps
    /// to CsRoot\bin\win64\MineLia.dll.
    /// </summary>
    private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
    {
      var name = new AssemblyName(args.Name).Name;
      if (name.StartsWith("MineLia") || name.Equals("Util"))
      {
        Assembly asm = null;
        var dllPath = Path.Combine(CsPaths.CsRoot, "bin\\" + Arch + "\\" + name + ".dll");
        try
        {
          asm = Assembly.LoadFrom(dllPath);
          return asm;
        }
        catch (Exception ex)
        {
        }
        // Reached only when LoadFrom threw; retries the same path without the load-from security
        // checks.
        try
        {
          asm = Assembly.UnsafeLoadFrom(dllPath);
          return asm;
        }
        catch (Exception ex)
        {
        }
        // Last attempt loads the file's raw bytes, so the resulting assembly has no file location;
        // if this fails too, null is returned.
        try
        {
          asm = Assembly.Load(File.ReadAllBytes(Path.Combine(CsPaths.CsRoot, "bin\\" + Arch + "\\" + name + ".dll")));
          return asm;
        }
        catch (Exception ex)
        {
        }
        return asm;
      }

      if (name == "csgraphics_wpf_cad" || name == "csgraphics_wpf_common")
      {
        return Assembly.UnsafeLoadFrom(Path.Combine(CsPaths.CsRoot, "bin\\" + Arch + "\\" + name + ".dll"));
      }

      // These three come from the launcher's own directory rather than from the bin architecture
      // folder.
      if (name == "MainWindowInitializer" || name == "cscomaddin" || name == "garlalia")
      {
        return Assembly.UnsafeLoadFrom(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), name+".dll"));
      }

      // Returning null leaves the request to any other resolver or to the runtime's normal load
      // failure.
      return null;
    }

    /// <summary>
    /// Both the configuration file path and the architecture subfolder depend on Arch, so Arch must
    /// be final before this is called.
    /// </summary>
    public static AppDomainSetup MakeAppDomainSetup(string appDomainName)
    {
      var result = new AppDomainSetup
      {
        ApplicationName = appDomainName,
        ApplicationBase = Path.Combine(CsPaths.CsRoot, @"bin\"),
        ConfigurationFile =
          Path.Combine(CsPaths.CsRoot, @"bin\" + Arch + @"\CsAssembly.exe.config"),
        PrivateBinPath = @"ext/avalondock;ext/dotnet;ext/wpftoolkit;ext/websockets;lib;",
      };
      // PrivateBinPath already ends with ';', so the extra path is appended as is: "ext/foo" gives
      // "...;lib;ext/foo".
      if (m_additionalBinPath != null)
        result.PrivateBinPath += m_additionalBinPath;
      return result;
    }

    public void IntitializeMainWindow(string[] args)
    {
      // Arch is set before the resolver is hooked and the domain setup is built, since both form
      // paths from it.
      if(Utils.TargetPlatform== Utils.Platform.X86)
        Arch = "win32";
      AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
      CommandLineArgs = args;


      var appDomainSetup = MakeAppDomainSetup(AppDomainName);
      appDomain = AppDomain.CreateDomain(AppDomainName, null, appDomainSetup, new PermissionSet(PermissionState.Unrestricted));
      try
      {
        // ProxyLoader is created inside the child domain from cscomaddin.dll and returned as a
        // proxy, so the assemblies it loads land in that domain.
        proxyLoader = appDomain.CreateInstanceFromAndUnwrap(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\cscomaddin.dll", typeof(ProxyLoader).FullName) as ProxyLoader;

        // Util and MineLia are loaded from the child domain's bin\<Arch> folder; the returned
        // assemblies are not used further here.
        var u = proxyLoader.LoadAssembly($"{appDomain.BaseDirectory}\\{Arch}\\Util.dll");
        Assembly a = proxyLoader.LoadAssembly(appDomain.BaseDirectory + "\\" + Arch + "\\MineLia.dll");

        string pluginFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\MainWindowInitializer.dll";
        // m_mainWindowInitializer is set only here. GetIconsRoot and
        // StartIxteTia(string[]) use it directly.
        if (File.Exists(pluginFile))
        {
          // Both objects are created inside the child domain from the same plugin file and reached
          // through proxies.
          m_mainWindowInitializer = appDomain.CreateInstanceFromAndUnwrap(pluginFile, "MainWindowInitializer.MainWindowInitializer") as IMainWindowInitializer;
          ixteTiaUtil = appDomain.CreateInstanceFromAndUnwrap(pluginFile, "MainWindowInitializer.ComsoDesktopUtil") as IIxteTiaUtil;
          // The server starts before the arguments are handed over, because StartRennetorServer
          // may append host, port and user to CommandLineArgs.
          if(!SelectServerAtStartup)
            StartRennetorServer();
          m_mainWindowInitializer.SetCommandLineArguments(CommandLineArgs);
          if (AdditionalBinPath != null)
            m_mainWindowInitializer.AdditionalBinPath = AdditionalBinPath;

          var cadDesktopHost = new CadDesktopHostWindow(m_CadEmbeddedDesktop, m_mainWindowInitializer, appDomain);

          var wrapper = new HostDesktopWrapper(cadDesktopHost);
          // The communicator from the child domain gets a wrapper around the host window; the
          // render command wrapper is set before AttachRenderEventsHandler, and only when the host
          // window handles managed events.
          var mconst = m_mainWindowInitializer.GetHostDesktopCommunicator() as HostDesktopCommunicator;
          mconst.HostDesktopWrapper = wrapper;

          if (cadDesktopHost.HandleManagedEvents)
          {
            var wrapper2 = new ManagedCommandsWrapper(cadDesktopHost.ManagedRenderCommands);
            mconst.MangedCommandsWrapper = wrapper2;
            m_mainWindowInitializer.AttachRenderEventsHandler();
          }

          // Assigned to a static member, so the last initialized launcher's shutdown routine is
          // the one the host window holds.
          CadDesktopHostWindow.CloseRennetorServer = CloseRennetorServer;
        }

      }
      catch (Exception e)
      {
        throw;
      }
    }

    /// <summary>
    /// Both load methods are no-ops before IntitializeMainWindow has created the proxy, and both
    /// call the same LoadAssembly.
    /// </summary>
    public void ProxyLoadFrom(string assembly)
    {
      if (proxyLoader != null)
      {
        proxyLoader.LoadAssembly(assembly);
      }
    }

    public void ProxyReflectionOnlyLoadFrom(string assembly)
    {
      if (proxyLoader != null)
      {
        proxyLoader.LoadAssembly(assembly);
      }
    }

    /// <summary>
    /// Requires that IntitializeMainWindow found the plugin; otherwise the static initializer field
    /// is null here.
    /// </summary>
    public string GetIconsRoot()
    {
      return m_mainWindowInitializer.GetIconsRoot();
    }

    public UtilsBase GetUtils()
    {
      // Creates one Utils per launcher on first use and returns that instance afterwards.
      return m_utils ?? (m_utils = new Utils());
    }

    public void StartIxteTia(string[] additionalResourceDictionaries)
    {
      // InitializeApp runs outside the try, so its exceptions reach the caller, while failures of
      // the executed assembly are swallowed.
      m_mainWindowInitializer.InitializeApp(IxteTiaFileName, Arch);
      try
      {        
        StartIxteTia();
      }
      catch (Exception e)
      {
        //ignore
      }
    }

    public void StartIxteTia()
    {
      try
      {
        // Runs the entry point of CsAssembly.exe inside the child domain and returns when it
        // finishes; CommandLineArgs may include the host, port and user added by
        // StartRennetorServer.
        appDomain.ExecuteAssembly(appDomain.BaseDirectory + "\\" + Arch + "\\CsAssembly.exe", CommandLineArgs);
      }
      catch (TargetInvocationException tie)
      {
        // An error about a second Application instance ends the method quietly; every other
        // exception is swallowed too, so nothing escapes.
        if (tie.InnerException != null && tie.InnerException is InvalidOperationException)
        {
          if (tie.Message == "Cannot create more than one System.Windows.Application instance in the same AppDomain.")
          {
            return;
          }
        }
      }
      catch (InvalidOperationException ioe)
      {
        if (ioe.Message == "Cannot create more than one System.Windows.Application instance in the same AppDomain.")
        {
          return;
        }
      }
      catch (Exception e)
      {
        //ignore
      }
    }

    private void StartRennetorServer()
    {
      if (m_mainWindowInitializer != null)
        m_mainWindowInitializer.AddUser("comsolonewindowuser");

      // In Java debug mode the server is started with debugger options and the connection
      // arguments are not appended afterwards.
      var isJavaDebug = CommandLineArgs.Contains("-Dcs.javadebug=on");

      // The server is started only when "client" or "mphclient" appears as a whole argument,
      // either in the process's own arguments or in CommandLineArgs.
      if (Environment.GetCommandLineArgs().Contains("client")||CommandLineArgs.Contains("client")|| 
          Environment.GetCommandLineArgs().Contains("mphclient") || CommandLineArgs.Contains("mphclient"))
      {
        // The server executable is picked from TargetPlatform directly rather than from Arch.
        var serverProgram = Utils.TargetPlatform == Utils.Platform.X64
          ? Path.Combine(CsPaths.CsRoot, "bin", "win64", "comsolmphserver.exe")
          : Path.Combine(CsPaths.CsRoot, "bin", "win32", "comsolmphserver.exe");
        ProcessStartInfo startInfo = new ProcessStartInfo(serverProgram);
        // CreateNoWindow takes effect only with UseShellExecute off.
        startInfo.UseShellExecute = false;
        startInfo.CreateNoWindow = true;
        startInfo.WindowStyle = ProcessWindowStyle.Minimized;
        startInfo.Domain = AppDomainName;

        var commandString = new StringBuilder();
        if (isJavaDebug)
          commandString.Append("-Xdebug -Xrunjdwp:transport=dt_socket,server=y,suspend=y,address=8000 ");

        var port = FindAvailablePort();
        commandString.Append(" -port "+port);

        // Only the first "-Dcs.gui=" argument is forwarded; later ones are dropped.
        var guiStatement = CommandLineArgs.Where(line => line.StartsWith("-Dcs.gui=")).FirstOrDefault();
        if (guiStatement != null)
          commandString.Append(" " + guiStatement);

        startInfo.WorkingDirectory = Path.GetDirectoryName(serverProgram);

        try
        {
          var args = CommandLineArgs.Where(arg => arg.StartsWith("-Dcs.fakecaddir"));
          if (args.Count() > 0)
          {
            commandString.Append(" " + args.FirstOrDefault());
          }
        }
        catch (Exception e)
        {
        }

         commandString.Append(" -Dcs.user=comsolonewindowuser");
        // With port 2038 and a "-Dcs.gui=x" argument this gives " -port 2038 -Dcs.gui=x
        // -Dcs.user=" followed by the same user name passed to AddUser.
        startInfo.Arguments = commandString.ToString();
        m_process = new Process { StartInfo = startInfo };
        m_process.Start();
        try
        {
          var startWaitingTime = new Stopwatch();
          startWaitingTime.Start();
          // Polls every 100 ms until the server has used more than 200 ms of user CPU time or 2
          // seconds have passed, so a quiet server costs about 20 polls; an exception, such as
          // from querying an exited process, simply ends the wait.
          while (m_process.UserProcessorTime.TotalMilliseconds <= 200 && startWaitingTime.ElapsedMilliseconds <= 2000)
            Thread.Sleep(100);
          startWaitingTime.Stop();
        }
        catch (Exception e)
        {
        }

        // The client is pointed at the new server through three extra arguments, for example
        // "-Dcs.port=2038", which StartIxteTia later passes to the executed assembly.
        if (!isJavaDebug)
        {
          var newCommandLine = CommandLineArgs.ToList();
          newCommandLine.Add("-Dcs.host=localhost");
          newCommandLine.Add("-Dcs.port=" + port);
          newCommandLine.Add("-Dcs.user=comsolonewindowuser");
          CommandLineArgs = newCommandLine.ToArray();
        }
      }
    }

    /// <summary>
    /// Returns the first port in 2036 to 2099 with no active TCP listener; with 2036 and 2037 in
    /// use it returns 2038, and if all are taken or the query throws, it falls back to 2036.
    /// </summary>
    private static int FindAvailablePort()
    {
      var portNumber = 2036;
      var newPorts = Enumerable.Range(2036, 64);
      try
      {
        var globalProps = IPGlobalProperties.GetIPGlobalProperties();
        var activeTcpListeners = globalProps.GetActiveTcpListeners();

        var usedPorts = from IPEndPoint ipEndPoint in activeTcpListeners
          where ipEndPoint.Port >= 2036 && ipEndPoint.Port <= 2100
          select ipEndPoint.Port;

        portNumber = newPorts.Except(usedPorts).First();
      }
      catch (Exception e)
      {
      }
      return portNumber;
    }

    /// <summary>
    /// Does nothing when no server was started or it has already exited.
    /// </summary>
    private static void CloseRennetorServer()
    {
      if (m_process == null || m_process.HasExited)
        return;
      if (m_mainWindowInitializer != null)
      {
        // With an initializer present, the server is asked to disconnect and the method then waits
        // for the process to exit instead of killing it.
        m_mainWindowInitializer.RunAction("disconnectfromtomcatserver");

        m_process.EnableRaisingEvents = true;
        m_process.Exited += m_process_Exited;

        int t = 0;
        int tEnd = 1000;
        // Waits at most 1000 rounds of a 10 ms sleep plus a dispatcher pump, so at least about 10
        // seconds, and stops early once the Exited handler sets the flag.
        while (!serverHasExited && t < tEnd)
        {
          Thread.Sleep(10);
          DoEvents();
          t++;
        }
      }
      else
      {
        // Without an initializer the server is killed at once and the process reference cleared.
        m_process.Kill();
        m_process = null;
      }
    }

    private static void m_process_Exited(object sender, EventArgs e)
    {
        serverHasExited = true;
    }

    /// <summary>
    /// Pumps the current dispatcher once: the queued Background callback runs after higher-priority
    /// pending work and ends the nested frame.
    /// </summary>
    public static void DoEvents()
    {
      DispatcherFrame f = new DispatcherFrame();
      Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), f);
      Dispatcher.PushFrame(f);
    }

    public static object ExitFrame(object f)
    {
      ((DispatcherFrame)f).Continue = false;

      return null;
    }

    /// <summary>
    /// Set by the Exited handler and never reset, so a later close in the same process skips the
    /// wait.
    /// </summary>
    private static bool serverHasExited = false;
    private Utils m_utils;
  }
}
