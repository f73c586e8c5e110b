/*
 * Connects the host's IHostDesktop calls to an embedded CAD desktop, passing almost every call
 * through SynchronizationControl.InvokeIfNecessary so the work runs on the desktop's own thread.
 * The constructor gives the desktop two callbacks, ClosingAction and CloseDesktopView, so the
 * desktop reports window and view closes back into this instance. Views announced through
 * ViewCreated are recorded in m_createdViews, and both close paths use that list to choose which
 * views to close through m_MainWindowInitializer. ClosingAction sets m_MainWindowInitializer to
 * null, and from then on StatusBarDataUpdated does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using Rennetor.ComAddIn.AddIn.Test;


namespace RENNETOR.External.DesktopLauncher
{
    [Serializable]
    public partial class CadDesktopHostWindow : IHostDesktop
    {
        /// <summary>
        /// View IDs embedded by ViewCreated, each stored once because ViewCreated checks Contains
        /// first; CloseDesktopView removes an entry, and ClosingAction walks whatever is still
        /// listed.
        /// </summary>
        private readonly List<string> m_createdViews = new List<string>();
        private IRenderApiHandler m_renderApiHandler;
        private ICadEmbeddedDesktop m_CadEmbeddedDesktop;
        private IMainWindowInitializer m_MainWindowInitializer;
        /// <summary>
        /// Domain that ClosingAction may unload when the environment opt-in is set.
        /// </summary>
        private AppDomain m_ixteTiaDomain;
        
        public IManagedRenderCommands ManagedRenderCommands { get; set; }
        public bool HandleManagedEvents { get; set; }
        /// <summary>
        /// Static, so one callback is shared by every instance; ClosingAction calls it before
        /// closing the main window, and only while m_MainWindowInitializer is not null.
        /// </summary>
        public static Action CloseRennetorServer { get; set; }

        public CadDesktopHostWindow(ICadEmbeddedDesktop cadEmbeddedDesktop, IMainWindowInitializer mainWindowInitializer, AppDomain ixteTiaDomain)
        {
            m_CadEmbeddedDesktop = cadEmbeddedDesktop;
            m_MainWindowInitializer = mainWindowInitializer;
            m_ixteTiaDomain = ixteTiaDomain;
            // With these delegates set, closing the desktop or one of its views runs ClosingAction
            // or CloseDesktopView on this instance.
            cadEmbeddedDesktop.ClosingAction           = ClosingAction;
            cadEmbeddedDesktop.CloseDesktopViewAction  = CloseDesktopView;
            // SetupCommands is marshalled to the desktop's thread like the other desktop calls.
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(SetupCommands);

            // The flag is copied once here; when it is false, ManagedRenderCommands stays null
            // unless a caller sets it later.
            HandleManagedEvents = cadEmbeddedDesktop.HandleManagedEvents;
            if(HandleManagedEvents)
            {
                ManagedRenderCommands = new RenderCommands(m_CadEmbeddedDesktop);
            }
        }

        /// <summary>
        /// Passes both the old and the new value through unchanged, on the desktop's thread.
        /// </summary>
        public void ModelBuilderEnableChanged(bool oldValue, bool newValue)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.ModelBuilderEnableChanged(oldValue, newValue));
        }

        /// <summary>
        /// Steps run in this order: stop the server callback, close the main window, close every
        /// tracked view silently, drop the initializer, then maybe unload the domain; any exception
        /// ends the sequence at that point and is swallowed, so later steps, the unload among them,
        /// are skipped.
        /// </summary>
        private void ClosingAction()
        {
            try
            {
                if (m_MainWindowInitializer != null)
                {
                    if (CloseRennetorServer != null)
                        CloseRennetorServer( );

                    m_MainWindowInitializer.Close();
                    foreach (string viewID in m_createdViews)
                    {
                        m_MainWindowInitializer.CloseDesktopView(viewID, true);
                    }
                }

                // Setting this to null makes StatusBarDataUpdated return early from now on.
                m_MainWindowInitializer = null;

                // Unloading the desktop AppDomain is opt-in: it happens only when the
                // UnloadRennetorDomain environment variable is exactly "true", so any other value,
                // including "True", leaves the domain loaded.
                string unloadDomain = Environment.GetEnvironmentVariable("UnloadRennetorDomain");
                // A domain that is already finalizing for unload is left alone, and the default
                // AppDomain is excluded because AppDomain.Unload cannot unload it.
                if (!string.IsNullOrEmpty(unloadDomain) && unloadDomain == "true" && !m_ixteTiaDomain.IsFinalizingForUnload() &&
                    !m_ixteTiaDomain.IsDefaultAppDomain())
                    AppDomain.Unload(m_ixteTiaDomain);
            } 
            catch(Exception)
            {
                // ignored
            } 
            }

        /// <summary>
        /// Only listed IDs are closed and then removed, so an unknown ID, or a second close of the
        /// same view, does nothing.
        /// </summary>
        private void CloseDesktopView(string viewID, bool silent)
        {
            if (m_createdViews.Contains(viewID))
            {
                m_MainWindowInitializer.CloseDesktopView(viewID, silent);
                m_createdViews.Remove(viewID);
            }
        }

        public void SetTitle(string title)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.SetTitle(title));
        }
       
        public void SetTitle(string viewID, string title)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.SetTitle(viewID, title));
        }

        public void SetIcon(string viewID, string icon)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.SetIcon(viewID, icon));
        }

        public void ShowView(string viewID)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.ShowView(viewID)); 
        }
        
        /// <summary>
        /// The view is embedded on the desktop's thread in the host control that GetHostForView
        /// returns, while the ID is recorded on the calling thread; calling again with the same ID
        /// embeds again but adds no duplicate entry.
        /// </summary>
        public void ViewCreated(string viewID)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(delegate{
                Utils.EmbedView(viewID, m_MainWindowInitializer, m_CadEmbeddedDesktop.GetHostForView(viewID));
            });
        	if (!m_createdViews.Contains(viewID))
            	m_createdViews.Add(viewID);
        }

        /// <summary>
        /// The value 1000 is returned unless the marshalled delegate has set width before
        /// InvokeIfNecessary returns.
        /// </summary>
        public int GetWidth()
        {
            int width=1000;
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => width = m_CadEmbeddedDesktop.GetWidth());
                return width;
            }
        
        /// <summary>
        /// Same pattern as GetWidth, with 700 as the fallback height.
        /// </summary>
        public int GetHeight()
        {
            int heigth = 700;
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => heigth = m_CadEmbeddedDesktop.GetHeight());
                return heigth;
            }
            

        /// <summary>
        /// Falls back to a two-element array of zeros; otherwise the desktop's own array replaces
        /// it.
        /// </summary>
        public int[] GetDesktopLocation()
        {
            int[] location = new int[2];
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => location = m_CadEmbeddedDesktop.GetDesktopLocation());
                return location;
            }
            
        public void SetSymbolsRenderMode(bool renderSymbols)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => CsCallbackCommands.SetSymbolsRenderMode(renderSymbols));
        }
 
        public void FullWindowViewIsClosedNotify()
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => CsCallbackCommands.FullWindowViewIsClosedNotify());
        }
 
        /// <summary>
        /// After ClosingAction there is no initializer to read status data or the memory tooltip
        /// from, so the update is dropped.
        /// </summary>
        public void StatusBarDataUpdated()
        {
            if (m_MainWindowInitializer == null)
                return;
            
            // Status bar text and server memory tooltip are fetched and applied together inside a
            // single marshalled call.
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.SetStatusBar(m_MainWindowInitializer.GetStatusBarData(), m_MainWindowInitializer.GetServerMemoryToolTip()));
        }

        public void ShowProgress(int work)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.SetProgress(work));
        }

        public void HideProgress(bool operationalCancelButton)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.HideProgress(operationalCancelButton));
        }

        public void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.SetCancel(visible, enabled, icon, cancelTooltip, progressTooltip));
        }

        public void OpenModelLibraryModel(string fileName)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => CsCallbackCommands.OpenModelLibrary(fileName));
        }

        public void ExecuteTestCommand(string command, string[] parameters)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => TestCommandHandler.ExecuteTestCommand(command, parameters));
        }

        /// <summary>
        /// Unlike the other forwarding methods, any exception from the toolbar update is swallowed
        /// here.
        /// </summary>
        public void UpdateToolbarContext(string toolbar)
        {
            try
            {
                m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => CsCallbackCommands.UpdateToolGroup(toolbar));
            }
            catch (Exception)
            {
            }
        }

        public void TransferGeometryToCad( string cadFile, long geomId )
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary( ( ) =>
                CsCallbackCommands.TransferGeometryToCadHandling( cadFile, geomId ) );
        }

        public void StoreRealToVirtualMap( Int32[][] realToVirtualMap )
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary( ( ) =>
                CsCallbackCommands.StoreRealToVirtualMapHandling( realToVirtualMap ) );
        }
        
        /// <summary>
        /// False is returned unless the delegate has run and set show before InvokeIfNecessary
        /// returns.
        /// </summary>
        public bool ShowGeometryInCad(long geomId)
        {
            bool show = false;
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => show = CsCallbackCommands.ShowGeometryInCadHandling(geomId));
            return show;
        }
        
        public void PostApplicationStartup()
        {
            // The null-conditional call means nothing happens when the desktop has no post-startup
            // action.
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.PostApplicationStartupAction?.Invoke());          
        }
        
        public void SetBlockingClose(string viewId, bool blockingClose)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => m_CadEmbeddedDesktop.SetBlockingClose(viewId, blockingClose)); 
        }
        /// <summary>
        /// Passes the Repaint method group directly, so no closure is created.
        /// </summary>
        public void RenderContext()
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(CsCallbackCommands.Repaint);
        }
        public void HighlightSelected(int type, int[] partIds, bool flag, int changedDomain, bool clearAll)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => CsCallbackCommands.HighlightSelected(type, partIds, flag, changedDomain, clearAll));
        }
        public void ChangeMouseListener(string mouseListenerType)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => CsCallbackCommands.ChangeMouseListener(mouseListenerType));
        }
        public void ChangeSelectionFilter(int selectionDimension)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => CsCallbackCommands.ChangeSelectionFilter(selectionDimension));
        }
        public void SetRenderMode(int renderMode)
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() => CsCallbackCommands.SetRenderMode(renderMode));
        }

        /// <summary>
        /// Calls the initializer directly on the caller's thread without marshalling, and needs
        /// m_MainWindowInitializer to be set, which holds only until ClosingAction runs.
        /// </summary>
        private void RunAction(string action)
        {
            m_MainWindowInitializer.RunAction(action);
        }
    }
}
