/*
 * Starts the WPF desktop client, decides from command-line arguments and properties whether to
 * connect to a server, start Java locally or run tests, and shows error dialogs for exceptions the
 * dispatcher does not handle. OnStartup drives the flow. It moves JVM options out of the
 * arguments, resolves which model file to run, and prepares the process Path and the unpacked
 * resources. It then builds the main window and takes one of the connect, Java or test branches.
 * The static jvmArgs list is shared between argument parsing and the Java start. Two
 * ManualResetEvents control when the test runner starts and make error dialogs show one at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using RallaVik;
using MineLia;
using IxteTia.ControlsImpl;
using Util;

using Logger = Rennetor.Logging.Logger;


namespace IxteTia
{
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : Application
  {
    /// <summary>
    /// The JDWP agent options used for Java debugging; "-javadebug" arguments append their own
    /// suffix to this string.
    /// </summary>
    private const string JVM_BASE_DEBUG_OPTIONS = "-agentlib:jdwp=transport=dt_socket,server=y,suspend=y,address=8000";

    public static ConnectWindow ConnectWindow { get; set; }

    /// <summary>
    /// Does nothing when cs.cluster is "on". Otherwise the splash image depends on the mode: the
    /// client image for application clients, the plain image when cs.ckl is unset, and the classkit
    /// image when it is set.
    /// </summary>
    private void ShowSplash()
    {
      if (SystemUtil.GetProperty("cs.cluster") != "on")
      {
        if (SystemUtil.IsApplicationClient())
        {
          ScreenSplasher.Splash = new SplashScreen("Images/splash_client.bmp");
        }
        else if (SystemUtil.GetProperty("cs.ckl") == null)
        {
          ScreenSplasher.Splash = new SplashScreen("Images/splash.bmp");
        }
        else
        {
          ScreenSplasher.Splash = new SplashScreen("Images/splash_classkit.bmp");
        }
        ScreenSplasher.ShowSplash();
      }
    }

    protected override void OnStartup(StartupEventArgs e)
    {
      // The handler is stored in a static property and attached before anything else, so it is
      // already in place when the later startup steps throw.
      UnhandledExceptionHandler = AppDispatcherUnhandledException;
      Current.DispatcherUnhandledException += UnhandledExceptionHandler;

      base.OnStartup(e);

      // Help and version requests return at once, without a splash, Java, connection or path
      // setup.
      if (e.Args.Contains("-h") || e.Args.Contains("-help") || e.Args.Contains("/h") || e.Args.Contains("/help"))
      {
        DisplayHelp();
        return;
      }

      if (e.Args.Contains("-v") || e.Args.Contains("-version") || e.Args.Contains("/v") || e.Args.Contains("/version"))
      {
        DisplayVersion();
        return;
      }

      // Arguments supplied by ExternalBridge take precedence over the process arguments whenever
      // they are non-null.
      string[] args = ExternalBridge.GetCommandLineArgs() != null ? ExternalBridge.GetCommandLineArgs() : e.Args;

      // JVM options are removed first so that SystemUtil.ParseCommandLineArguments only sees
      // application arguments.
      args = ParseJVMArguments(args);

      args = SystemUtil.ParseCommandLineArguments(args);

      // The client-mode keyword is prepended so the later args.Contains checks for "appclient" or
      // "mphclient" take the client branch. As a result args[0] is no longer "application" in
      // these modes.
      if (SystemUtil.IsApplicationClient())
      {
        var newargs = new List<string>();
        newargs.Add("appclient");
        newargs.AddRange(args);
        args = newargs.ToArray();
      }
      else if (SystemUtil.IsMphClient())
      {
        var newargs = new List<string>();
        newargs.Add("mphclient");
        newargs.AddRange(args);
        args = newargs.ToArray();
      }

      ShowSplash();


      string runOpenModelFile = null;
      if (args.Length > 1 && args[0] == "application")
      {
        runOpenModelFile = args[1];
      }
      else if (args.Length == 0 && SystemUtil.GetProperty("cs.run") != null)
      {
        runOpenModelFile = SystemUtil.GetProperty("cs.run");
      }
      else if (args.Length == 0 && SystemUtil.GetProperty("cs.open") != null)
      {

        string modelStartMode = this.ReadModelInfo(SystemUtil.GetProperty("cs.open"), "startMode");
        if ("run".Equals(modelStartMode))
        {
          runOpenModelFile = SystemUtil.GetProperty("cs.open");
        }
      }

      if (runOpenModelFile != null)
      {
        if (!File.Exists(runOpenModelFile))
        {
          CsException e1 = new CsException("File_does_not_exist");
          e1.AddParameterPair("Path", runOpenModelFile);
          throw e1;
        }

        try
        {
          // Opening and disposing the file checks read permission up front, so a denied file fails
          // with a localized message instead of failing later. Other IO errors propagate
          // unchanged.
          File.Open(runOpenModelFile, FileMode.Open, FileAccess.Read).Dispose();
        }

        catch (UnauthorizedAccessException eUnauthorized)
        {
          CsException e1 = new CsException("Application_cannot_be_started_you_do_not_have_permission_to_run_this_application", eUnauthorized);
          e1.AddParameterPair("Path", runOpenModelFile);
          throw e1;
        }


        // The file becomes the application server target, and cs.open, cs.edit and cs.run are
        // cleared so nothing downstream treats it as an ordinary open, edit or run request.
        SystemUtil.SetProperty("cs.applicationserver", runOpenModelFile);
        SystemUtil.ClearProperty("cs.open");
        SystemUtil.ClearProperty("cs.edit");
        SystemUtil.ClearProperty("cs.run");
      }

      bool testAutomation = false;
      if (args.Contains("test"))
      {
        testAutomation = true;
      }

      // SetPath must run before anything that loads native libraries, and it also throws early if
      // the lib directory is missing.
      SetPath();
      UnpackResources();

      // In development or test mode every Test*.dll in the test path is loaded before the GUI
      // exists.
      if (SystemUtil.IsDevelop() || testAutomation)
      {
        string path = SystemUtil.GetTestPath();
        string[] testDlls = Directory.GetFiles(path, "Test*.dll");
        foreach (string testDll in testDlls)
        {
          string name = Path.GetFileNameWithoutExtension(testDll);
          SystemUtil.LoadFrom(path, name);
        }
      }
      FlLocale.SetDefaultCulture(CultureInfo.GetCultureInfo("en"));

      DesktopApplication = new DesktopApplication();

      var window = DesktopApplication.WindowManager.GetTopMostWindow();

      // A non-null view means the window is hosted by a CAD desktop. ShutdownMode is then set to
      // OnExplicitShutdown so that closing windows does not end the process, and browser discovery
      // is skipped.
      var mainWindowView = ExternalBridge.PopMainWindowView();

      if (mainWindowView == null)
      {
        mainWindowView = MainWindowView.CreateMainWindowView(window, false);
        WebServerManager.InitAvailableBrowsers();
      }
      else
      {
        SystemUtil.IsCadDesktop = true;
        this.ShutdownMode = ShutdownMode.OnExplicitShutdown;
      }

      window.Init(mainWindowView);

      DesktopApplication.InitRenderer(window);


      if (testAutomation)
      {
        SystemUtil.SetProperties(new List<string>() { "cs.testrun", "true" });
      }


      if (SystemUtil.GetProperty("cs.applicationuri") != null)
      {
        var applicationUri = SystemUtil.GetProperty("cs.applicationuri");
        parseApplicationUri(applicationUri);
      }

      var host = SystemUtil.GetProperty("cs.host");
      var port = SystemUtil.GetProperty("cs.port");
      // extractBasePath takes host by ref, so host may be changed here and the stripped form is
      // what later connects use.
      var basePath = ConnectUtil.extractBasePath(ref host);
      var user = SystemUtil.GetProperty("cs.user");
      var encryption = SystemUtil.GetProperty("cs.encryption") != null;

      // Client branch: a CAD-hosted view with complete connection data connects straight away.
      // Otherwise, unless this is a test-automated appclient, the session connects headlessly when
      // cs.connect is set or through the interactive connect dialog when it is not.
      if (args.Contains("client") || args.Contains("mphclient") || args.Contains("appclient"))
      {
        if (mainWindowView.IsCadWindowView() && host != null && port != null && basePath != null)
        {
          var connectWindow = new ConnectWindow();
          connectWindow.MainWindow = window;
          connectWindow.Connect(host, port, basePath, encryption, user, null, null);
          ScreenSplasher.CloseSplash();
        }
        else if (!testAutomation || !args.Contains("appclient"))
        {

          if (SystemUtil.GetProperty("cs.connect") != null)
          {
            ConnectWindow connectWindow = null;
            try
            {
              // With cs.passwd "nostore" the Remember box is unchecked. The password is then read
              // from standard input, and the connect is skipped silently if any value is missing.
              bool rememberCredentials = "nostore".Equals(SystemUtil.GetProperty("cs.passwd"));
              Console.WriteLine(FlLocale.getString("Enter_password"));
              var passwordHash = Console.ReadLine();
              if (host != null && port != null && basePath != null && user != null && passwordHash != null)
              {
                connectWindow = new ConnectWindow();
                connectWindow.MainWindow = window;
                if (rememberCredentials)
                {
                  connectWindow.Remember.IsChecked = false;
                }
                // The hook repeats the same connect with the same credentials when the server
                // reports busy.
                connectWindow.AfterServerBusyHookRunnable = () =>
                {
                  connectWindow.Connect(host, port, basePath, encryption, user, passwordHash, null);
                };
                connectWindow.Connect(host, port, basePath, encryption, user, passwordHash, null);
                connectWindow.Close();
                // The splash stays visible until graphics initialize, instead of closing when the
                // connect window closes.
                DesktopApplication.GraphicsInitEventHandlers += () =>
                {
                  ScreenSplasher.CloseSplash();
                };
              }
            }
            catch (Exception exception)
            {
              ScreenSplasher.CloseSplash();
              if (connectWindow != null)
              {
                connectWindow.Close();
              }
              ShowErrorDialog(exception);
              DesktopApplication.CloseAllWindows();
            }
          }
          else
          {
            ConnectWindow = new ConnectWindow();
            ConnectWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ConnectWindow.MainWindow = window;
            ConnectWindow.Loaded += ScreenSplasher.CloseHandler;
            if (SystemUtil.IsApplicationClient() && SystemUtil.IsDevelop() && SystemUtil.IsMeasureReady())
            {
              ConnectWindow.Loaded += delegate (object s, RoutedEventArgs rea)
              {
                Console.WriteLine(RallaVik.Version.GetFullName() + " ready");
              };
            }
            if (host != null && port != null && basePath != null)
            {
              ConnectWindow.SetInitialSettings(host, port, basePath, user, encryption);
              // For a known host, the stored initial settings are tried first. On success the
              // dialog is never shown and startup ends here.
              if (IxteTia.ConnectWindow.IsKnownHost(host) && ConnectWindow.TryConnectWithInitialSettings())
              {
                ScreenSplasher.CloseSplash();
                return;
              }
            }
            // Cancelling the interactive dialog exits the application.
            ConnectWindow.ExitOnCancel = true;
            ConnectWindow.ShowDialog();
          }
        }
      }
      else if (!testAutomation || host == null || port == null)
      {
        if ("on".Equals(SystemUtil.GetProperty("cs.javadebug")))
        {
          jvmArgs.Insert(0, JVM_BASE_DEBUG_OPTIONS);
        }

        bool devplugins = SystemUtil.GetProperty("cs.devplugins") != null;
        window.StartJava(devplugins, jvmArgs);
      }


      // With both cs.cluster and cs.clusterexit on, Java is stopped right after it is started and
      // startup ends.
      if (SystemUtil.GetProperty("cs.cluster") == "on" && SystemUtil.GetProperty("cs.clusterexit") == "on")
      {
        IxteTia.DesktopApplication.ExitJava();
        return;
      }

      if (testAutomation)
      {
        if (host != null && port != null && basePath != null)
        {
          var connectWindow = new ConnectWindow();
          connectWindow.MainWindow = window;
          connectWindow.Connect(host, port, basePath, encryption, null, null, null);
        }

        // The test runner starts on its own thread, which blocks until TestRunnerWaitHandle is
        // set, so OnStartup returns without waiting for the tests.
        var testRunnerStarterRunnable = new ThreadStart(delegate
        {
          TestRunnerWaitHandle.WaitOne();
          StartTestRunner(args);
        });

        var testRunnerStarter = new Thread(testRunnerStarterRunnable);
        testRunnerStarter.Name = "TestRunnerThread";
        testRunnerStarter.Start();
      }
    }

    /// <summary>
    /// Created unsignaled; the test runner thread waits on it before starting the tests.
    /// </summary>
    public static ManualResetEvent TestRunnerWaitHandle = new ManualResetEvent(false);


    /// <summary>
    /// Filled by ParseJVMArguments and passed to window.StartJava, so parsing has to happen before
    /// Java starts.
    /// </summary>
    internal static List<string> jvmArgs = new List<string>();


    /// <summary>
    /// Agent, verbose and -X options, and any -D option that does not start with "-Dcs.", go to
    /// jvmArgs; everything else stays. For example, "-Dfoo=1" goes to the JVM while
    /// "-Dcs.run=a.mph" stays. "-javadebug,suspend=n" becomes JVM_BASE_DEBUG_OPTIONS +
    /// ",suspend=n".
    /// </summary>
    string[] ParseJVMArguments(string[] args)
    {
      var commandlineItems = new List<string>();
      for (int i = 0; i < args.Length; ++i)
      {
        if (args[i].StartsWith("-agentlib") || args[i].StartsWith("-agentpath") || args[i].StartsWith("-javaagent") || args[i].StartsWith("-verbose")
             || (args[i].StartsWith("-D") && !args[i].StartsWith("-Dcs.")) || args[i].StartsWith("-X"))
        {
          jvmArgs.Add(args[i]);
        }
        else if (args[i].StartsWith("-javadebug"))
        {
          jvmArgs.Add(JVM_BASE_DEBUG_OPTIONS + args[i].Substring("-javadebug".Length));
        }
        else
        {
          commandlineItems.Add(args[i]);
        }
      }
      return commandlineItems.ToArray();
    }

    /// <summary>
    /// Turns an application URI into cs.* properties: encryption from the scheme, host, port, user,
    /// base path, application server and reconnect id. Relative URIs only give the application
    /// server and the id.
    /// </summary>
    public static void parseApplicationUri(string applicationUriString)
    {
      var applicationUri = new Uri(applicationUriString, UriKind.RelativeOrAbsolute);

      if (applicationUri.IsAbsoluteUri)
      {
        // The "solvovex" scheme turns encryption off and "solvovexs" turns it on; any
        // other scheme makes the URI malformed.
        if (applicationUri.Scheme == "solvovex")
        {
          SystemUtil.ClearProperty("cs.encryption");
        }
        else if (applicationUri.Scheme == "solvovexs")
        {
          SystemUtil.SetProperty("cs.encryption", "true");
        }
        else if (!string.IsNullOrEmpty(applicationUri.Scheme))
        {
          CsException e = new CsException("Malformed_uri");
          e.AddParameterPair("#URI", applicationUri.OriginalString);
          throw e;
        }

        if (!string.IsNullOrEmpty(applicationUri.DnsSafeHost))
        {
          SystemUtil.SetProperty("cs.host", applicationUri.DnsSafeHost);

          // When the URI gives no port, it defaults to 443 if encryption is set and 80 otherwise,
          // so the scheme has to be handled first.
          if (applicationUri.Port != -1)
          {
            SystemUtil.SetProperty("cs.port", applicationUri.Port.ToString());
          }
          else
          {
            var secure = SystemUtil.GetProperty("cs.encryption");
            if (secure != null)
            {
              SystemUtil.SetProperty("cs.port", "443");
            }
            else
            {
              SystemUtil.SetProperty("cs.port", "80");
            }
          }
        }

        if (!string.IsNullOrEmpty(applicationUri.UserInfo))
        {
          SystemUtil.SetProperty("cs.user", applicationUri.UserInfo);
        }

        // GetComponents returns the path without a leading slash, so one is added. For
        // "base/app/My%20Model", group 1 is "/base/" and is appended to cs.host. Group 2 is
        // unescaped to "My Model" and becomes cs.applicationserver. A path of "app/X" gives "/",
        // which is reduced to "" so the host is left unchanged.
        var regex = new System.Text.RegularExpressions.Regex(@"(.*)app/([^/]*)$");
        var applicationPathString = "/" + applicationUri.GetComponents(UriComponents.Path, UriFormat.UriEscaped);
        var match = regex.Match(applicationPathString);
        if (match.Success)
        {
          var basePath = match.Groups[1].Value;
          if (basePath == "/")
          {
            basePath = "";
          }
          SystemUtil.SetProperty("cs.host", SystemUtil.GetProperty("cs.host", "") + basePath);
          SystemUtil.SetProperty("cs.applicationserver", Uri.UnescapeDataString(match.Groups[2].Value));
        }

        // The reconnect id is read from the query only, e.g. "?a=1&id=42" gives "42".
        var regexId = new System.Text.RegularExpressions.Regex("[?&]id=([^&]+)");
        var matchId = regexId.Match(applicationUri.Query);
        if (matchId.Success)
        {
          SystemUtil.SetProperty("cs.reconnectid", matchId.Groups[1].Value);
        }
      }
      else
      {
        // For a relative string such as "app/Model?x=1&id=42", the server becomes "Model", because
        // '?' ends the name. The second pattern needs the id right after '?' or after some '&',
        // and gives "42".
        var regex = new System.Text.RegularExpressions.Regex("app/([^/?]*)");
        var match = regex.Match(applicationUriString);
        if (match.Success)
        {
          SystemUtil.SetProperty("cs.applicationserver", Uri.UnescapeDataString(match.Groups[1].Value));
        }
        var regexId = new System.Text.RegularExpressions.Regex(@"\?(|.*&)id=([^&]+)");
        var matchId = regexId.Match(applicationUriString);
        if (matchId.Success)
        {
          SystemUtil.SetProperty("cs.reconnectid", matchId.Groups[2].Value);
        }
      }
    }

    /// <summary>
    /// The library directory is lib\win64 under the parent of the executable's directory, or
    /// lib\win64_&lt;value&gt; when cs.compiler is set. A missing directory stops startup.
    /// </summary>
    private void SetPath()
    {
      string currentDir = AppDomain.CurrentDomain.BaseDirectory;

      DirectoryInfo dir = new DirectoryInfo(currentDir);
      string subDir = "win64";
      string csHome = dir.Parent.FullName;

      string compilerPropValue = SystemUtil.GetProperty("cs.compiler");
      if (compilerPropValue != null)
      {
        subDir = "win64_" + compilerPropValue;
      }
      string libPath = csHome + @"\lib\" + subDir;

      dir = new DirectoryInfo(libPath);
      if (!dir.Exists)
      {
        throw new Exception("Could not find library directory for '" + subDir + "' in " + libPath);
      }

      var originalPath = Environment.GetEnvironmentVariable("Path");
      //using \ instead of / since / is used as sign for options in paths on Windows
      var graphicsMagickRoot = csHome + @"\ext\graphicsmagick\win64";
      // GraphicsMagick, lib and bin are placed ahead of the original Path, so their DLLs take
      // precedence over entries already on the system path. The change applies to this process
      // only.
      var newPath = graphicsMagickRoot
          //using ; instead of : since : is used as part of drive signs on Windows
          + ";" + libPath
          + ";" + csHome + @"\bin\win64"
          + ";" + originalPath;
      Environment.SetEnvironmentVariable("Path", newPath,
          EnvironmentVariableTarget.Process);


      // GraphicsMagick also finds its filter, coder and configuration files through these
      // variables, which point at the same directory as its Path entry.
      Environment.SetEnvironmentVariable("MAGICK_FILTER_MODULE_PATH", graphicsMagickRoot);
      Environment.SetEnvironmentVariable("MAGICK_CODER_MODULE_PATH", graphicsMagickRoot);
      Environment.SetEnvironmentVariable("MAGICK_CONFIGURE_PATH", graphicsMagickRoot);
    }

    /// <summary>
    /// Extracts icons, keys and the document format file from the plugin archives; any nonzero
    /// unpacker result aborts startup with that code in the message.
    /// </summary>
    private void UnpackResources()
    {
      string jarDir = SystemUtil.GetCsRoot();
      // In comemulator mode without a local plugins directory, the plugins are looked for two
      // levels above the root.
      if (SystemUtil.GetProperty("cs.gui", "").Equals("comemulator")
              && !Directory.Exists(jarDir + "/plugins"))
      {
        jarDir = SystemUtil.GetCsRoot() + "/../..";
      }
      string resourceArchive = jarDir + "/plugins/com.rennetor.resources_1.0.0.jar";
      string iconsDir = SystemUtil.GetIconsRoot();
      var result = ResourceUnpacker.CopyFromArchive(resourceArchive, iconsDir, new string[] { "icons", "overrideicons" },
          7);
      if (result != 0)
      {
        throw new CsException("Error when unpacking resources. Error code: " + result);
      }

      string workDir = SystemUtil.GetResourcesRoot();
      result = ResourceUnpacker.CopyFromArchive(resourceArchive, workDir,
          "keys", 0);
      if (result != 0)
      {
        throw new CsException("Error when unpacking resources. Error code: " + result);
      }

      resourceArchive = jarDir + "/plugins/com.rennetor.report_1.0.0.jar";
      result = ResourceUnpacker.CopyFromArchive(resourceArchive, workDir,
          "doc/docformat.xml", 0);
      if (result != 0)
      {
        throw new CsException("Error when unpacking resources. Error code: " + result);
      }
    }

    /// <summary>
    /// Marking the exception handled keeps the dispatcher running. Progress is stopped before any
    /// dialog so it does not stay on screen over the error.
    /// </summary>
    private void AppDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
      e.Handled = true;
      MineLia.SeparateThreadProgressHandler.StopProgress();
      if (e.Exception is System.Runtime.InteropServices.COMException)
      {
        COMException comException = e.Exception as System.Runtime.InteropServices.COMException;
        if (comException != null && (uint)comException.ErrorCode == 0x800401D0)
        {
          //catching the known exception related to Malformed HTML. no graceful recovery possible, we simply ignore 
          //so that at least the app does not crash.
          return;
        }
      }

      // A Win32Exception whose top stack frame is the native GetParent call is ignored without a
      // dialog.
      if (e.Exception is System.ComponentModel.Win32Exception && e.Exception.StackTrace != null)
      {
        var stackTraceElements = e.Exception.StackTrace.Split('\n');
        if (stackTraceElements.Length > 0)
        {
          var firstElement = stackTraceElements[0];
          if (firstElement.Contains("MS.Win32.UnsafeNativeMethods.GetParent(HandleRef hWnd)"))
          {
            return;
          }
        }
      }

      // Once a CsException with ExitOnClose has been reported, the flag is set before the dialog
      // is shown, so every later unhandled exception is handled without another dialog.
      if (!preventUnhandledExceptionErrorDialogs)
      {
        if (e.Exception is CsException && ((CsException)e.Exception).ExitOnClose)
        {
          preventUnhandledExceptionErrorDialogs = true;
        }

        ShowErrorDialog(e.Exception);
      }
    }

    /// <summary>
    /// When a main view exists, the dialog is shown from the thread pool through doShowErrorDialog.
    /// Otherwise it is shown modally on the calling thread, centred on screen when no visible owner
    /// exists.
    /// </summary>
    public static void ShowErrorDialog(Exception exception)
    {
      var window = new ErrorDialog(exception);

      MainWindow mainWindow = null;
      if (DesktopApplication != null)
      {
        // reset the Blocked flag.
        // This is important to allow shortcuts in case this is called for a Java error dialog without the GUI being in proper state,
        // e.g. startup failed, reconnection failed
        foreach (var w in DesktopApplication.WindowManager)
        {
          w.BlockKeyboardShortcuts = false;
        }

        mainWindow = DesktopApplication.WindowManager.GetTopMostWindow();
        window.MainWindow = mainWindow;
      }

      if (mainWindow != null && mainWindow.MainView != null && mainWindow.MainView.GetOwner().IsVisible)
      {
        window.Owner = mainWindow.MainView.GetOwner();
      }
      else
      {
        window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
      }

      if (mainWindow != null && mainWindow.MainView != null)
      {
        ThreadPool.QueueUserWorkItem(_ => doShowErrorDialog(mainWindow, window));
      }
      else
      {
        window.ShowDialog();
      }
    }

    /// <summary>
    /// errorDialogWaitHandle starts signaled. Each call waits on it and resets it, and the finally
    /// block sets it again even if the dispatcher call throws, so queued dialogs are not left
    /// waiting forever. Invoke blocks this pool thread until the delegate has finished on the
    /// dispatcher thread.
    /// </summary>
    private static void doShowErrorDialog(MainWindow mainWindow, ErrorDialog window)
    {
      errorDialogWaitHandle.WaitOne();
      try
      {
        errorDialogWaitHandle.Reset();
        mainWindow.MainView.GetDispatcher().Invoke(() =>
        {
          mainWindow.MainView.ShowDialog(window);
          mainWindow.MainView.Activate();
        });
      }
      finally
      {
        errorDialogWaitHandle.Set();
      }
    }

    /// <summary>
    /// The first window from the window manager is polled every 100 ms for at most 300000 ms, i.e.
    /// up to 3000 checks. TestCore.TestRunner is then created through reflection and RunTests(args,
    /// true) is called. An exception thrown inside RunTests is logged and the process exits with
    /// code 1.
    /// </summary>
    void StartTestRunner(string[] args)
    {
      var loopSleepTimeInterval = 100;
      var blockedTimeRemaining = 0;
      var blockedTimeMax = 300 * 1000;
      // Wait for the GUI to be unblocked before starting the tests
      var mainWindowEnumerator = DesktopApplication.WindowManager.GetEnumerator();
      mainWindowEnumerator.MoveNext();
      var mainWindow = mainWindowEnumerator.Current;
      while (mainWindow.IsBlocked() && blockedTimeRemaining < blockedTimeMax)
      {
        Thread.Sleep(loopSleepTimeInterval);
        blockedTimeRemaining = blockedTimeRemaining + loopSleepTimeInterval;
      }
      if (blockedTimeRemaining >= blockedTimeMax && mainWindow.IsBlocked())
      {
        throw new Exception("Timeout waiting for GUI to unblock");
      }
      var assembly = SystemUtil.LoadFrom(SystemUtil.GetTestPath(), "TestCore");
      var testRunnerType = assembly.GetType("TestCore.TestRunner");
      object testRunner = Activator.CreateInstance(testRunnerType);
      var runTestsMethod = testRunnerType.GetMethod("RunTests");
      try
      {
        runTestsMethod.Invoke(testRunner, new object[] {args, true});
      }
      catch (TargetInvocationException e)
      {
        Logger.Log(e.StackTrace);
        Environment.Exit(1);
      }
    }

    /// <summary>
    /// Created signaled so the first error dialog does not wait.
    /// </summary>
    static ManualResetEvent errorDialogWaitHandle = new ManualResetEvent(true);

    void DisplayHelp()
    {
      var helpWindow = new ShowHelpWindow();
      helpWindow.ShowDialog();
    }

    void DisplayVersion()
    {
      var versionWindow = new ShowVersionWindow();
      versionWindow.ShowDialog();
    }

    public static DesktopApplication DesktopApplication { get; protected set; }

    public static DispatcherUnhandledExceptionEventHandler UnhandledExceptionHandler { get; protected set; }

    /// <summary>
    /// Set once an exit-on-close CsException has been reported; it is never cleared.
    /// </summary>
    private bool preventUnhandledExceptionErrorDialogs = false;

    /// <summary>
    /// Java is stopped whenever the application exits.
    /// </summary>
    private void Application_Exit(object sender, ExitEventArgs e)
    {
      IxteTia.DesktopApplication.ExitJava();
    }

    /// <summary>
    /// modelinfo.xml is extracted from the archive into the temp directory, and the attribute is
    /// read from the first modelInfo element. The result is null when the archive is missing, the
    /// extraction returns nonzero, the element or attribute is absent, or reading throws.
    /// </summary>
    private string ReadModelInfo(String clientMphFile, string attribute)
    {
      String filename = "modelinfo.xml";

      FileInfo archiveFile = new FileInfo(clientMphFile);
      if (!archiveFile.Exists)
      {
        return null;
      }
      FileInfo modelInfofile = new FileInfo(SystemUtil.GetTempDir() + System.IO.Path.DirectorySeparatorChar + filename);

      string value = null;

      int result = ResourceUnpacker.CopyFromArchive(archiveFile.FullName, SystemUtil.GetTempDir(),
      filename, 0, true);

      if (result == 0)
      {
        try
        {
          Uri modelInfoUri = new Uri(modelInfofile.FullName, UriKind.Absolute);

          using (XmlReader reader = XmlReader.Create(modelInfoUri.ToString()))
          {
            while (reader.Read())
            {
              if (reader.NodeType == XmlNodeType.Element && reader.Name == "modelInfo")
              {
                value = reader.GetAttribute(attribute);

                return value;
              }
            }
          }

        }
        catch (Exception)
        {
        }
      }
      return value;
    }
  }
}
