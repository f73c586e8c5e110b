/*
 * Connects a server-side model to the WPF view. ApplyChanges takes each NMainWindow update and
 * sends its parts to the ribbon, views, sections, widgets, progress displays, dialogs, window size
 * and reconnect handling. While the view is in the full-window edit perspective, views, sections
 * and widget changes for other containers are parked in hold tables keyed by container tag, and
 * carryOutChangesOnHold replays them once the perspective has changed. Block counts nested block
 * and release calls and uses two one-shot dispatcher timers to make blocked elements unclickable
 * and then disabled, restoring ribbon state on the last release. Init must run before almost
 * everything else, since the managers, timers and listener set are created there. StartJava and
 * the reconnect path replace the command manager that all windows share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using MineLia;
using MineLia.Controls;
using IxteTia;
using IxteTia.Bridge;
using IxteTia.Controls;
using IxteTia.ControlsImpl;
using IxteTia.Help;
using IxteTia.TextRenderer;
using IxteTia.XFiles;
using Rennetor.Command;
using Rennetor.Communication;
using Rennetor.CommunicationUtil;
using Rennetor.Logging;
using Rennetor.NativeCommunication;
using Rennetor.NData;
using RallaVik;
using Screen = System.Windows.Forms.Screen;
using System.Reflection;
using System.Windows.Input;

namespace IxteTia
{
	/// <summary>
	/// One controller per desktop window; the visible window is reached through MainView, and most
	/// work is handed to the managers built in Init.
	/// </summary>
	public class MainWindow
	{
		/// <summary>
		/// Created in Init. ApplyChanges queues every progress update to each listener, and
		/// AddCsProglevelListener adds entries that are removed again when their progress bar
		/// unloads.
		/// </summary>
		public ISet<IProgressListener> ProgressListeners;
		public string Tag { get; set; }
		public string XTag { get; set; }
		public string WindowType { get; set; }
		public bool IsSecondary { get; private set; }

		public bool BlockKeyboardShortcuts { get; set; }

		public bool SkipDoc { get; set; }
		public MineLia.IMainWindowView MainView { get; protected set; }

		public bool FirstConnect { get; set; }

		/// <summary>
		/// Stored on the application object rather than on this window, so replacing it here
		/// (StartJava, the reconnect path in ApplyChanges) changes the manager every window uses.
		/// </summary>
		public IBridgeCommandManager CommandManager
		{
			get
			{
				return App.DesktopApplication.CommandManager;
			}
			set
			{
				App.DesktopApplication.CommandManager = value;
			}
		}
		public IxteTia.Bridge.BridgeCommonDialogManager CommonDialogManager { get; protected set; }
		public IxteTia.Bridge.BridgeDialogViewManager DialogViewManager { get; protected set; }
		public ViewManager ViewManager { get; protected set; }
		public HelpManager HelpManager { get; private set; }
		public WidgetUpdateManager WidgetUpdateManager { get; protected set; }
		public ModelBuilder ModelBuilder { get; set; }
		public ICodeEditorModel CodeEditorModel { get; set; }

		/// <summary>
		/// Hold tables keyed by view container tag. viewOnHold, addSectionOnHold, addWidgetOnHold
		/// and widgetChangeOnHoldOrFilteredOrBlocked fill them during full-window edit, and
		/// carryOutChangesOnHold replays and empties all four after the perspective has changed.
		/// </summary>
		private readonly Dictionary<string, NView> viewsOnHold = new Dictionary<string, NView>();
		private readonly Dictionary<string, List <NSectionAdded>> sectionAddedsOnHold = new Dictionary<string, List<NSectionAdded>>();
		private readonly Dictionary<string, List <NWidgetAdded>> widgetAddedsOnHold = new Dictionary<string, List< NWidgetAdded>> ();
		private readonly Dictionary<string, List <NWidgetChange>> widgetChangesOnHold = new Dictionary<string, List<NWidgetChange>>();
		/// <summary>
		/// Containers that received a view add, kill, close-all-but or show-help change during
		/// full-window edit. Later non-dead changes for them are dropped, and carryOutChangesOnHold
		/// replays their held changes and clears the set.
		/// </summary>
		private readonly HashSet<string> deadViews = new HashSet<string>();
		/// <summary>
		/// Containers that got a view KILL or CLOSE_ALL_BUT in the current ApplyChanges batch. It
		/// is cleared just before each batch's widget changes are filtered and is read through
		/// IsViewKilled.
		/// </summary>
		private readonly HashSet<string> killedViews = new HashSet<string>();

		private ProgressView progressView = null;
		public ProgressWindow ProgressWindow { get; private set; }
		public CadOperation CadOperation { get; protected set; }

		/// <summary>
		/// Lazily asks ViewManager for a progress view on first read when Init did not supply one
		/// from a progress panel; while the result stays null the request is repeated on every
		/// read.
		/// </summary>
		private ProgressView ProgressView
		{
			get
			{
				if (progressView == null)
				{
					progressView = ViewManager.GetProgressView();
				}
				return progressView;
			}
			set
			{
				progressView = value;
			}
		}

		/// <summary>
		/// Fetched from MainView in Init. TriggerFocusLost passes it to WidgetUtil, and
		/// TearDownGUITest gives it keyboard focus.
		/// </summary>
		private Control focusControl = null;
		/// <summary>
		/// Non-null only while WaitForWidgetLoadingToBeDone is draining the dispatcher. SetFocus
		/// and TriggerFocusLost do nothing while it is set, so focus calls that re-enter during the
		/// wait are ignored.
		/// </summary>
		private FrameworkElement controlAboutToGetFocus = null;

		#region GUITest

		public string LastTextFieldMouseDown { get; set; }

		public string LastTextFieldMouseUp { get; set; }
		#endregion

		/// <summary>
		/// Holds the IsEnabled value each blocking ribbon element had before disableTimer turned it
		/// off, so the last Block(false) can put it back. UpdateRibbonTabEnableMap overwrites
		/// entries that are changed while blocked.
		/// </summary>
		private readonly Dictionary<FrameworkElement, bool> ribbonTabEnableMap = new Dictionary<FrameworkElement, bool>();

		/// <summary>
		/// Binary payloads announced in an update, keyed by WidgetBinaryID, waiting for a widget
		/// change that refers to them. getSourceWidgetBinaryData removes each entry when it is
		/// claimed, and Dictionary.Add throws if an ID arrives while the same ID is still
		/// unclaimed.
		/// </summary>
		public Dictionary<int, NWidgetBinaryData> UnclaimedWidgetBinaryData = new Dictionary<int, NWidgetBinaryData>();
		public HashSet<String> SpecialStates = new HashSet<String>();

		private DispatcherTimer hitTestVisibleTimer;
		private DispatcherTimer disableTimer;

		/// <summary>
		/// blocked turns true on the first Block(true) and false only when blockCounter is back at
		/// zero; the counter lets nested blocks need matching releases. Example: Block(true),
		/// Block(true), Block(false) leaves the counter at 1 and the window still blocked.
		/// </summary>
		private volatile bool blocked = false;
		private volatile int blockCounter = 0;
		/// <summary>
		/// ENTER_SPECIAL_STATE changes that arrived while blocked; runOrClearBlockedChanges applies
		/// them after the last release.
		/// </summary>
		private List<NWidgetChange> blockedWidgetChanges = new List<NWidgetChange>();

		/// <summary>
		/// Static, so it covers every window. RevertToFactorySettings sets it and nothing in this
		/// class resets it; BlockSettingsSave exposes it read-only.
		/// </summary>
		private static bool blockSettingsSave = false;

		private DesktopPreferencesListener prefsListener;

		public static bool BlockSettingsSave
		{
			get
			{
				return blockSettingsSave;
			}
		}

		/// <summary>
		/// Returns the live set, not a copy, so callers share the set that carryOutChangesOnHold
		/// clears.
		/// </summary>
		public HashSet<string> GetDeadViews()
		{
			return deadViews;
		}

		public bool IsViewKilled(string viewContainer)
		{
			return killedViews.Contains(viewContainer);
		}

		public bool IsBlocked()
		{
			return blocked;
		}

		/// <summary>
		/// Usable only after Init has assigned MainView.
		/// </summary>
		public Dispatcher Dispatcher
		{
			get
			{
				return MainView.GetDispatcher();
			}
		}

		/// <summary>
		/// Only records the window type and the secondary flag. Init must be called with a view
		/// before the window is used, because Dispatcher, the managers and the timers all depend on
		/// it.
		/// </summary>
		public MainWindow(string windowType, bool secondary)
		{
			WindowType = windowType;
			IsSecondary = secondary;
		}

		/// <summary>
		/// The desktop utils go to the view's external bridge before MainView is assigned. Only CAD
		/// window views get a progress panel connected to the view named progress; other views rely
		/// on the lazy ProgressView getter.
		/// </summary>
		public void Init(MineLia.IMainWindowView mainWindowView)
		{
			mainWindowView.ExternalBridge.SetDesktopUtils(new IxteTiaUtils(this));

			MainView = mainWindowView;
			ViewManager = new ViewManager(this);
			if (MainView.IsCadWindowView())
			{
				MainView.InitExternalBridge();
				ProgressPanel progressPanel = new ProgressPanel();
				MainView.GetView("progress").Connect(progressPanel.MainPanel);
				ProgressView = progressPanel.ProgressView;
			}
			focusControl = MainView.GetFocusControl();

			HelpManager = new HelpManager(this);
			WidgetUpdateManager = new WidgetUpdateManager(this);
			CommonDialogManager = new Bridge.BridgeCommonDialogManager(this);
			DialogViewManager = new Bridge.BridgeDialogViewManager(this);
			prefsListener = new DesktopPreferencesListener(this);
			prefsListener.AddPreferenceListener();
			CadOperation = new CadOperation(MainView.GetStatusBar());
			ProgressListeners = new HashSet<IProgressListener>();

			// The first MainWindow to run Init becomes XPlayer.MainWindow; later windows leave it
			// unchanged.
			if (XPlayer.MainWindow == null)
			{
				XPlayer.MainWindow = this;
			}

			// First stage of blocking. If the window is still blocked 300 ms after the block
			// began, view panels and blocking elements stop taking hit tests. The timer stops
			// itself after its tick, so it acts as a one-shot delay.
			hitTestVisibleTimer = new DispatcherTimer(DispatcherPriority.Normal);
			hitTestVisibleTimer.Tick += (s, e) =>
			{
				if (IsBlocked())
				{
					foreach (FrameworkElement element in MainView.GetViewPanels())
					{
						WidgetUtil.SetBlocking(element, false, false, true, true);
					}

					foreach (FrameworkElement element in MainView.GetBlockingElements())
					{
						element.IsHitTestVisible = false;
					}

					foreach (FrameworkElement element in MainView.GetBlockingRibbonElements())
					{
						element.IsHitTestVisible = false;
					}
				}

				hitTestVisibleTimer.Stop();
			};
			hitTestVisibleTimer.Interval = TimeSpan.FromMilliseconds(300);

			disableTimer = new DispatcherTimer(DispatcherPriority.Normal);
			// Second stage at 1500 ms. If still blocked, panels and blocking elements are
			// disabled, and each ribbon element's earlier IsEnabled is recorded before it is
			// turned off (an existing entry is kept) so the release can restore it.
			disableTimer.Tick += (s, e) =>
			{
				if (IsBlocked())
				{
					foreach (FrameworkElement element in MainView.GetViewPanels())
					{
						WidgetUtil.SetBlocking(element, false, true, false, true);
					}

					foreach (FrameworkElement element in MainView.GetBlockingElements())
					{
						element.IsEnabled = false;
					}

					foreach (FrameworkElement element in MainView.GetBlockingRibbonElements())
					{
						bool wasEnabled = element.IsEnabled;
						element.IsEnabled = false;
						if (!ribbonTabEnableMap.ContainsKey(element))
						{
							ribbonTabEnableMap.Add(element, wasEnabled);
						}
					}
				}

				disableTimer.Stop();
			};

			disableTimer.Interval = TimeSpan.FromMilliseconds(1500);

			// Optional code editor. If the editor DLL exists in the bin/arch folder under the
			// installation root, its CodeEditorModel type is created by reflection with this
			// window as the only constructor argument. Any failure, including a missing type, is
			// only logged and leaves CodeEditorModel null, and the uses in this class check for
			// null.
			try
			{
				char sep = Path.DirectorySeparatorChar;
				String cs = SystemUtil.GetCsRoot() + sep + "bin" + sep + SystemUtil.GetArch();
				String subFolder = "CsCodeEditor.dll";
				String fullPath = cs + sep + subFolder;
				if (File.Exists(fullPath))
				{
					Assembly loadedAssembly = Assembly.LoadFrom(fullPath);
					Type type = loadedAssembly.GetType("CsCodeEditor.CodeEditorModel");
					ICodeEditorModel model = (ICodeEditorModel)Activator.CreateInstance(type, new object[] { this });
					this.CodeEditorModel = model;
				}
			}
			catch (Exception e)
			{
				Logger.Log("Could not load CSCodeEditor: " + e.Message);

			}

			// When the runtime cannot find the syntax-editor assembly named below, it is loaded
			// from the same bin/arch folder; any other name returns null, so normal resolution
			// applies. The handler is added to the process-wide AppDomain on each Init call.
			AppDomain.CurrentDomain.AssemblyResolve += (ResolveEventHandler)((source, e) =>
			{
				AssemblyName a = new AssemblyName(e.Name);
				if (a.Name == "ActiproSoftware.SyntaxEditor.Wpf")
				{
					// lets figure out where file is
					char sep = Path.DirectorySeparatorChar;
					String cs = SystemUtil.GetCsRoot() + sep + "bin" + sep + SystemUtil.GetArch();
					String subFolder = "ActiproSoftware.SyntaxEditor.Wpf.dll";
					String fullPath = cs + sep + subFolder;
					return Assembly.LoadFrom(fullPath);
				}
				return null;
			});
		}

		#region preferences

		/// <summary>
		/// Removes the preferences listener added in Init and disposes the optional code editor;
		/// prefsListener is only set by Init.
		/// </summary>
		public void Dispose()
		{
			prefsListener.RemovePreferenceListener();
			if (CodeEditorModel != null)
			{
				CodeEditorModel.Dispose();
			}
		}
		#endregion

		#region Communication

		/// <summary>
		/// Sets the block count to zero without touching blocked or the timers. It then closes the
		/// progress window, setting AllowClose before Close as every close of it here does, closes
		/// modal dialog views and clears the progress view. Reading ProgressView here can trigger
		/// the lazy lookup.
		/// </summary>
		public void Reset()
		{
			blockCounter = 0;
			if (ProgressWindow != null)
			{
				ProgressWindow.AllowClose = true;
				ProgressWindow.Close();
				ProgressWindow = null;
			}
			if (DialogViewManager != null)
			{
				DialogViewManager.CloseAllModalDialogs();
			}
			if (ProgressView != null)
			{
				ProgressView.Clear(this);
			}
		}

		/// <summary>
		/// Set or release the blocking state of the window.
		/// If the window is not blocked and block is false
		/// then there will be no state change. Use completeBlock
		/// to control whether to call completeBlock on the mainview
		/// </summary>
		/// <param name="block">block state of the window</param>
		/// <param name="completeBlock">whether or not the mainwindow should block the whole application when blocking</param>
		public void Block(bool block, bool completeBlock)
		{
			// Example: from idle, Block(true) makes the count 1 and starts both timers. A second
			// Block(true) makes it 2 without restarting them, Block(false) takes it to 1 and
			// changes nothing else, and the next Block(false) reaches 0 and runs the release
			// below. Releases at zero leave the count at 0.
			bool wasBlock = blocked;
			if (!block)
			{
				if (blockCounter > 0)
				{
					blockCounter--;
				}
			}
			else
			{
				blockCounter++;
			}
			if (block && !wasBlock)
			{
				blocked = true;
				if (!hitTestVisibleTimer.IsEnabled)
				{
					hitTestVisibleTimer.Start();
				}
				if (!disableTimer.IsEnabled)
				{
					disableTimer.Start();
				}
			}
			else if (!block)
			{
				// The release runs only on the move to unblocked. The timers are stopped first so
				// a pending tick cannot block elements again after they have been restored.
				if (wasBlock && blockCounter == 0)
				{
					// Stop the Block timer if it is enabled.
					if (hitTestVisibleTimer.IsEnabled)
					{
						hitTestVisibleTimer.Stop();
					}

					if (disableTimer.IsEnabled)
					{
						disableTimer.Stop();
					}

					foreach (FrameworkElement element in MainView.GetViewPanels())
					{
						WidgetUtil.SetBlocking(element, true, true, true, true);
					}

					// Release the blocking elements so the mouse can interact with them.
					List<FrameworkElement> elements = MainView.GetBlockingElements();
					foreach (FrameworkElement element in elements)
					{
						if (!element.IsHitTestVisible)
						{
							element.IsHitTestVisible = true;
						}
						if (!element.IsEnabled)
						{
							element.IsEnabled = true;
						}
					}

					// Restore the Ribbon tabs to their previous IsEnabled state.
					foreach (FrameworkElement element in MainView.GetBlockingRibbonElements())
					{
						if (!element.IsHitTestVisible)
						{
							element.IsHitTestVisible = true;
						}

                        if (ribbonTabEnableMap.ContainsKey(element))
						{
                            bool previousValue = ribbonTabEnableMap[element];
							ribbonTabEnableMap.Remove(element);

							// Save an enabled call, If the new IsEnabled is the same value as the old.
							if (element.IsEnabled != previousValue)
							{
								element.IsEnabled = previousValue;
							}
						}
					}
					// Also drops entries for ribbon elements the view no longer returns, so the
					// next block cycle starts with an empty map.
					ribbonTabEnableMap.Clear();

					// Make sure the mainwindow's "blocked" state is updated properly.
					blocked = false;
					// blocked must already be false here, because runOrClearBlockedChanges only
					// applies deferred changes when IsBlocked returns false.
					runOrClearBlockedChanges();
				}
			}
			// completeBlock is passed on for both blocking and releasing, even when the count has
			// not reached zero.
			if (completeBlock)
			{
				MainView.CompleteBlock(block);
			}
		}

		/// <summary>
		/// Only elements already in the map, meaning those disabled by disableTimer during the
		/// current block, are updated; for any other element the call has no effect.
		/// </summary>
		public void UpdateRibbonTabEnableMap(FrameworkElement element, bool isEnabled)
		{
			// when setting isEnabled on elements (typically ribbonTabs) while blocked we store it here,
			// so that we can restore the state when unblocking.
			if (ribbonTabEnableMap.ContainsKey(element))
			{
				ribbonTabEnableMap[element] = isEnabled;
			}
		}
		

		/// <summary>
		/// Applies one server update. Binary data and perspective definitions are registered first
		/// so later steps can use them. When Progress is set, the ribbon, views, sections, widgets,
		/// model builder, run action and add-in steps of the same update are skipped, but window
		/// type, dialogs, help, sizing, new model and disconnect still run. Every phase is timed,
		/// and the timer is logged in finally even if a step throws.
		/// </summary>
		internal void ApplyChanges(NMainWindow nMainWindow)
		{
			var timer = new TimerGroup("MainWindow.ApplyChanges");
			try
			{
				foreach (NWidgetBinaryData rec in nMainWindow.WidgetBinaryData)
				{
					UnclaimedWidgetBinaryData.Add(rec.WidgetBinaryID, rec);
				}
				foreach (NPerspective perspective in nMainWindow.Perspectives)
				{
					// A definition is added only when its perspective type is not already known,
					// so repeated updates never replace an existing definition.
					if (!this.MainView.GetPerspectiveDefinitionContainer().PerspectiveDefinition.ContainsKey(PerspectiveUtil.String2Type(perspective.PerspectiveID)))
					{
						PerspectiveDefinition uiPer = PerspectiveFactory.createPerspectiveDefinition(perspective);
						this.MainView.GetPerspectiveDefinitionContainer().PerspectiveDefinition.Add(uiPer.Type, uiPer);
					}
				}
				// Perspective initialisation and screen-size replies happen only for the concrete
				// MainWindowView. Of the perspective types, only APPLICATION is acted on, and
				// screen size is answered with the primary screen's working area.
				if (MainView is IxteTia.ControlsImpl.MainWindowView)
				{
					((IxteTia.ControlsImpl.MainWindowView)(MainView)).PerspectiveHandler.InitPerspectives(nMainWindow.Perspectives);
					foreach (NWidgetChange wc in nMainWindow.WidgetChanges)
					{
						if (wc.GetChangeType() == NWidgetChange.ChangeType.PERSPECTIVE)
						{
							PerspectiveUtil.PerspectiveType type = PerspectiveUtil.String2Type(wc.GetValue());
							switch (type)
							{
								case PerspectiveUtil.PerspectiveType.APPLICATION:
									((IxteTia.ControlsImpl.MainWindowView)(MainView)).PerspectiveHandler.UpdateApplicationPerspective(wc.Perspective);
									break;
							}
						}
						else if (wc.GetChangeType() == NWidgetChange.ChangeType.GET_SCREEN_SIZE)
						{
							System.Drawing.Rectangle r = Screen.PrimaryScreen.WorkingArea;
							CommandManager.Run(new ScreenSizeCommand(this, r.Width, r.Height));
						}
					}
				}

				if (nMainWindow.StatusBar != null && MainView.GetStatusBar() != null)
				{
					MainView.GetStatusBar().Update(nMainWindow.StatusBar.ToData());
				}

				NProgressInfo prog = nMainWindow.Progress;
				if (prog != null)
				{
					if (ProgressView != null)
					{
						// Progress goes to the progress view, the progress window and each
						// listener through BeginInvoke, so they update after this method returns,
						// in queue order.
						Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
						{
							ProgressView.Update(this, prog);
						}));
					}

					Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
					{
						UpdateProgressWindow(prog);
					}));

					foreach (IProgressListener listener in ProgressListeners)
					{
						Dispatcher.BeginInvoke(DispatcherPriority.Normal
							, new Action(() =>
							{
								listener.ProgressUpdate(prog);
							}));
					}
				}
				else
				{
					if (nMainWindow.Ribbon != null)
					{
						// The ribbon is rebuilt only when tabs are sent or ForceNewRibbon is set;
						// an empty ribbon without the flag leaves the current one in place.
						if (nMainWindow.Ribbon.Tabs.Count > 0 || nMainWindow.Ribbon.ForceNewRibbon)
						{
							timer.Start("FillRibbon");
							MainView.FillRibbon(nMainWindow);
							timer.StopLast();
						}
					}
					timer.Start("RemoveCards");
					// Cards named in the widget changes are removed before views are shown and
					// before those changes are applied to widgets.
					WidgetUpdateManager.RemoveCards(nMainWindow.WidgetChanges);
					timer.StopLast();
					foreach (NView view in nMainWindow.Views)
					{
						// Views held for full-window edit are not shown and get no post-show
						// command now. carryOutChangesOnHold shows them later through ShowView
						// alone.
						if (!viewOnHold(view))
						{
							timer.Start("ShowView");
							ViewManager.ShowView(view);
							if (view.RunPostShow)
							{
								CommandManager.Run(new ViewShownCommand(this, view.ViewTag, view.RunPostShowBlocking));
							}
							timer.StopLast();
						}

					}

					if (nMainWindow.SectionAdded != null && !addSectionOnHold(nMainWindow.SectionAdded))
					{
						timer.Start("SectionAdded");
						ViewManager.AddSection(nMainWindow.SectionAdded);
						timer.StopLast();
					}

					if (nMainWindow.WidgetAdded != null && !addWidgetOnHold(nMainWindow.WidgetAdded))
					{
						timer.Start("AddWidget");
						ViewManager.AddWidget(nMainWindow.WidgetAdded);
						timer.StopLast();
					}
					// Reset just before this batch's widget changes are filtered, so IsViewKilled
					// reflects kills from this update only.
					killedViews.Clear();
					if (nMainWindow.WidgetChanges.Count > 0)
					{
						List<NWidgetChange> wcl = new List<NWidgetChange>();
						foreach (NWidgetChange widgetChange in nMainWindow.WidgetChanges)
						{
							// The payload is resolved before filtering, so held or deferred
							// changes also carry the deserialized value, and the unclaimed entry
							// is used up even when the change is not applied now.
							if (widgetChange.WidgetBinaryData != null)
							{
								object sourceWidgetBinaryData = getSourceWidgetBinaryData(widgetChange.WidgetBinaryData);
								widgetChange.SourceWidgetBinaryData = sourceWidgetBinaryData;
							}
							if (!widgetChangeOnHoldOrFilteredOrBlocked(widgetChange))
							{
								wcl.Add(widgetChange);
							}
						}
						timer.Start("UpdateWidgets");
						WidgetUpdateManager.UpdateWidgets(wcl);
						timer.StopLast();
					}
					// Replays held work only if the perspective has left full-window edit;
					// otherwise the hold tables carry over to the next update.
					carryOutChangesOnHold(timer);

					timer.Start("ModelBuilder");
					if (ModelBuilder != null)
					{
						ModelBuilder.ApplyChanges(nMainWindow);
					}
					timer.StopLast();

					if (nMainWindow.RunAction != null)
					{
						timer.Start("RunAction " + nMainWindow.RunAction.ActionTag);
						BridgeCommand runActionCommand = new RunActionCommand(this, nMainWindow.RunAction.ActionTag, null, null, null, null, nMainWindow.RunAction.Blocking, null, false, false);
						// add last render time
						runActionCommand.AddParameter("LastRenderTime", 0.001 * SolnoRen.Canvas3D.LastRenderTimeMs);
						CommandManager.Run(runActionCommand);
						timer.StopLast();
					}
					if (nMainWindow.CadAddinData != null && nMainWindow.CadAddinData.Command != null)
					{
						MainView.ExternalBridge.HandleServerCommand(nMainWindow.CadAddinData.Command, nMainWindow.CadAddinData.Parameters, nMainWindow.CadAddinData.IntMatrix.ToArray());
					}
				}

				if (nMainWindow.NewWindowType != null)
				{
					// The value RUNAPPLICATION runs the test application command. Any other value
					// opens a secondary window with the views listed as open in that window type's
					// preferences file.
					if (nMainWindow.NewWindowType.Equals("RUNAPPLICATION"))
					{
						CommandManager.Run(new TestRunApplicationCommand(this));
					}
					else
					{
						CommandManager.Run(new NewSecondaryWindowCommand(this, nMainWindow.NewWindowType, PerspectiveHandler.GetOpenViews(PerspectiveHandler.GetDesktopPrefsFile(nMainWindow.NewWindowType))));
					}
				}

				if (nMainWindow.DialogContent != null)
				{
					timer.Start("DialogContent");
					if (nMainWindow.DialogContent.IsDialogView())
					{
						DialogViewWindow dialogView = DialogViewManager.CreateDialogViewWindow(nMainWindow.DialogContent.DialogView.View);
						Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
						{
							DialogViewManager.HandleClientDialog(dialogView, nMainWindow.DialogContent, nMainWindow.WidgetChanges);
						}));
					}
					else
					{
                        Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            CommonDialogManager.HandleClientDialog(null, nMainWindow.DialogContent, null);
                        }));
					}
					timer.StopLast();
				}
				if (nMainWindow.HelpInfo != null)
				{
					HelpManager.GetContextHelp(nMainWindow.HelpInfo.RefreshOnly, false, "", nMainWindow.HelpInfo.SynchWithHelpInThisWindow);
				}
				// Don't change the order of maximize and size below
				if (nMainWindow.Maximize)
				{
					MainView.SetWindowStateAndSize(WindowState.Maximized, -1, -1, true);
				}

				// A negative width or height means no size was sent. When both are set after
				// Maximize, the window ends up Normal at that size.
				if (nMainWindow.Width >= 0 && nMainWindow.Height >= 0)
				{
					MainView.SetWindowStateAndSize(WindowState.Normal, nMainWindow.Width, nMainWindow.Height, nMainWindow.ExactSize);
				}

				if (nMainWindow.NewModel)
				{
					CommandManager.Run(new ModelReplacedCommand(this));
				}
				// Reconnect. In single-process mode a connect dialog is queued on the dispatcher.
				// If it leaves a null command manager, the previous one is put back and told the
				// connect was aborted; if a different manager was created and a model path is
				// known, that model is reopened.
				if (nMainWindow.DisconnectInfo != null)
				{
					IBridgeCommandManager oldMgr = CommandManager;
					if (CommandManager.SingleProcess)
					{
						Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
						{
							ConnectToServer(new IConnectWindowApplyOperation[] { new ConnectApplyOperation(), new CloseJavaApplyOperation(this.CommandManager, 
								new InitializeApplyOperation(nMainWindow.DisconnectInfo, App.DesktopApplication.WindowMode==ApplicationWindowMode.SINGLE))}, 
								new AbortedConnectCommand(nMainWindow.DisconnectInfo));
							if (CommandManager.IsNull())
							{
								// The new CommandManager is not usable, assume the very worst and keep the existing one.
								CommandManager = oldMgr;

								// Send the aborted connect command with the old disconnect info.
								CommandManager.Run(new AbortedConnectCommand(nMainWindow.DisconnectInfo));
							}
							else
							{
								if (nMainWindow.DisconnectInfo.ModelPath != "" && CommandManager != oldMgr)
								{
									CommandManager.Run(new OpenModelCommand(this, nMainWindow.DisconnectInfo.ModelPath, null, true));
								}
							}
						}));
					}
					else
					{
						// This is where we handle the change of server on Stand-Alone, and Interactive Draw
						DesktopApplication.GraphicsDisconnectEventHandler handler = () =>
						{
							oldMgr.RunAndWait(new ExitCommand());
							((IDisposable)oldMgr).Dispose();
							App.DesktopApplication.FileManager.RemoveTemporaryFiles();
							if (!MainView.IsCadWindowView())
							{
								StartJava(false, App.jvmArgs, nMainWindow.DisconnectInfo, oldMgr);
							}
						};
						App.DesktopApplication.GraphicsDisconnectEventHandlers += handler;

						MainView.DestroyGraphicsContext();
						oldMgr.Run(new CloseAllTemporaryViewsCommand());
						oldMgr.Run(new DisposeCommand());
						oldMgr.Run(new DisconnectGraphicsCommand());
					}
				}
			}
			finally
			{
				timer.Stop();
				RallaVik.TimerUtil.GetInstance().UpdateLog(timer, "\n");
			}

		}

		/// <summary>
		/// Claims a payload by ID: the entry is removed on first lookup, so each payload can be
		/// used once, and an unknown ID yields null. A payload of exactly one zero byte stands for
		/// a null value, and any other bytes are deserialized, so a null result covers both cases.
		/// </summary>
		public object getSourceWidgetBinaryData(NWidgetBinaryData widgetBinaryData)
		{
			if (UnclaimedWidgetBinaryData.ContainsKey(widgetBinaryData.WidgetBinaryID))
			{
				NWidgetBinaryData trackingWidgetBinaryData = UnclaimedWidgetBinaryData[widgetBinaryData.WidgetBinaryID];
				UnclaimedWidgetBinaryData.Remove(widgetBinaryData.WidgetBinaryID);
				byte[] rawData = trackingWidgetBinaryData.Value;
				if (rawData.Length == 1 && rawData [0] == 0x00)
				{
					// Mark the place for a null value.
					return null;
				}
				else
				{
					return Rennetor.CommunicationUtil.DataTypeSerializer.Deserialize(rawData);
				}
			}
			return null;
		}


		/// <summary>
		/// In full-window edit, any view other than the four listed containers is parked instead of
		/// shown. Sending a held container again throws away its earlier view and every section,
		/// widget and change held for it, so only the newest view and what follows it are replayed.
		/// </summary>
		private bool viewOnHold(NView view)
		{
			PerspectiveUtil.PerspectiveType? pt = MainView.GetPerspective();
			if ((pt == MineLia.Controls.PerspectiveUtil.PerspectiveType.FULLWINDOW_EDIT) && 
				(pt != null) &&
				!"fullwindow".Equals(view.ViewContainer) &&
				!"helpview".Equals(view.ViewContainer) &&
				!"settings".Equals(view.ViewContainer) &&
				!"properties".Equals(view.ViewContainer))
			{
				if (viewsOnHold.ContainsKey(view.ViewContainer))
				{
					viewsOnHold.Remove(view.ViewContainer);
					sectionAddedsOnHold.Remove(view.ViewContainer);
					widgetAddedsOnHold.Remove(view.ViewContainer);
					widgetChangesOnHold.Remove(view.ViewContainer);
				}
				viewsOnHold.Add(view.ViewContainer, view);
				return true;
			}
			return false;
		}

		private bool addSectionOnHold(NSectionAdded sectionAdded)
		{
			// Sections, like widgets below, are held only when their container's view is already
			// held. They are appended in arrival order, so the replay keeps that order.
			if (viewsOnHold.ContainsKey(sectionAdded.ViewContainer))
			{
				if (!sectionAddedsOnHold.ContainsKey(sectionAdded.ViewContainer))
				{
					sectionAddedsOnHold.Add(sectionAdded.ViewContainer, new List<NSectionAdded>());
				}
				sectionAddedsOnHold[sectionAdded.ViewContainer].Add(sectionAdded);
				return true;
			}
			return false;
		}

		private bool addWidgetOnHold(NWidgetAdded widgetAdded)
		{
			if (viewsOnHold.ContainsKey(widgetAdded.ViewContainer))
			{
				if (!widgetAddedsOnHold.ContainsKey(widgetAdded.ViewContainer))
				{
					widgetAddedsOnHold.Add(widgetAdded.ViewContainer, new List<NWidgetAdded>());
				}
				widgetAddedsOnHold[widgetAdded.ViewContainer].Add(widgetAdded);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs only outside full-window edit. For each container that was held or marked dead it
		/// shows the held view, then adds sections, then widgets, then applies held changes, so
		/// widgets exist before their changes. Finally it applies held changes for any other
		/// container, and the finally block empties all hold tables even if a step throws.
		/// </summary>
		private void carryOutChangesOnHold(TimerGroup timer)
		{
			PerspectiveUtil.PerspectiveType? type = MainView.GetPerspective();
			if (type != PerspectiveUtil.PerspectiveType.FULLWINDOW_EDIT || type == null)
			{
				HashSet<string> viewContainers = new HashSet<string>();
				foreach (var key in viewsOnHold.Keys)
				{
					viewContainers.Add(key);
				}
				foreach (var key in deadViews)
				{
					viewContainers.Add(key);
				}
				deadViews.Clear();
				try
				{
					foreach (var viewContainer in viewContainers)
					{
						if (viewsOnHold.ContainsKey(viewContainer))
						{
							timer.Start("ShowView");
							ViewManager.ShowView(viewsOnHold[viewContainer]);
							timer.StopLast();
						}
						if (sectionAddedsOnHold.ContainsKey(viewContainer))
						{
							foreach (NSectionAdded sectionAdded in sectionAddedsOnHold[viewContainer])
							{
								timer.Start("SectionAdded");
								ViewManager.AddSection(sectionAdded);
								timer.StopLast();
							}
						}
						if (widgetAddedsOnHold.ContainsKey(viewContainer))
						{
							foreach (NWidgetAdded widgetAdded in widgetAddedsOnHold[viewContainer])
							{
								timer.Start("WidgetAdded");
								ViewManager.AddWidget(widgetAdded);
								timer.StopLast();
							}
						}
						if (widgetChangesOnHold.ContainsKey(viewContainer))
						{
							timer.Start("UpdateWidgets");
							WidgetUpdateManager.UpdateWidgets(widgetChangesOnHold[viewContainer]);
							timer.StopLast();
							widgetChangesOnHold.Remove(viewContainer);
						}
					}
					// Each list is copied into alls before any update runs, so changes to
					// widgetChangesOnHold during UpdateWidgets cannot disturb the iteration.
					if (widgetChangesOnHold.Values.Count > 0)
					{
						List<List<NWidgetChange>> alls = new List<List<NWidgetChange>>();
						foreach (List<NWidgetChange> l in widgetChangesOnHold.Values)
						{
							alls.Add(new List<NWidgetChange>(l));
						}
						foreach (List<NWidgetChange> l in alls)
						{
							timer.Start("UpdateWidgets");
							WidgetUpdateManager.UpdateWidgets(l);
							timer.StopLast();
						}
					}
				}
				finally
				{
					viewsOnHold.Clear();
					sectionAddedsOnHold.Clear();
					widgetAddedsOnHold.Clear();
					widgetChangesOnHold.Clear();
				}
			}
		}

		/// <summary>
		/// Returns true when the change must not be applied now. A dead-view change is a VIEW add,
		/// kill, close-all-but or show-help in full-window edit for a container that is neither
		/// exempt nor a dialog container. Example: a KILL for modeltree is held and marks modeltree
		/// dead, so a later non-view change for modeltree in the batch is dropped.
		/// </summary>
		private bool widgetChangeOnHoldOrFilteredOrBlocked(NWidgetChange widgetChange)
		{
			bool deadView =
				NWidgetChange.WidgetType.VIEW.Equals(widgetChange.GetWidgetType()) &&
				PerspectiveUtil.PerspectiveType.FULLWINDOW_EDIT == MainView.GetPerspective() &&
				!"fullwindow".Equals(widgetChange.ViewContainer) &&
				!"settings".Equals(widgetChange.ViewContainer) &&
				!"properties".Equals(widgetChange.ViewContainer) &&
				!"helpview".Equals(widgetChange.ViewContainer) &&
				!"documentationview".Equals(widgetChange.ViewContainer) &&
				!ViewManager.IsDialogContainer(widgetChange.ViewContainer) &&
				(
					NWidgetChange.ChangeType.ADD.Equals(widgetChange.GetChangeType()) ||
					NWidgetChange.ChangeType.KILL.Equals(widgetChange.GetChangeType()) ||
					NWidgetChange.ChangeType.CLOSE_ALL_BUT.Equals(widgetChange.GetChangeType()) ||
					NWidgetChange.ChangeType.SHOW_HELP_FOR_WIDGET.Equals(widgetChange.GetChangeType())
				);

			if (deadView)
			{
				deadViews.Add(widgetChange.ViewContainer);
			}
			else
			{
				if (deadViews.Contains(widgetChange.ViewContainer))
				{
					return true;
				}
				// ENTER_SPECIAL_STATE arriving while blocked is deferred to blockedWidgetChanges
				// instead of being held per container.
				if (widgetChange.GetChangeType() == NWidgetChange.ChangeType.ENTER_SPECIAL_STATE && IsBlocked())
				{
					blockedWidgetChanges.Add(widgetChange);
					return true;
				}
				if (NWidgetChange.WidgetType.VIEW == widgetChange.GetWidgetType())
				{
					if ((widgetChange.GetChangeType() == NWidgetChange.ChangeType.KILL) ||
						widgetChange.GetChangeType() == NWidgetChange.ChangeType.CLOSE_ALL_BUT)
					{
						killedViews.Add(widgetChange.ViewContainer);
					}
				}
			}
			// Also held: changes for a container whose view is on hold and, since && binds tighter
			// than ||, every change for modeltree during full-window edit.
			if (deadView ||
				viewsOnHold.ContainsKey(widgetChange.ViewContainer) || MainView.GetPerspective() == PerspectiveUtil.PerspectiveType.FULLWINDOW_EDIT && "modeltree".Equals(widgetChange.ViewContainer))
			{
				if (!widgetChangesOnHold.ContainsKey(widgetChange.ViewContainer))
				{
					widgetChangesOnHold.Add(widgetChange.ViewContainer, new List<NWidgetChange>());
				}
				widgetChangesOnHold[widgetChange.ViewContainer].Add(widgetChange);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The list is copied and cleared before applying, so changes deferred during UpdateWidgets
		/// go into the now empty list instead of the one being applied.
		/// </summary>
		private void runOrClearBlockedChanges()
		{
			if (blockedWidgetChanges.Count > 0 && !IsBlocked())
			{
				// invoke the blocked changes (if not blocked again).
				List<NWidgetChange> lastBlocked = new List<NWidgetChange>(blockedWidgetChanges);
				blockedWidgetChanges.Clear();
				WidgetUpdateManager.UpdateWidgets(lastBlocked);
			}
		}

		/// <summary>
		/// For the two window targets, a window showing a different target, or any window when a
		/// full close is requested, is closed first. A new window is then created and shown, or the
		/// existing one refreshed, and the work is mirrored on the taskbar. PROGRESS_WIDGET updates
		/// a progress bar found by tag inside a view; any other target closes a plain progress
		/// window.
		/// </summary>
		private void UpdateProgressWindow(NProgressInfo info)
		{
			ITaskBarProgress taskBar = MainView.GetTaskBarProgress();

			if (info.ProgressTarget() == ProgressTarget.PROGRESS_WINDOW || info.ProgressTarget() == ProgressTarget.USER_PROGRESS_WINDOW)
			{
				if (ProgressWindow != null)
				{
					if (ProgressWindow.CurrentTarget != info.ProgressTarget() || info.FullCloseUserProgress)
					{
						if (ProgressWindow != null)
						{
							ProgressWindow.AllowClose = true;
							ProgressWindow.Close();
							ProgressWindow = null;
						}
					}
				}

				if (info.FullCloseUserProgress)
				{
					if (taskBar != null)
					{
						taskBar.HidePrimaryProgress();
					}
					return;
				}
				// The cancel button shows only when cancel is both enabled and visible.
				bool cancelVisible = info.CancelEnabled && info.CancelVisible;
				if (ProgressWindow == null)
				{
					ProgressWindow = new ProgressWindow(this);
					ProgressWindow.Title = info.WindowTitle;
					ProgressWindow.Owner = MainView.GetOwner();
					ProgressWindow.Message.Text = info.Message;
					// Negative work means unknown and is shown as an indeterminate bar.
					ProgressWindow.Progress.IsIndeterminate = info.Work < 0;
					if (info.Work >= 0)
					{
						ProgressWindow.Progress.Value = info.Work;
					}
					ProgressWindow.Cancel.Visibility = cancelVisible ? Visibility.Visible : Visibility.Collapsed;
					ProgressWindow.Cancel.Content = info.CancelTooltip;
					ProgressWindow.CurrentTarget = info.ProgressTarget();
					if (info.ProgressTarget() == ProgressTarget.USER_PROGRESS_WINDOW)
					{
						// The shown detail level is the count of leading true entries: [true,
						// true, false, true] gives 2, and a null array gives 0.
						bool[] enabled = info.DetailLevelEnabled;
						int level = 0;
						while (enabled != null && level < enabled.Length && enabled[level])
						{
							level++;
						}
						ProgressWindow.SetShownRennetorProgressLevels(level);
						// FakeModal uses Show for a user progress window; otherwise, and always
						// for the plain window target, it goes through MainView.ShowDialog.
						if (info.FakeModal)
						{
							ProgressWindow.Show();
						}
						else
						{
							MainView.ShowDialog(ProgressWindow);
						}
					}
					else
					{
						MainView.ShowDialog(ProgressWindow);
					}
				}
				else
				{
					if (info.ProgressTarget() == ProgressTarget.USER_PROGRESS_WINDOW)
					{
						ProgressWindow.Progress.IsIndeterminate = info.Work < 0;
						if (info.Work >= 0)
						{
							ProgressWindow.Progress.Value = info.Work;
						}
						bool[] enabled = info.DetailLevelEnabled;
						int level = 0;
						while (enabled != null && level < enabled.Length && enabled[level])
						{
							level++;
						}
						ProgressWindow.SetShownRennetorProgressLevels(level);
					}
					else
					{
						// For the plain target, negative work hides the bar but still assigns the
						// negative value.
						ProgressWindow.Progress.Visibility = info.Work < 0 ? Visibility.Hidden : Visibility.Visible;
						ProgressWindow.Progress.Value = info.Work;
					}
					ProgressWindow.Message.Text = info.Message;
					ProgressWindow.Cancel.Visibility = cancelVisible ? Visibility.Visible : Visibility.Collapsed;
					ProgressWindow.Cancel.Content = info.CancelTooltip;
				}
				if (taskBar != null)
				{
					if (ProgressWindow == null)
					{
						taskBar.HidePrimaryProgress();
					}
					else
					{
						// Work is scaled by 0.01 for the taskbar, so 40 becomes 0.4, and negative
						// work is clamped to 0.
						taskBar.SetPrimaryProgress(Math.Max(0, 0.01 * info.Work));
					}
				}
			}
			else if (info.ProgressTarget() == ProgressTarget.PROGRESS_WIDGET)
			{
				FrameworkElement panel = ViewManager.GetLogicalControl(info.PWPathTag, info.PWViewContainer);
				if (panel is System.Windows.Controls.ProgressBar)
				{
					var prog = panel as System.Windows.Controls.ProgressBar;
					prog.Value = info.Work;
				}
				// The message goes to a text block only when exactly one detail header is given;
				// that header is used as the text block's tag in the same container.
				if (info.Message != null && info.DetailHeaders != null && info.DetailHeaders.Length == 1)
				{
					String detailsViewTag = info.DetailHeaders[0];

					FrameworkElement detailsView = ViewManager.GetLogicalControl(detailsViewTag, info.PWViewContainer);
					if (detailsView is System.Windows.Controls.TextBlock)
					{
						((System.Windows.Controls.TextBlock)detailsView).Text = info.Message;
					}
				}
				if (taskBar != null)
				{
					taskBar.HidePrimaryProgress();
				}
			}
			else
			{
				if (ProgressWindow != null)
				{
					// A user progress window stays open here; it closes only through
					// FullCloseUserProgress, a change of window target or Reset.
					if (ProgressWindow.CurrentTarget == ProgressTarget.USER_PROGRESS_WINDOW)
					{
						return;
					}
					ProgressWindow.AllowClose = true;
					ProgressWindow.Close();
					ProgressWindow = null;
					if (taskBar != null)
					{
						taskBar.HidePrimaryProgress();
					}
				}
			}
		}

		/// <summary>
		/// Closes every view whose container tag starts with application_editor_view; StartJava
		/// calls this on all windows after connecting.
		/// </summary>
		public void PrepareConnectToServer()
		{
			IEnumerable<IDesktopView> viewsToRemove = MainView.GetViewsStartingWith("application_editor_view");
			foreach (var view in viewsToRemove)
			{
				MainView.CloseView(view.GetViewContainerTag());
			}
		}

		public void StartJava(bool devPlugins, List<String> jvmArgs)
		{
			StartJava(devPlugins, jvmArgs, null, null);
		}

		/// <summary>
		/// Replaces the shared command manager with a new bridge manager and connects. A cluster
		/// run with exit enabled stops right there. Otherwise editor views are closed in all
		/// windows, system properties and preferences are initialised, and graphics init stage 1 is
		/// sent last. The handler registered before it does the rest of start-up when the
		/// application raises the graphics init event.
		/// </summary>
		public void StartJava(bool devPlugins, List<String> jvmArgs, NDisconnectInfo disconnectInfo, IBridgeCommandManager oldMgr)
		{
			CommandManager = new JavaBridgeCommandManager(
				new ICommandAnswerHandler[]
					{
						new DesktopAnswerHandler(App.DesktopApplication),
						new CommonCommandAnswerHandler(App.DesktopApplication.FileManager, CadOperation)
					},
				new DesktopBlocker(App.DesktopApplication), 
				new DesktopCommunicationErrorHandler(this, App.DesktopApplication), 
				devPlugins, jvmArgs);

			// First try with default values, they can be overridden by the environment
			CommandManager.Host = null;
			CommandManager.Port = null;
			CommandManager.BasePath = null;

			CommandManager.RunAndWait(new ConnectCommand());

			if (SystemUtil.GetProperty("cs.cluster") == "on" && SystemUtil.GetProperty("cs.clusterexit") == "on")
			{
				return;
			}

			foreach (MainWindow window in App.DesktopApplication.WindowManager)
			{
				window.PrepareConnectToServer();
			}

			CommandManager.RunAndWait(new InitializeSystemPropertiesCommand());
			CommandManager.RunAndWait(new InitializePreferencesCommand());
			
			// We wait for the InitializeCommand callback until the end of the Java communication loop
			// so the logic is simpler. That's why there's another event handler. 
			App.DesktopApplication.GraphicsInitEventHandlers += () =>
			{
				// Graphics init runs in numbered stages. Stage 2 sends the font family names, then
				// the main initialize command runs, and stage 3 passes the object to select from
				// its answer together with this window's Tag.
				CommandManager.RunAndWait(new InitializeGraphicsCommand(2, 
					CsTextRenderer.GetAllFontFamilyNames()));
				var initCommand = new InitializeCommand(true, null, new string[] { }, new string[] { }, disconnectInfo);
				var initAnswer = CommandManager.RunAndWait(initCommand);
				CommandManager.RunAndWait(new InitializeGraphicsCommand(3, null, initAnswer.ObjectToSelectAfterGraphicsInit, Tag));
				
				
				// After a reconnect that produced a new manager, the previous model is reopened,
				// or the current perspective is sent again when the model path is empty. The else
				// branch covers a first start and a reconnect that kept the old manager.
				if (disconnectInfo != null && CommandManager != oldMgr)
				{
					if (disconnectInfo.ModelPath != "")
					{
						CommandManager.Run(new OpenModelCommand(this, disconnectInfo.ModelPath, null, false));
					}
					else
					{
						CommandManager.RunAndWait(new PerspectiveCommand(this
							, MainView.GetPerspective().ToString()
							, MainView.GetLastPerspective().ToString()
						));
					}
				}
				else
				{
					// FirstConnect is true only while PostApplicationStartup runs on a first
					// start, and the finally block clears it even if start-up throws.
					FirstConnect = disconnectInfo == null; 
					try
					{
						MainView.PostApplicationStartup(false, initCommand.MainDesktopVisible);
					}
					finally
					{
						FirstConnect = false;
					}
					
					CommandManager.RunAndWait(new PerspectiveCommand(this
						, MainView.GetPerspective().ToString()
						, MainView.GetLastPerspective().ToString()
					));
				}
				String[] openmodel = SystemUtil.GetCommandLineFilename();
				// A file given on the command line is opened unless the client property is set to
				// something other than off, after which the open, edit and run properties are
				// cleared.
				if (openmodel != null && SystemUtil.GetProperty("cs.client", "off").Equals("off"))
				{
					CommandManager.Run(new OpenModelCommand(this, openmodel[0], openmodel[1], false));
					SystemUtil.ClearProperty("cs.open");
					SystemUtil.ClearProperty("cs.edit");
					SystemUtil.ClearProperty("cs.run");
				}

                // The preference error check runs only on a first start, not after reconnects.
                if (disconnectInfo == null)
				{
					CommandManager.Run(new PrefsErrorCheckCommand());
				}

				foreach (MainWindow window in App.DesktopApplication.WindowManager)
				{
					if (window.HelpManager.IsShowingHelpView)
					{
						CommandManager.Run(new RefreshHelpCommand(window));
					}
				}

				// Test hooks: a marker line on standard output when requested, and the wait handle
				// set for test runs.
				if (SystemUtil.GetProperty("cs.treportinitialized") != null)
				{
					Console.Out.WriteLine("INITIALIZED");
				}

				if (SystemUtil.GetProperty("cs.testrun", "").Equals("true"))
				{
					App.TestRunnerWaitHandle.Set();
				}

			};
			CommandManager.RunAndWait(new InitializeGraphicsCommand(1, null));
		}

		public void ConnectToServer()
		{
			// Shows the connect dialog owned by the main view with this window attached; the
			// overload below also passes the apply operations and the abort command to the dialog.
			var wnd = new ConnectWindow();
			wnd.Owner = MainView.GetOwner();
			wnd.MainWindow = this;
			MainView.ShowDialog(wnd);
		}

		public void ConnectToServer(IConnectWindowApplyOperation[] applyOperations, AbortedConnectCommand abortConnectCommand)
		{
			var wnd = new ConnectWindow(applyOperations, abortConnectCommand);
			wnd.Owner = MainView.GetOwner();
			wnd.MainWindow = this;
			MainView.ShowDialog(wnd);
		}

		public bool AllowInitialModelWizard()
		{
			// True only on the first connect when no file was requested through the open property.
			return SystemUtil.GetProperty("cs.open") == null && FirstConnect;
		}
		#endregion

		#region Setup and UI

		public void RevertToFactorySettings()
		{
			// Names containing a dot are deleted as files, and the rest (workspace) as directories
			// with their contents. A failure for one name, such as a missing file, is ignored and
			// the next name is tried. After the loop, settings saving is blocked for the whole
			// process.
			String[] filenames = new String[] { "mainwindow.xml", "formeditor.xml", "methodeditor.xml", "rennetor.prefs", "workspace" };
			for (int i = 0; i < filenames.Length; i++)
			{
				try
				{
					String filepath = System.IO.Path.Combine(SystemUtil.getSettingsDirName(), filenames[i]);
					if (filenames[i].Contains("."))
					{
						System.IO.File.Delete(filepath);
					}
					else
					{
						System.IO.Directory.Delete(filepath, true);
					}
				}
				catch (Exception)
				{
				}
			}
			blockSettingsSave = true;
		}

		internal void SetPerspective(PerspectiveUtil.PerspectiveType? perspectiveType)
		{
			MainView.SetPerspective(perspectiveType);
		}

		public void EnterFullWindowMode()
		{
			MainView.EnterFullWindowMode();
		}

		public void LeaveFullWindowMode(PerspectiveUtil.PerspectiveType? newPerspective)
		{
			MainView.LeaveFullWindowMode(newPerspective);
		}

		#endregion

		#region Focus
		/// <summary>
		/// Makes the control focusable for the duration of doSetFocus and restores the original
		/// Focusable value afterwards; returns false when the owning window is not loaded.
		/// </summary>
		public bool ForceFocus(FrameworkElement control)
		{
			if (MainView.GetOwner().IsLoaded)
			{
				bool focusable = control.Focusable;
				try
				{
					control.Focusable = true;
					return doSetFocus(control);
				}
				finally
				{
					control.Focusable = focusable;
				}
			}
			return false;
		}

		/// <summary>
		/// Tries a strict pass first and a generous pass only if nothing took focus. The flag
		/// changes behaviour directly only in the scroll viewer branch, where a generous pass falls
		/// back to focusing the viewer itself.
		/// </summary>
		public bool SetFocus(FrameworkElement control)
		{
			if (MainView.GetOwner().IsLoaded)
			{
				if (SetFocus(control, false))
				{
					return true;
				}
				return SetFocus(control, true);
			}
			return false;
		}

		/// <summary>
		/// Walks into known container types to find the element that should hold focus and returns
		/// true once one does. Otherwise it falls back to focusing the control itself if it is
		/// focusable and enabled. It does nothing while a wait for loading is in progress.
		/// </summary>
		private bool SetFocus(FrameworkElement control, bool generous)
		{
			if (controlAboutToGetFocus == null)
			{
				bool retry = false;
				// Non-toolbar children are tried first, in order, and toolbars only after all of
				// them fail, so a toolbar receives focus only as a last resort.
				if (control is Panel)
				{
					var p = control as Panel;
					foreach (FrameworkElement c in p.Children)
					{
						if (c is SimpleToolBar ||
							(c.Name != null && c.Name.EndsWith("_toolBarStack")))
						{
							continue;
						}
						if (SetFocus(c, generous))
						{
							return true;
						}
					}
					foreach (FrameworkElement c in p.Children)
					{
						if (c is SimpleToolBar ||
							(c.Name != null && c.Name.EndsWith("_toolBarStack")))
						{
							if (SetFocus(c, generous))
							{
								return true;
							}
						}
					}
				}
				else if (control is Section)
				{
					// An expanded section focuses its grid first, then the header site if one is
					// found, else the expander. A section always returns from this branch and
					// never focuses itself.
					var s = control as Section;
					if (s.SectionExpander.IsExpanded &&
						SetFocus(WidgetUtil.FindLogicalNode(s, "SectionGrid"), generous))
					{
						return true;
					}
					object headerSite = WidgetUtil.GetChildControl(s, "HeaderSite");
					if (headerSite is FrameworkElement)
					{
						return SetFocus(headerSite as FrameworkElement, generous);
					}
					return SetFocus(WidgetUtil.FindLogicalNode(s, "SectionExpander"), generous);
				}
				// recursion: focus-dispatchers we might want to move logical focus into the place where real focus will be set.
				else if (control is ScrollViewer)
				{
					var scrollViewer = control as ScrollViewer;
					bool result = SetFocus((FrameworkElement)scrollViewer.Content, generous);
					if (result || !generous)
					{
						return result;
					}
				}
				else if (control is StyledTextArea)
				{
					var m = control as UserControl;
					if (SetFocus((FrameworkElement)m.Content, generous))
					{
						return true;
					}
				}
				else if (control is TextArea)
				{
					var m = control as TextArea;
					if (SetFocus(m.TextAreaBox, generous))
					{
						return true;
					}
				}
				else if (control is ICodeArea)
				{
					var m = control as UserControl; // common ancestor for all known ICodeAreas
					if (SetFocus((FrameworkElement)m.Content, generous))
					{
						return true;
					}
				}
				else if (control is SimpleToolBar)
				{
					var tb = control as SimpleToolBar;
					if (SetFocus((FrameworkElement)tb.Content, generous))
					{
						return true;
					}
				}
				else if (control is MultiTreeView)
				{
					// Pending loading is drained first. Then the remembered item is focused;
					// otherwise, with no selection, the first item is selected, and the Min of
					// SelectedItems is focused.
					var mtv = control as MultiTreeView;
					WaitForWidgetLoadingToBeDone(mtv);
					if (mtv.inFocus != null)
					{
						return SetFocus(mtv.inFocus, generous);
					}
					if (mtv.Items.Count > 0)
					{
						if (mtv.SelectedItems.Count == 0)
						{
							var l = new List<string> { ((TreeViewItemModel)mtv.Items[0]).Tag };
							((MultiTreeViewModel)mtv.DataContext).SetSelection(l, true);
						}
						if (mtv.SelectedItems.Count > 0)
						{
							return SetFocus(mtv.SelectedItems.Min, generous);
						}
					}
				}
				else if (control is Selector && !(control is ComboBox) && !(control is TabPane))
				{
					// Combo boxes and tab panes skip this branch and can only be focused by the
					// fallback. Other selectors focus their selected item only if it is a
					// focusable element, and this goes through the public SetFocus, which starts
					// again with the strict pass.
					var mtv = control as Selector; // all selectors are logical trees in themselves
					var m = mtv.SelectedItem as FrameworkElement;
					if (m != null && m.Focusable)
					{
						return SetFocus(m); // if the element is 'focusable', we are allowed to focus it. everything else should be handled by other hits in this chain
					}
				}
				else if (control is ModelTree)
				{
					var mt = control as ModelTree;
					if (mt.Tree != null && mt.Tree.inFocus != null)
					{
						return SetFocus(mt.Tree.inFocus, generous);
					}
				}
				else if (control is Table)
				{
					var st = control as Table;
					if (st.MainGrid != null)
					{
						return SetFocus(st.MainGrid, generous);
					}
				}
				else if (control is CheckBorderPanel)
				{
					// The border check box is tried before the panel content, and each only if it
					// is focusable.
					var bp = control as CheckBorderPanel;
					if (bp.BorderCheckBox.Focusable)
					{
						if (SetFocus(bp.BorderCheckBox, generous))
						{
							return true;
						}
					}
					if (bp.PanelContent is FrameworkElement)
					{
						FrameworkElement item = bp.PanelContent as FrameworkElement;
						if (item.Focusable)
						{
							if (SetFocus(item, generous))
							{
								return true;
							}
						}
					}
				}

				// Naively grab the focus on everything left.
				if (!retry && control.Focusable && control.IsEnabled)
				{
					return doSetFocus(control); // return true if we now have focus on the control.
				}
			}
			return false;
		}

		/// <summary>
		/// controlAboutToGetFocus is a GUITest helper in rare cases where we may be asked to focus an unloaded widget.
		/// When such cases occur, all we can do is to wait with the focus assignment until the widget has loaded, and
		/// may call back to us offering to Focus again. When doSetFocus returns it is true, assuming everything, even
		/// in a focusLost triggered by this, worked out.
		/// </summary>
		/// <param name="control"> the control that is about to take focus </param>
		private void WaitForWidgetLoadingToBeDone(FrameworkElement control)
		{
			// The marker is set only for the length of the synchronous Invoke and is cleared in
			// finally even if it throws, so focus calls are suppressed only during the wait.
			controlAboutToGetFocus = control;
			try
			{
				Dispatcher.Invoke(DispatcherPriority.Loaded, new ThreadStart(() =>
				{
					// by invoking on the loaded priority we return only
					// after everything else queued for loading has run.
				}));
			}
			finally
			{
				controlAboutToGetFocus = null;
			}
		}

		/// <summary>
		/// Returns true whether or not Focus succeeds. For an unloaded control, the dispatcher is
		/// first drained up to Loaded priority.
		/// </summary>
		private bool doSetFocus(FrameworkElement control)
		{
			if (!control.IsLoaded)
			{
				WaitForWidgetLoadingToBeDone(control);
			}
			control.Focus();
			return true;
		}

		public void TriggerFocusLost()
		{
			TriggerFocusLost(true, false);
		}

		/// <summary>
		/// Skipped while a focus wait is in progress. The code editor is flagged as in an undo or
		/// redo operation while focus-lost handling runs, and the flag is always reset afterwards.
		/// </summary>
		public void TriggerFocusLost(bool restoreFocus, bool isUndoRedo)
		{
			// Shouldn't be focused, we are trying to focus on something
			if (controlAboutToGetFocus == null)
			{
				try
				{
					if (CodeEditorModel != null)
					{
						CodeEditorModel.SetIsUndoRedoOperation(isUndoRedo);
					}
					WidgetUtil.TriggerFocusLost(focusControl, restoreFocus);
				}
				finally
				{
					if (CodeEditorModel != null)
					{
						CodeEditorModel.SetIsUndoRedoOperation(false);
					}
				}
			}
		}

		public void TearDownGUITest()
		{
			Keyboard.Focus(focusControl);
		}
		#endregion

		#region DesktopView management

		internal void CloseDesktopView(IDesktopView desktopView, bool silent)
		{
			// Cached canvases are disposed first, passing a null tag. A silent close stops there;
			// otherwise fallback focus is set, closing the help view in full-window mode also
			// fires focus lost, and the server is told the view closed.
			DisposeCanvases(desktopView, null);

			if (!silent)
			{
				MainView.SetFallbackFocus();
                if (MainView.IsFullWindowPerspective() && "helpview" == desktopView.GetViewContainerTag())
				{
					TriggerFocusLost();
				}
				CommandManager.Run(new OpenCloseViewCommand(this, desktopView.GetViewContainerTag(), desktopView.BlockingClosing()));
			}
		}

		/// <summary>
		/// The view must implement ICanvasCacheContainer, since the cast throws for any other view.
		/// </summary>
		internal void DisposeCanvases(IDesktopView desktopView, string viewTag)
		{
			((ICanvasCacheContainer)desktopView).GetCanvasCache().DisposeCanvases(viewTag);
		}

		#endregion

		#region Progress to Computation

		/// <summary>
		/// Feeds one detail level of PROGRESS_VIEW updates into a progress bar and label. Each
		/// DetailLevels entry holds hover text at index 0 and value text at index 1. All characters
		/// other than digits and dots are stripped before parsing, so 45.5% becomes 45.5, and text
		/// that still fails to parse gives 0. A label found by tag is cached for later updates.
		/// </summary>
		private class ProgbarUpdater : IProgressListener
		{
			private ProgressBar toUpd;
			private int progLevel;
			private TextBlock progLabel;
			private string progLabelTag;
			public ProgbarUpdater(ProgressBar toUpd, int progLevel, TextBlock progLabel)
			{
				this.toUpd = toUpd;
				this.progLevel = progLevel;
				this.progLabel = progLabel;
			}
			public ProgbarUpdater(ProgressBar toUpd, int progLevel, string progLabelTag)
			{
				this.toUpd = toUpd;
				this.progLevel = progLevel;
				this.progLabelTag = progLabelTag;
			}
			public void ProgressUpdate(NProgressInfo info)
			{
				if (toUpd != null && toUpd.IsLoaded)
				{
					if (info.ProgressTarget() == ProgressTarget.PROGRESS_VIEW
						&& info.DetailLevelEnabled.Length > progLevel
						&& info.DetailLevelEnabled[progLevel]
						&& info.DetailLevels.Count > progLevel)
					{
						String msg = info.DetailLevels[progLevel][1];
						String msgonhover = info.DetailLevels[progLevel][0];
						string buffer = System.Text.RegularExpressions.Regex.Replace(msg, "[^0-9.]", "");
						double d = 0;
						double.TryParse(buffer, out d);
						toUpd.Value = (double)d;
						// Empty hover text clears the tooltip instead of showing an empty one.
						toUpd.ToolTip = "".Equals(msgonhover) ? null : msgonhover;
						if (progLabel != null)
						{
							progLabel.Text = msgonhover;
						}
						else if (progLabelTag != null)
						{
							FrameworkElement elem = WidgetUtil.FindVisualNode(toUpd.Parent, progLabelTag);
							if (elem is TextBlock)
							{
								progLabel = elem as TextBlock;
								progLabel.Text = msgonhover;
							}
						}
					}
				}
			}
		}

		public void AddCsProglevelListener(ProgressBar progBar, int csProgressLevel, TextBlock progressMessageLabel)
		{
			// A negative level registers nothing. The listener is removed from ProgressListeners
			// when the bar raises Unloaded.
			if (csProgressLevel < 0)
			{
				return;
			}
			IProgressListener progListener = new ProgbarUpdater(progBar, csProgressLevel, progressMessageLabel);
			ProgressListeners.Add(progListener);
			progBar.Unloaded += (s, e) =>
			{
				ProgressListeners.Remove(progListener);
			};
		}

		public void AddCsProglevelListener(ProgressBar progBar, int csProgressLevel, string csProgLabelTag)
		{
			// Same as the overload above, except the label is looked up by tag under the bar's
			// parent when the first matching update arrives.
			if (csProgressLevel < 0)
			{
				return;
			}
			IProgressListener progListener = new ProgbarUpdater(progBar, csProgressLevel, csProgLabelTag);
			ProgressListeners.Add(progListener);
			progBar.Unloaded += (s, e) =>
			{
				ProgressListeners.Remove(progListener);
			};
		}

		#endregion
	}
}
