/*
 * Provides the CAD variant of the main window view. It owns at most one CadContext3D, built from
 * the stored target axis and the CadCallback given at construction. Ribbon, layout and state
 * queries get fixed values or empty bodies, and window, grid, view and perspective handling is
 * left abstract for subclasses. SetMainCanvasProperties has to run before CreateGraphicsContext,
 * because the target axis it stores becomes the context's canvas tag. CloseDesktopWindow and
 * DestroyGraphicsContext dispose that context.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using RallaVik;
using System.Windows.Threading;
using MineLia.Controls;

namespace MineLia
{
  public abstract class CadMainWindowView : IMainWindowView
  {
    /// <summary>
    /// Null before CreateGraphicsContext runs and again after DestroyGraphicsContext.
    /// </summary>
    private Cadcontext.CadContext3D   cadContext3d;
    private CadCallback               callBackFunctions;
    /// <summary>
    /// Used as the canvas tag of the 3D context, and therefore also as its registration key with
    /// CadServiceProvider.
    /// </summary>
    private string                    targetAxis;

    public ExternalBridge             ExternalBridge { get; private set; }

    public Control                    FocusControl { get; private set;}

    //---------- constructor -------------------------------------


    public CadMainWindowView(CadCallback callback)
    {
      callBackFunctions = callback;
      ExternalBridge    = new ExternalBridge();
    }

    public void SetMainCanvasProperties(string targetAxis, string viewTag, string widgetTag, string pathTag)
    {
      // Only the target axis is kept; the view, widget and path tags are not stored.
      this.targetAxis = targetAxis;
    }

    public void CreateGraphicsContext()
    {
      // The desktop tag is empty, so the listener's target events match only renderer events whose
      // target tag is also empty, and CadContext3D repaints with an empty tag.
      cadContext3d = new Cadcontext.CadContext3D("", targetAxis, callBackFunctions );
    }

    public void DestroyGraphicsContext()
    {
      Rennetor.Logging.Logger.Log("Invoke Destroy Cad GraphicsContext");
      // Repeated calls do nothing once the context is gone, because the field is cleared after
      // disposal.
      if( cadContext3d != null )
      {
        cadContext3d.Dispose();
        cadContext3d = null;
      }
    }
    //-------------------------------------

    public bool IsCadWindowView()
    {
      // Fixed answer that identifies this view as the CAD kind of main window.
      return true;
    }


    //-------------------- ribbon handling ------------------------------------------


    public void StoreCurrentRibbonTab()
    {
    }
    /// <summary>
    /// Like the other ribbon members, this method does nothing; the view keeps no ribbon state.
    /// </summary>
    public void RestoreCurrentRibbonTab()
    {
    }
    public void SelectRibbonTab(string name)
    {
    }
    public void UpdateRibbonIcon(FrameworkElement control, string icon)
    {
    }
    /// <summary>
    /// Returns null for every name, so callers must cope with a missing ribbon control.
    /// </summary>
    public FrameworkElement GetRibbonControl(String name)
    {
      return null;
    }

    public void FillRibbon(object nMainWindow)
    {
    }
    public void SetQuickAccessMenuItemEnable(FrameworkElement control, bool enabled)
    {
    }
    public void UpdateRibbonQuickAccessToolbar(Object o)
    {
    }

    public void UpdateRibbonQuickAccessPosition(bool above)
    {
    }
    public void UpdateRibbonMinimize(bool minimized)
    {
    }
    //----------------------------------------------------------------


    public bool GetVisible()
    {
      // Always reports the view as visible; SetVisible below ignores its argument.
      return true;
    }
    public void SetVisible( bool visible)
    {
    }
    public void CompleteBlock( bool block)
    {
    }
    //----------------------------

    public abstract void InitExternalBridge();

    //----------------------------

    public void ForceClose(bool mayContactServer,bool shutdownServer)
    {
      // A request to shut the server down is refused with ArgumentException; otherwise the call
      // goes to the single-argument overload that a subclass implements.
      if( shutdownServer )
      {
        throw new ArgumentException( "Internal error: Cad windows don't support shutting down the server");
      }
      else
      {
        ForceClose(mayContactServer);
      }
    }

    //---------------------------

    public abstract void PostApplicationStartup(bool shareWithPrimary, bool show);

    public void CloseDesktopWindow()
    {
      // Closing the desktop window only disposes the graphics context; nothing else is closed
      // here.
      DestroyGraphicsContext();
    }
    //------------------------

    //---------------- delegated to ResizeableWindow
    public abstract Window GetOwner();
    public abstract Dispatcher GetDispatcher();

    public abstract bool IsClosed();

    public abstract bool IsTopmost();

    public abstract bool Activate();

    public abstract void SetWindowStateAndSize(WindowState state, double width, double height, bool exactSize);



    public abstract void SetSize(double width, double height);

    public abstract double GetWidth();

    public abstract double GetHeight();

    public abstract double GetLeft();

    public abstract double GetTop();

    public abstract WindowState GetWindowState();

    //------------------------
    public abstract void ForceClose(bool mayContactServer);

    //--------------- delegated to RestorableLayout

    public abstract List<FrameworkElement> GetBlockingElements();

    public List<FrameworkElement> GetBlockingRibbonElements()
    {
      // Returns a new empty list on each call, so callers may modify it without affecting later
      // calls.
      return new List<FrameworkElement>();
    }

    public abstract List<FrameworkElement> GetViewPanels();



    public abstract List<string> GetOpenOptionalViews();



    public abstract object FindResource(string resourceKey);

    public abstract object TryFindResource(String resourceKey);

    public abstract Grid GetFullWindowGrid();

    public abstract Grid GetModelBuilderGrid();

    public abstract Grid GetResultsTableGrid();

    public abstract Grid GetSelectListGrid();

    public abstract Grid GetSettingsGrid();

    public abstract Grid GetGraphicsGrid();

    public abstract Grid GetMessageGrid();

    public abstract Grid GetProgressGrid();

    public abstract Grid GetLogGrid();

    public abstract Grid GetExternalProcessGrid();

    public abstract Grid GetBuilderAreaGrid();

    public abstract Grid GetPreviewGrid();

    public abstract Grid GetMaterialPickerGrid();

    public abstract Grid GetHelpGrid();

    public abstract WebBrowser GetHelpBrowser();

    public abstract IDesktopView GetView(string viewID);

    public abstract IEnumerable<IDesktopView> GetViewsStartingWith(string viewID);


    public abstract void ActivateView( string viewID, ViewUtil.ShowViewOperation operation, FrameworkElement control);

    public abstract void ShowView( string viewID, Grid grid);

    public abstract void ShowView( string viewID, Grid grid, ViewUtil.ShowViewOperation operation);

    public abstract string GetActiveView();

    public abstract DependencyObject GetActiveDependencyObject();

    public void MoveViewToView(string viewID, string targetViewID)
    {
    }

    public void TileView(string viewID, bool vertical)
    {
    }

    public void StackViews(string viewID)
    {
    }

    public void SetIcon(string icon)
    {
    }

    public void SetFallbackFocus()
    {
    }

    public abstract void CloseView(string viewID);


    public void SetDisableCloseWhileBlocked(bool disableCloseWhileBlocked)
    {
    }

    public Control GetFocusControl()
    {
      // The control is created on the first request and reused afterwards, so every caller gets
      // the same instance.
      return FocusControl ?? (FocusControl = new Control());
    }

    public abstract void RequestClose(string viewID);



    public abstract void EnterFullWindowMode();

    public abstract void LeaveFullWindowMode(PerspectiveUtil.PerspectiveType? newPerspective);

    public void SetIsRecordingCode(bool isRecordingCode)
    {
    }



    public abstract void CycleView(bool next);

    public abstract void SetTitle(string title);

    public abstract IDesktopView MakeDesktopView(string viewContainerTag, string widgetBlockingUtil,  FrameworkElement content);

    public abstract IStatusBar GetStatusBar();
    public abstract ITaskBarProgress GetTaskBarProgress();

    public abstract void ResetDesktop();

    public abstract void SetPerspective(PerspectiveUtil.PerspectiveType? perspectiveType);

    public abstract PerspectiveUtil.PerspectiveType? GetPerspective();

    public abstract PerspectiveUtil.PerspectiveType? GetLastPerspective();

    public abstract IPerspectiveDefinitionContainer GetPerspectiveDefinitionContainer();

    public abstract bool IsFullWindowPerspective();

    public abstract void ShowDialog(Window window);



    public void HandleDialogKeypress(Object sender, KeyEventArgs e)
    {
    }

    public void AllowNextContextualTabSwitch()
    {
    }
  }

  //============================================================================

  public abstract class CadCallback
  {
    public CadCallback()
    {
    }

    /// <summary>
    /// When this is set, CadRenderEventListener passes every renderer event to the handler and
    /// batches repaints itself, and CadContext3D stops calling Repaint directly.
    /// </summary>
    public virtual Action<object> AdditionalRenderHandler { get; set; }

    /// <summary>
    /// Receives 0, 1 or 2 from CadRenderEventListener, chosen from the scene type and the mesh
    /// flag; the base implementation ignores the value.
    /// </summary>
    public virtual void SetRenderMode(string desktop, int renderMode)
    {
    }

    /// <summary>
    /// Receives 3 for vertex, 2 for edge, 1 for face and 0 for domain picking, and -1 for any other
    /// pick target.
    /// </summary>
    public virtual void ChangeSelectionFilter(string desktop, int selectionDimension)
    {
    }

    /// <summary>
    /// changedDomain runs from 0 for points to 3 for domains. With clearAll true the listener sends
    /// the single id -1, and clearMarking also passes type 0 and changedDomain -1.
    /// </summary>
    public virtual void HighlightSelected(string desktopTag, int type, int[] partIds, bool flag, int changedDomain, bool clearAll = false)
    {
    }

    public virtual void ChangeMouseListener(string desktop, string mouseListenerType)
    {
    }

    public virtual void SetSymbolsRenderMode(string desktop, bool renderSymbols)
    {
    }

    /// <summary>
    /// Called with the desktop tag from CadContext3D, and with an empty string from the listener's
    /// batched repaint.
    /// </summary>
    public virtual void Repaint(string desktop)
    {
    }
  }
}
