/*
 * Connects the desktop UI to a renderer and command back end. The constructor builds a window
 * manager holding one initial main window, then sets up text rendering, the renderer event port,
 * the CAD service provider and a file manager. ApplyChanges takes each CommandAnswer and works
 * through its sections in a fixed order: renderer events, URIs to open, clipboard text and images,
 * printing, keyboard accelerators, one-shot graphics callbacks, the documentation server and
 * license loss. Replies go back through the shared command manager. Calls that can come from other
 * threads are marshalled onto the window manager's dispatcher.
 */
using System;
using System.Threading;
using System.Windows;
using Rennetor.Command;
using Rennetor.Communication.Util;
using Rennetor.CommunicationUtil;
using Rennetor.Custom;
using Rennetor.NativeCommunication;
using RallaVik;
using MineLia;
using IxteTia.Bridge;
using IxteTia.Controls;
using IxteTia.ControlsImpl;
using IxteTia.TextRenderer;
using IxteTia.Util;
using SolnoRen;
using Communication;
using Communication.Communication;
using Rennetor.Communication;
using Rennetor.NData;

namespace IxteTia
{
  /// <summary>
  /// The constructor passes this instance to the RendererEventClientPort and ImageFileHandler it
  /// creates, so they can call back into the members here.
  /// </summary>
  public class DesktopApplication : IRendererApplicationCommunicator, IRendererExceptionHandler
  {
    public delegate void GraphicsInitEventHandler();

    public delegate void GraphicsDisconnectEventHandler();

    public ApplicationWindowMode WindowMode = ApplicationWindowMode.MULTIPLE;

    public WindowManager WindowManager { get; private set; }

    public RendererEventClientPort RendererEventClientPort { get; protected set; }

    public FileManager FileManager { get; protected set; }

    public LicenseServerConnectionLostHandler LicenseServerConnectionLostHandler { get; private set; }

    public IBridgeCommandManager CommandManager
    {
      get { return this.cmdMgr; }
      // Null is rejected before anything changes, so a failed set leaves the old manager
      // everywhere. Otherwise the same instance goes to the file manager and to each window held
      // at that moment; windows added later are not updated by this setter.
      set
      {
        if (value == null)
        {
          throw new NullReferenceException("Command manager may not be null.");
        }
        this.cmdMgr = value;
        this.FileManager.CommandManager = value;
        foreach (var currDesktop in this.WindowManager)
        {
          currDesktop.CadOperation.CommandManager = value;
        }
      }
    }

    /// <summary>
    /// Starts as a NullBridgeCommandManager, so Run calls made before a real manager is assigned
    /// hit an object rather than a null reference.
    /// </summary>
    private IBridgeCommandManager cmdMgr = new NullBridgeCommandManager();


    /// <summary>
    /// Holds the combined GraphicsInitEventHandlers delegate. ApplyChanges invokes it and then
    /// resets it to null, so each subscription fires at most once.
    /// </summary>
    private volatile GraphicsInitEventHandler sh = null;

    public event GraphicsInitEventHandler GraphicsInitEventHandlers
    {
      // Lock-free add: the CompareExchange stores the combined delegate only if sh still equals
      // the snapshot b. If another thread changed it meanwhile, a receives that newer value and
      // the loop recombines onto it, so two concurrent adds both survive.
      add
      {
        GraphicsInitEventHandler a = this.sh;
        GraphicsInitEventHandler b;
        do
        {
          b = a;
          GraphicsInitEventHandler c = (GraphicsInitEventHandler)System.Delegate.Combine(b, value);
          a = System.Threading.Interlocked.CompareExchange<GraphicsInitEventHandler>(ref this.sh, c, b);
        }
        while (a != b);
      }
      // Same retry loop as add. Delegate.Remove yields null once the last handler is gone, which
      // returns sh to its empty state.
      remove
      {
        GraphicsInitEventHandler a = this.sh;
        GraphicsInitEventHandler b;
        do
        {
          b = a;
          GraphicsInitEventHandler c = (GraphicsInitEventHandler)System.Delegate.Remove(b, value);
          a = System.Threading.Interlocked.CompareExchange<GraphicsInitEventHandler>(ref this.sh, c, b);
        }
        while (a != b);
      }
    }

    /// <summary>
    /// Disconnect counterpart of sh, with the same one-shot handling in ApplyChanges.
    /// </summary>
    private volatile GraphicsDisconnectEventHandler si = null;

    public event GraphicsDisconnectEventHandler GraphicsDisconnectEventHandlers
    {
      // Same compare-and-swap retry as the init event, applied to si.
      add
      {
        GraphicsDisconnectEventHandler a = this.si;
        GraphicsDisconnectEventHandler b;
        do
        {
          b = a;
          GraphicsDisconnectEventHandler c = (GraphicsDisconnectEventHandler)System.Delegate.Combine(b, value);
          a = System.Threading.Interlocked.CompareExchange<GraphicsDisconnectEventHandler>(ref this.si, c, b);
        }
        while (a != b);
      }
      remove
      {
        GraphicsDisconnectEventHandler a = this.si;
        GraphicsDisconnectEventHandler b;
        do
        {
          b = a;
          GraphicsDisconnectEventHandler c = (GraphicsDisconnectEventHandler)System.Delegate.Remove(b, value);
          a = System.Threading.Interlocked.CompareExchange<GraphicsDisconnectEventHandler>(ref this.si, c, b);
        }
        while (a != b);
      }
    }

    /// <summary>
    /// The port must exist before CadServiceProvider.CreateInstance, which receives it. The file
    /// manager's command manager is not set here; it only changes through the CommandManager
    /// setter.
    /// </summary>
    public DesktopApplication()
    {
      this.WindowManager = new WindowManager();
      this.WindowManager.AddWindow(new MainWindow("MAINWINDOW", false) { Tag = "InitialWindow" });
      CsTextRenderer.Init(SystemUtil.GetCsRoot());
      this.RendererEventClientPort = new RendererEventClientPort(this);
      CadServiceProvider.CreateInstance(this.RendererEventClientPort);
      IExcelUtil excelUtil = new ExcelUtil();
      this.FileManager = new FileManager(excelUtil);
      this.FileManager.ImageFileHandler = new ImageFileHandler(this);
    }

    /// <summary>
    /// Only MouseInfo messages are acted on; every other type is ignored. Off-thread calls queue
    /// the update asynchronously, so the top-most window is looked up when the queued action runs
    /// rather than when the message arrived.
    /// </summary>
    public void HandleStatusBarDataUpdate(StatusBarDataMessage dataMessage)
    {
      if (System.Threading.Thread.CurrentThread != this.WindowManager.GetDispatcher().Thread)
      {
        this.WindowManager.GetDispatcher().
        BeginInvoke(
          new Action(() =>
          {
            if (dataMessage.GetMessageType() == MessageTypeStatusBarData.MouseInfo)
            {
              this.WindowManager.GetTopMostWindow().MainView.GetStatusBar().SetMouseInfoMessage(
                dataMessage.getInfoMessage());
            }
          }));
      }
      else
      {
        if (dataMessage.GetMessageType() == MessageTypeStatusBarData.MouseInfo)
        {
          this.WindowManager.GetTopMostWindow().MainView.GetStatusBar()
            .SetMouseInfoMessage(dataMessage.getInfoMessage());
        }
      }
    }

    public void SendRendererMessage(RendererMessage message)
    {
      this.CommandManager.Run(new RendererMessageCommand(message));
    }

    /// <summary>
    /// On the UI thread the exception propagates to the caller. From any other thread it is queued
    /// to be thrown on the dispatcher thread, and this method returns normally.
    /// </summary>
    public void handleException(Exception exception)
    {
      if (System.Threading.Thread.CurrentThread != this.WindowManager.GetDispatcher().Thread)
      {
        this.WindowManager.GetDispatcher().BeginInvoke(
          new System.Action(() => { throw exception; }));
      }
      else
      {
        throw exception;
      }
    }

    /// <summary>
    /// The window is added to the manager before Init builds its view. ShareWithPrimary from the
    /// request is handed to the view factory.
    /// </summary>
    public void NewWindow(Rennetor.NData.NNewWindow nNewWindow, bool secondary, string windowType)
    {
      var newWindow = new MainWindow(windowType, secondary) { Tag = nNewWindow.WindowTag, XTag = nNewWindow.XTag};
      this.WindowManager.AddWindow(newWindow);
      newWindow.Init(MainWindowView.CreateMainWindowView(newWindow, nNewWindow.ShareWithPrimary));
    }

    /// <summary>
    /// Two passes: secondary windows are closed first, and only then are primary windows
    /// force-closed.
    /// </summary>
    public void CloseAllWindows()
    {
      foreach (var currWindow in this.WindowManager)
      {
        if (currWindow.IsSecondary)
        {
          currWindow.MainView.CloseDesktopWindow();
        }
      }
      foreach (var currWindow in this.WindowManager)
      {
        if (!currWindow.IsSecondary)
        {
          currWindow.MainView.ForceClose(false, false);
        }
      }
    }

    /// <summary>
    /// Lookups default to "" and are lower-cased, so "No", "FALSE" and "0" count as false. A
    /// missing property matches neither this nor isPropertyTrue.
    /// </summary>
    internal bool isPropertyFalse(String property_)
    {
      var val = SystemUtil.GetProperty(property_, "").ToLower();
      return val.Equals("no") || val.Equals("false") || val.Equals("0");
    }

    internal bool isPropertyTrue(String property_)
    {
      var val = SystemUtil.GetProperty(property_, "").ToLower();
      return val.Equals("yes") || val.Equals("true") || val.Equals("1");
    }

    /// <summary>
    /// Sets up error logging and chooses the renderer. CAD window views always get "ogl"; otherwise
    /// cs.3drend is used. A missing value, or one other than ogl, dx9 or sw, falls back to the
    /// stored renderer preference.
    /// </summary>
    internal void InitRenderer(MainWindow mainWindow)
    {
      var log_flush = isPropertyTrue("cs.3dlogflush");
      ErrorLog.init(SystemUtil.GetProperty("cs.3dlogfile", ""), SystemUtil.GetProperty("cs.3dloglevel", ""), log_flush);
      var cs_3drend = mainWindow.MainView.IsCadWindowView() ? "ogl" : SystemUtil.GetProperty("cs.3drend");
      if (cs_3drend == null || !(cs_3drend.Equals("ogl") || cs_3drend.Equals("dx9") || cs_3drend.Equals("sw")))
      {
        RendererPreferences rp = RendererPreferences.GetRendererPreferences();
        cs_3drend = rp.Renderer;
      }
      // Depth peeling stays on unless the property is explicitly false, so a missing property
      // means enabled.
      var depthPeelingEnabled = !isPropertyFalse("cs.3ddepthpeeling");
      var debugInfoEnabled = isPropertyTrue("cs.3ddebug");
      var cs_3dsetup = SystemUtil.GetProperty("cs.3dsetup", "");
      SolnoRen.Canvas3D.Init(cs_3drend, cs_3dsetup, depthPeelingEnabled);

      if (!SolnoRen.Canvas3D.RendererInitStatus.isRendererRequirementsFulfilled())
      {
        var errMessage = (string)null;
        var exitOnClose = false;
        // Maps the missing-requirement action to a message and whether the error dialog exits on
        // close. DONT_WARN leaves errMessage null, so no dialog is shown.
        switch (SolnoRen.Canvas3D.RendererInitStatus.getMissingRequirementAction())
        {
          case cscontext3d.MissingRequirementAction.BESTEFFORT_WARNS:
            errMessage = FlLocale.getString("Problems_when_initializing_graphics_Tries_to_start_anyway");
            break;
          case cscontext3d.MissingRequirementAction.FULL_WARNS:
            errMessage = FlLocale.getString("Could_not_initialize_3D_graphics");
            exitOnClose = true;
            break;
          case cscontext3d.MissingRequirementAction.FISHY:
            // If software rendering already failed there is nothing left to fall back to.
            // Otherwise the preference is switched to "sw" so the next start uses it.
            if (cs_3drend.Equals("sw"))
            {
              errMessage = FlLocale.getString("Internal_error_when_initializing_graphics");
            }
            else
            {
              errMessage = FlLocale.getString("Could_not_initialize_3D_graphics") + " " + FlLocale.getString("When_you_restart_software_rendering_will_be_used");
              RendererPreferences.ChangeRenderer("sw");
            }
            exitOnClose = true;
            break;
          case cscontext3d.MissingRequirementAction.DONT_WARN:
            break;
          default:
            errMessage = FlLocale.getString("Could_not_initialize_3D_graphics");
            exitOnClose = true;
            break;
        }
        if (errMessage != null)
        {
          var missingRequirements = SolnoRen.Canvas3D.RendererInitStatus.getMissingRequirements();
          var errorDialog = new ErrorDialog(errMessage, missingRequirements, exitOnClose)
          { MainWindow = mainWindow, WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen };
          errorDialog.ShowDialog();
        }
      }
    }

    /// <summary>
    /// Every flag is compared with the exact string "True"; "true" does not match. Whatever throws,
    /// the finally block still sends ResponseCommand when SendResponse is "True" and logs the
    /// timings.
    /// </summary>
    internal void ApplyChanges(CommandAnswer data)
    {

      TimerGroup timer = new TimerGroup("DesktopApplication.ApplyChanges");
      try
      {
        timer.Start("Render");
        foreach (var evt in data.RendererEvents)
        {
          // Each event is disposed right after it is handled.
          RendererEventClientPort.HandleEvent(evt);
          evt.Dispose();
        }
        timer.StopLast();

        if (data.WebInfo != null)
        {
          foreach (var uriString in data.WebInfo.UriStrings)
          {
            try
            {
              // File URIs are launched by their local path; every other scheme is launched by its
              // original string. If any one URI fails, a CsException carrying that URI and the
              // underlying message aborts the remaining URIs and every later section.
              Uri uri = new Uri(uriString);
              var scheme = uri.Scheme;
              if (uri.IsFile)
              {
                System.Diagnostics.Process.Start(uri.LocalPath);
              }
              else if (scheme.Equals("http")
                || scheme.Equals("https"))
              {
                System.Diagnostics.Process.Start(uri.OriginalString);
              }
              else
              {
                System.Diagnostics.Process.Start(uri.OriginalString);
              }
            }
            catch (Exception x)
            {
              var e = new CsException("Could_not_open_document_X#" + uriString);
              e.AppendMessage(x.Message);

              throw e;
            }
          }
        }

        if (data.ClipBoardContent != null)
        {
          // IsSet means push text to the clipboard, and empty or null text clears it. Otherwise
          // the clipboard is read and the finally block always replies, with "" if reading failed,
          // so the other side always gets an answer.
          if (data.ClipBoardContent.IsSet)
          {
            try
            {
              String text = data.ClipBoardContent.ClipBoardContentString;
              if (String.IsNullOrEmpty(text))
              {
                System.Windows.Clipboard.Clear();
              }
              else
              {
                System.Windows.Clipboard.SetText(text);
              }
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
            }
          }
          else
          {
            string clipBoardString = "";
            try
            {
              clipBoardString = System.Windows.Clipboard.GetText();
            }
            catch (Exception)
            {
            }
            finally
            {
              CommandManager.Run(new ClipboardResponseCommand(clipBoardString));
            }
          }
        }

        if (data.Print != null)
        {
          PrintUtil.Print(data.Print.ImagePath, data.Print.Resolution);
        }

        if (data.ClipboardImage != null)
        {
          // IsSet loads the image from an absolute path and places it on the clipboard. Otherwise
          // any clipboard image is exported to a temp PNG. The reply is (false, null) when there
          // is no image, and (false, path) when writing failed after the path was chosen.
          if (data.ClipboardImage.IsSet)
          {
            try
            {
              System.Windows.Media.Imaging.BitmapImage image =
                new System.Windows.Media.Imaging.BitmapImage(new Uri(data.ClipboardImage.ImagePath, UriKind.Absolute));
              Clipboard.SetImage(image);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
            }
          }
          else
          {
            bool imageWasReturned = false;
            string imagePath = null;
            try
            {
              if(Clipboard.ContainsImage())
              {
                imagePath = SystemUtil.GetTempFilePath(".png");
                using (System.IO.FileStream stream = new System.IO.FileStream(imagePath, System.IO.FileMode.Create))
                {
                  using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
                  {
                    System.Windows.Media.Imaging.BitmapSource image = Clipboard.GetImage();
                    System.Windows.Media.Imaging.PngBitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();

                    // OBS!
                    // Fix for a .NET 4.5.1 bug.
                    // http://stackoverflow.com/questions/16513501/clipboard-setimages-get-exception
                    System.Windows.Media.Imaging.BmpBitmapEncoder tmpEnc = new System.Windows.Media.Imaging.BmpBitmapEncoder();
                    tmpEnc.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(image));
                    tmpEnc.Save(memoryStream);
                    // BitmapFrame.Create reads from the current position, so the stream must be
                    // rewound to the start of the BMP just written.
                    memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                    encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(memoryStream));
                    encoder.Save(stream);
                  }
                }
                imageWasReturned = true;
              }
            }
            catch (Exception)
            {
            }
            finally
            {
              CommandManager.Run(new ClipboardImageResponseCommand(imageWasReturned, imagePath));
            }
          }
        }

        // Applied only when the tagged window exists and its view is a MainWindowView.
        if (data.OverrideKeyboardAccelerators != null && WindowManager.HasWindow(data.OverrideKeyboardAccelerators.DesktopTag))
        {
          var win = WindowManager.GetWindow(data.OverrideKeyboardAccelerators.DesktopTag);
          var win2 = win.MainView as MainWindowView;
          if (win2 != null)
          {
            win2.SetOverrideKeyboardAccelerators(data.OverrideKeyboardAccelerators.OverrideKeystrokes,
              data.OverrideKeyboardAccelerators.WorksWhenBlockedKeystrokes, data.OverrideKeyboardAccelerators.ViewTag);
          }
        }

        // The field is cleared in finally even if a handler throws, so handlers never run twice.
        // Handlers added after this point wait for the next "True".
        if (data.GraphicsInitFinished == "True")
        {
          timer.Start("GraphicsInit");
          if (this.sh != null)
          {
            try
            {
              this.sh();
            }
            finally
            {
              this.sh = null;
            }
          }
          timer.StopLast();
        }

        if (data.GraphicsDisconnectFinished == "True")
        {
          timer.Start("GraphicsDisconnected");
          if (this.si != null)
          {
            try
            {
              this.si();
            }
            finally
            {
              this.si = null;
            }
          }
          timer.StopLast();
        }

        if (data.TimeInfo != null)
        {
          TaskTimeManager.addTaskTimes(data.TimeInfo);
        }

        // A status starting with DOC_SERVER_PORT_MESSAGE is reported as null; any other non-null
        // status is passed on unchanged.
        if (data.StartDocumentationServer == "True")
        {
          var docServerStatus = TomcatLaunchUtil.StartDocumentationServer();
          this.CommandManager.Run(new DocumentationServerStartedCommand(SystemUtil.GetLocalIpAddress(),
            SystemUtil.GetDocPort(), docServerStatus != null && docServerStatus.StartsWith(TomcatLaunchUtil.DOC_SERVER_PORT_MESSAGE) ? null : docServerStatus));
        }

        if (data.RestartDocumentationServer == "True")
        {
          // Stops with a 10 000 ms timeout, then starts again, passing the preference string when
          // one was sent.
          TomcatLaunchUtil.StopDocumentationServer(10 * 1000); // 10 sec timeout when restarting
          var docServerStatus = TomcatLaunchUtil.StartDocumentationServer(data.PreferenceValue != null ? data.PreferenceValue.StringValue : null);
          this.CommandManager.Run(new DocumentationServerStartedCommand(SystemUtil.GetLocalIpAddress(),
            SystemUtil.GetDocPort(), docServerStatus != null && docServerStatus.StartsWith(TomcatLaunchUtil.DOC_SERVER_PORT_MESSAGE) ? null : docServerStatus));
        }

        if (data.StopDocumentationServer == "True")
        {
          TomcatLaunchUtil.StopDocumentationServer();
        }

        if (data.TestWebApplication != null)
        {
          WebServerManager.StartApplicationServer(data.TestWebApplication.Browser, data.TestWebApplication.Application);
        }

        if(data.WidgetDataRequest != null)
        {
          WindowManager.GetWindow(data.WidgetDataRequest.DesktopTag).ViewManager.HandleWidgetDataRequest(data.WidgetDataRequest);
        }

        // Requires both the object to select and the DelayedReInit flag. One
        // InitializeGraphicsCommand is sent per non-secondary window, tagged with that window's
        // Tag.
        if (data.ObjectToSelectAfterGraphicsInit != null && data.DelayedReInit == "True")
        {
          foreach (var win in WindowManager )
          {
            if(!win.IsSecondary)
            {
              CommandManager.Run(new InitializeGraphicsCommand(4, null, data.ObjectToSelectAfterGraphicsInit, win.Tag, false));
            }
          }
        }

        if (data.LicenseConnectionLost != null)
        {
          // Created on the first lost-connection notice and reused for later ones.
          if (LicenseServerConnectionLostHandler == null)
            LicenseServerConnectionLostHandler = new LicenseServerConnectionLostHandler();

          LicenseServerConnectionLostHandler.HandleLicenseServerConnection(data.LicenseConnectionLost);
        }

      }
      finally
      {
        if (data.SendResponse == "True")
        {
          CommandManager.Run(new ResponseCommand());
        }

        timer.Stop();
        TimerUtil.GetInstance().UpdateLog(timer, "\n");
      }
    }

    public static void ExitJava()
    {
      JavaBridgeCommandManager.ExitJava();
    }
  }
}
