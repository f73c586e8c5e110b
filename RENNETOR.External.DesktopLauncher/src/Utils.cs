/*
 * Supplies platform detection and view helpers for the launcher. TargetPlatform inspects the
 * executing assembly's folder to tell an x86 build from an x64 one, and Launcher uses it for the
 * architecture folder and the server path. EmbedView places a view supplied by the initializer
 * inside a Windows Forms control, while the view methods translate string view IDs from Views into
 * RennetorView values or list those IDs by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms.Integration;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using MineLia;

namespace RENNETOR.External.DesktopLauncher
{
  public class Utils : UtilsBase
  {
    internal enum Platform
    {
      X86, X64
    }

    /// <summary>
    /// Reports X86 only when the folder holding the executing assembly ends with "win32", as in
    /// ...\bin\win32\launcher.dll; any other folder, or a null location, gives X64.
    /// </summary>
    internal static Platform TargetPlatform
    {
      get
      {
        var assemblyPath = Assembly.GetExecutingAssembly().Location;
        if (assemblyPath != null)
        {
          var dirInfo = new DirectoryInfo(assemblyPath);
          if (Path.GetDirectoryName(dirInfo.FullName).EndsWith("win32"))
          {
            return Platform.X86;
          }
        }
        return Platform.X64;
      }
    }
    /// <summary>
    /// Returns without doing anything when either the host or the initializer is null.
    /// </summary>
    public static void EmbedView(string viewID, IMainWindowInitializer mainWindowInitializer, System.Windows.Forms.Control host)
    {
      if (host == null || mainWindowInitializer == null)
        return;

      var handleContract = mainWindowInitializer.GetViewHandleContract(viewID);
      var elementHost = new ElementHost();
      elementHost.Top = 30;
      elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
      // The view's handle contract is turned into a WPF element and hosted in an ElementHost that
      // fills the host control.
      elementHost.Child = System.AddIn.Pipeline.FrameworkElementAdapters.ContractToViewAdapter(handleContract);
      // The host's window handle is created before it is added to the host's controls.
      elementHost.CreateControl();
      host.Controls.Add(elementHost);
    }

    public override RennetorView GetRennetorView(string viewID)
    {
      return TranslateToRennetorView(viewID);
    }

    /// <summary>
    /// Matching uses exact string equality, so a plot window ID is recognized only when it equals
    /// PlotWindowPrefix itself; any other or null ID maps to Default.
    /// </summary>
    public static RennetorView TranslateToRennetorView(string viewID)
    {
      RennetorView viewState;
      switch (viewID)
      {
        case Views.Graphics:
          viewState = RennetorView.CanvasView;
          break;
        case Views.Log:
          viewState = RennetorView.ConsoleView;
          break;
        case Views.Message:
          viewState = RennetorView.MessageView;
          break;
        case Views.ResultsTable:
          viewState = RennetorView.ResultsView;
          break;
        case Views.Settings:
          viewState = RennetorView.SettingsView;
          break;
        case Views.ModelBuilder:
          viewState = RennetorView.TreeView;
          break;
        case Views.Progress:
          viewState = RennetorView.ProgressView;
          break;
        case Views.BuilderArea:
          viewState = RennetorView.BuilderAreaView;
          break;
        case Views.ExternalProcess:
          viewState = RennetorView.ExternalProcessView;
          break;
        case Views.FullWindow:
          viewState = RennetorView.FullWindowView;
          break;
        case Views.HelpView:
          viewState = RennetorView.HelpView;
          break;
        case Views.MaterialPicker:
          viewState = RennetorView.MaterialPicker;
          break;
        case Views.Add_Physics:
          viewState = RennetorView.AddPhysicsView;
          break;
        case Views.Add_Study:
          viewState = RennetorView.AddStudyView;
          break;
        case Views.PlotWindowPrefix:
          viewState = RennetorView.Window;
          break;
        case Views.ReportPreview:
          viewState = RennetorView.ReportPreview;
          break;
        default:
          viewState = RennetorView.Default;
          break;
      }
      return viewState;
    }

    public override IEnumerable<string> GetViewIds()
    {
      // Lists the values of the public string fields of Views, constants included, read statically
      // with a null target; the list is re-evaluated on each enumeration.
      return typeof(Views).GetFields().Where(fi => fi.FieldType.Equals(typeof(string))).Select(fi => (string)fi.GetValue(null));
    }
  }
}
