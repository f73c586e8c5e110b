/*
 * Drives a running desktop application from test scripts. Nearly every method wraps a request in a
 * bridge command or a direct UI call and runs it through Player.Execute against the current
 * MainWindow; queries read a typed field back from the command answer. getInstance initializes the
 * sessions and picks the concrete subclass. Scripts then call action, selection, model-tree,
 * dialog and image helpers, and saveOutput writes model files in the formats that system
 * properties switch on. Static FIFO queues hold canned auto-answers and file-chooser responses,
 * and MainWindow is mutable state that setActiveDesktop replaces for every later call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Threading;
using RallaVik;
using Rennetor.Logging;
using MineLia;
using MineLia.Controls;
using IxteTia.Bridge;
using IxteTia.Controls;
using IxteTia.ControlsImpl;
using Communication;
using Communication.Command;
using BridgeCommand = Rennetor.Command.BridgeCommand;
using CommandAnswer = Rennetor.NData.CommandAnswer;
using NModelData = Rennetor.NData.NModelData;

namespace IxteTia.XFiles {
    /// <summary>
    /// Abstract base for the script-facing driver. Subclasses supply getDesktop, and getInstance
    /// returns either an XDocGen or an XDesktop. Most methods are virtual, so a subclass can change
    /// how an action, selection or save is carried out.
    /// </summary>
    public abstract class X {

        /// <summary>
        /// Separates the plain filename from the attribute block in a composed file-chooser
        /// response built by the five-argument setFileChooserResponse.
        /// </summary>
        public const string FILECHOOSER_RESPONSE_SEPARATOR = "#@@#";
        /// <summary>
        /// Separates attribute names from values, and one attribute from the next, inside the block
        /// that follows FILECHOOSER_RESPONSE_SEPARATOR.
        /// </summary>
        public const string FILECHOOSER_RESPONSE_ATTRIBUTE_SEPARATOR = "=@@=";

        /// <summary>
        /// Values are matched case-insensitively against the string from getModelType in
        /// doSaveOutput. The names must therefore match what the application side returns, for
        /// example "application_model" parses to APPLICATION_MODEL.
        /// </summary>
        private enum ModelType { MODEL, APPLICATION_MODEL, APPLICATION, DESIGN }

        /// <summary>
        /// Per-instance counter used to label timed solver runs. It starts at 1 and grows by one
        /// each time action runs a timed action, giving "sol1", "sol2" and so on.
        /// </summary>
        private int solutionNumber = 1;

        /// <summary>
        /// The three queues are static, so every instance shares them and they outlive any single
        /// instance until the matching Clear method empties them. Each is consumed oldest first.
        /// </summary>
        private static LinkedList<string> autoAnswers = new LinkedList<string>();
        private static LinkedList<string> autoRequestAnswers = new LinkedList<string>();
        private static LinkedList<string> fileChooserResponses = new LinkedList<string>();

        /// <summary>
        /// Set by getInstance from the application library directory of the XInfo passed in. It
        /// stays until the next getInstance call or ClearDefaultBrowserStartLocation.
        /// </summary>
        private static string defaultBrowserStartLocation;
        public abstract XDesktop getDesktop();

        /// <summary>
        /// Target of every command this class sends. setActiveDesktop can replace it, so calls made
        /// after a desktop switch go to the newly chosen window.
        /// </summary>
        public MainWindow MainWindow { get; protected set; }
        public XPlayer Player { get; set; }
        public XInfo XInfo { get; set; }
        public bool IsModelCreated { get; set; }

        /// <summary>
        /// Only the window is stored here. Neither this constructor nor getInstance sets Player or
        /// XInfo, so both must be assigned before calling any method that uses them.
        /// </summary>
        protected X(MainWindow mainWindow) {
            MainWindow = mainWindow;
        }

        /// <summary>
        /// Fire-and-forget: runs the command through Player without reading an answer. Setters and
        /// one-way notifications use this path.
        /// </summary>
        public void setXData(BridgeCommand command) {
            Player.Execute(() => MainWindow.CommandManager.Run(command));
        }

        /// <summary>
        /// Runs the command with RunAndWait inside Player.Execute and captures the answer through
        /// the closure. Reading answer afterwards relies on Execute having finished the delegate
        /// before it returns. Returns null when the answer carries no TestData; otherwise it
        /// returns the model data whose typed fields the query methods read.
        /// </summary>
        protected NModelData getXData(BridgeCommand command) {
            CommandAnswer answer = null;
            Player.Execute(() => answer = MainWindow.CommandManager.RunAndWait(command));

            if (answer.TestData == null) {
                return null;
            }

            return answer.TestData.ModelData;
        }
        /// <summary>
        /// Builds the driver for one test. It closes the application when the JAVA perspective is
        /// active, records the library directory, and runs InitXCommand twice with xInfo.Reset:
        /// first for the STANDARD session type, then for BATCH. It then picks the doc-generating
        /// subclass or the plain desktop one. The xPlayer and xInfo arguments are used here but are
        /// not stored on the returned object.
        /// </summary>
        public static X getInstance(XPlayer xPlayer, XInfo xInfo, MainWindow mainWindow) {
            if (mainWindow.MainView.GetPerspective() == PerspectiveUtil.PerspectiveType.JAVA) {
                xPlayer.Execute(() => WidgetUtil.RunXAction(mainWindow, "close_application", null));
            }
            // Captured before the init commands run, so it is ready for any file browser the
            // commands open.
            defaultBrowserStartLocation = xInfo.getApplicationLibraryDirectory();
            xPlayer.Execute(() => mainWindow.CommandManager.Run(new IxteTia.Bridge.InitXCommand(mainWindow,
                    xInfo.Reset, (int)RennetorManagerLib.Session.Common.Session.SessionType.STANDARD)));
            xPlayer.Execute(() => mainWindow.CommandManager.Run(new IxteTia.Bridge.InitXCommand(mainWindow,
                    xInfo.Reset, (int)RennetorManagerLib.Session.Common.Session.SessionType.BATCH)));
            // Determine if the NEXT test script is supposed to be recorded as doc.
            bool isDoc = xInfo.SaveOutput
                            && !xInfo.IsGuiTest
                            && !xInfo.IsApp
                            && (!SystemUtil.GetProperty("cs.tsavedocxml", "true").ToLowerInvariant().Equals("false")
                                || !SystemUtil.GetProperty("cs.tsavemif", "false").ToLowerInvariant().Equals("false"));

            // Example: SaveOutput true, not a GUI test, not an app, and cs.tsavedocxml unset (its
            // default "true" counts as on) gives XDocGen. Setting cs.tsavedocxml to "FALSE" while
            // cs.tsavemif stays at its default "false" gives XDesktop. The comparisons are
            // case-insensitive.
            if (isDoc) {
                return new XDocGen(mainWindow);
            }

            return new XDesktop(mainWindow);
        }

        /// <summary>
        /// Clears any SkipDoc flag left set by docSkip. Only the local flag is reset; no command
        /// goes to the application side.
        /// </summary>
        public virtual void startX() {
            MainWindow.SkipDoc = false;
        }

        /// <summary>
        /// Same local reset as startX, applied when the driver is closed.
        /// </summary>
        public virtual void closeX() {
            MainWindow.SkipDoc = false;
        }

        /// <summary>
        /// Picks the first window in the window manager whose XTag equals tag, makes it MainWindow,
        /// and activates its main view if the window changed. It throws when no window has that
        /// tag, or when the newly chosen window's main view is hidden. The whole search runs inside
        /// Player.Execute.
        /// </summary>
        public virtual void setActiveDesktop(string tag) {
            Player.Execute(delegate {
                foreach (MainWindow window in App.DesktopApplication.WindowManager)
                {
                    if (window.XTag == tag)
                    {
                        // changing is computed before MainWindow is reassigned. Selecting the
                        // window that is already current therefore skips the visibility check and
                        // the Activate call.
                        bool changing = MainWindow != window;
                        this.MainWindow = window;
                        if (changing)
                        {
                            // If the main view of the desired desktop is not visible,
                            // we would get an inconsistent state if we would proceed
                            // to set this object's MainWindow property to the desired
                            // one (since the main view has not been changed then). We
                            // can't activate a hidden view, so we abort(!) the test
                            if (!MainWindow.MainView.GetVisible())
                            {
                                throw new Exception("The desktop '" + tag + "' is not visible.");
                            }
                            MainWindow.MainView.Activate();
                        }
                        // Leaving the delegate here means the not-found exception below is reached
                        // only when no window matched.
                        return;
                    }
                }
                throw new Exception("Found no desktop window with the X-tag '" + tag + "'.");
            });
        }

        /// <summary>
        /// If a window tagged "mainwindow" is hidden, switches to the application editor (unless it
        /// is already current) and runs activate_primary_desktop to bring the primary desktop back.
        /// In every case it finishes by making "mainwindow" the active desktop. doSaveOutput and
        /// doSaveMphFiles call this before saving.
        /// </summary>
        public void ensureMainWindowIsActive() {
            foreach (MainWindow window in App.DesktopApplication.WindowManager) {
                if (window.XTag == "mainwindow" && !window.MainView.GetVisible())
                {
                    // activate_primary_desktop is run from the application editor desktop, so that
                    // desktop is selected first when a different one is current.
                    if (this.MainWindow.XTag != "applicationeditor") {
                        setActiveDesktop("applicationeditor");
                    }
                    action("activate_primary_desktop");
                }
            }
            setActiveDesktop("mainwindow");
        }

        public bool isSingleProcess() {
            return MainWindow.CommandManager.SingleProcess;
        }

        public XModelData getModelData() {
            return new XModelData(this);
        }

        public XInfo getXInfo() {
            return XInfo;
        }

        /// <summary>
        /// The clipboard is read inside Player.Execute rather than on the calling thread.
        /// Clipboard.GetText returns an empty string when no text is present.
        /// </summary>
        public string getClipBoardText() {
            string str = "";
            Player.Execute(delegate { str = Clipboard.GetText(); });
            return str;
        }

        /// <summary>
        /// pathToImg must be an absolute path or URI. UriKind.Absolute makes the Uri constructor
        /// throw for a relative one before anything reaches the clipboard.
        /// </summary>
        public void setClipBoardImageData(string pathToImg) {
            Player.Execute(delegate {
                BitmapImage source = new BitmapImage(new Uri(pathToImg, UriKind.Absolute));
                Clipboard.SetImage(source);
            });
        }
        /// <summary>
        /// Parses keys into a KeyStroke and looks up accelerators for that key and its modifiers on
        /// the main window view. Only the first match is handled. Nothing happens when the main
        /// view is not a MainWindowView or no accelerator matches.
        /// </summary>
        public void fireKeyboardAccelerator(string keys)
        {
            Player.Execute(delegate
            {
                IxteTia.Controls.KeyStroke keyStroke = new IxteTia.Controls.KeyStroke(keys);
                MainWindowView window = MainWindow.MainView as MainWindowView;
                if (window != null)
                {
                    List<KeyboardAccelerator> accels = window.TryGetKeyboardAccelerators(keyStroke.Key, keyStroke.Modifiers, false);
                    if (accels != null && accels.Count > 0)
                    {
                        window.HandleFoundAccelerator(accels[0]);
                    }                    
                }
            });
        }
        /// <summary>
        /// Returns one entry per matching accelerator as [platform, keys, context]. It returns
        /// null, not an empty list, when the main view is not a MainWindowView. The KeyStroke is
        /// parsed on the calling thread before the UI work, so a parse error surfaces there.
        /// </summary>
        public List<string[]> getMatchingClientAccelerators(string keys)
        {
            IxteTia.Controls.KeyStroke keyStroke = new IxteTia.Controls.KeyStroke(keys);
            List<string[]> res = null;
            Player.Execute(delegate
            {
                MainWindowView window = MainWindow.MainView as MainWindowView;
                if (window != null)
                {
                    List<string[]> list = new List<string[]>();
                    List<KeyboardAccelerator> accels = window.TryGetKeyboardAccelerators(keyStroke.Key, keyStroke.Modifiers, false);
                    foreach (KeyboardAccelerator acc in accels)
                    {
                        list.Add(new string[] { acc.platform, acc.keys, acc.context});
                    }
                    res = list;
                }
            });
            return res;
        }


        /// <summary>
        /// Clears the local system clipboard first, then tells the application side to clear its
        /// own clipboard state through a command run on the same Player call.
        /// </summary>
        public void clearClipboard() {
            Player.Execute(delegate {
                Clipboard.Clear();
                XDataCommand command = new XDataCommand(MainWindow, "clearClipboard");
                MainWindow.CommandManager.Run(command);
            });
        }

        /// <summary>
        /// Casts the main view straight to MainWindowView, so a different view type raises
        /// InvalidCastException instead of returning null.
        /// </summary>
        public string[] getOpenEditors() {
            string[] ret = null;
            Player.Execute(delegate { ret = ((MainWindowView) MainWindow.MainView).GetOpenEditors().ToArray(); });
            return ret;
        }

        /// <summary>
        /// The shorter action overloads pass null for context and menu context down to the
        /// three-argument form.
        /// </summary>
        public virtual void action(string actionTag) {
            action(actionTag, null);
        }

        public virtual void action(string actionTag, string context) {
            action(actionTag, context, null);
        }

        /// <summary>
        /// Runs the action through WidgetUtil on the Player, then checks for timed actions. For
        /// study_compute, solver_execute or all_feature_execute, it appends "sol" plus the counter
        /// and the runaction task time to XInfo. Example: the first study_compute with task time T
        /// appends "sol1,T", and solutionNumber becomes 2.
        /// </summary>
        internal virtual void action(string actionTag, string context, string menuContext) {
            Player.Execute(() => WidgetUtil.RunXAction(MainWindow, actionTag, context, menuContext));
            if (LogTime(actionTag))
            {
                XInfo.AppendSolutionTime("sol"+ solutionNumber + "," + TaskTimeManager.getTaskTime("runaction"));
                solutionNumber++;
            }                          
        }

        /// <summary>
        /// Exact, case-sensitive match against the three action names that trigger solution-time
        /// logging.
        /// </summary>
        private bool LogTime(string actionName)
        {
            return  actionName.Equals("study_compute") || actionName.Equals("solver_execute") ||
                 actionName.Equals("all_feature_execute");
        }

        /// <summary>
        /// Asks the application for the action's state with RunAndWait. It reports false when the
        /// answer has no Action, so an unknown action name reads as disabled rather than throwing.
        /// </summary>
        public bool isActionEnabled(string actionName) {
            bool isEnabled = false;
            Player.Execute(delegate
            {
                CommandAnswer answer = MainWindow.CommandManager.RunAndWait(
                    new GetActionStateCommand(MainWindow, actionName));
                isEnabled = answer.Action != null && answer.Action.IsEnabled;
            });
            return isEnabled;
        }

        /// <summary>
        /// Queries the application side by menu tag and returns the boolean field of the answer's
        /// model data.
        /// </summary>
        public bool isMenuEnabled(string menuTag) {
            XDataCommand command = new XDataCommand(MainWindow, "isMenuEnabled");
            command.AddParameter("MenuTag", menuTag);
            return getXData(command).BooleanValue;
        }

        public void mouseEvent(string tag, string viewTag, string mouseEvent, int button, int modifiers) {
            Player.Execute(
                () =>
                MainWindow.CommandManager.Run(new WidgetMouseCommand(MainWindow, tag, viewTag,
                                                                     mouseEvent, button, modifiers)));
        }

        /// <summary>
        /// Same state query as isActionEnabled, reading IsSelected instead. A missing Action reads
        /// as not selected.
        /// </summary>
        public bool isActionSelected(string actionName) {
            bool isSelected = false;
            Player.Execute(delegate
            {
                CommandAnswer answer = MainWindow.CommandManager.RunAndWait(
                    new GetActionStateCommand(MainWindow, actionName));
                isSelected = answer.Action != null && answer.Action.IsSelected;
            });
            return isSelected;
        }

        /// <summary>
        /// Same state query, reading IsVisible. A missing Action reads as not visible.
        /// </summary>
        public bool isActionVisible(string actionName) {
            bool isVisible = false;
            Player.Execute(delegate
            {
                CommandAnswer answer = MainWindow.CommandManager.RunAndWait(
                    new GetActionStateCommand(MainWindow, actionName));
                isVisible = answer.Action != null && answer.Action.IsVisible;
            });
            return isVisible;
        }

        /// <summary>
        /// Returns the action's display text, or null when the answer carries no Action.
        /// </summary>
        public string getActionText(string actionName) {
            string text = null;
            Player.Execute(delegate
            {
                CommandAnswer answer = MainWindow.CommandManager.RunAndWait(
                    new GetActionStateCommand(MainWindow, actionName));
                text = answer.Action != null ? answer.Action.Text : null;
            });
            return text;
        }

        /// <summary>
        /// Like the other XDataCommand queries below, the string name picks the handler on the
        /// application side and parameters travel by name. The method then returns one typed field
        /// of the answer's model data.
        /// </summary>
        public int[] getSuppressedGeomSelectionModel(int domainType)
        {
            XDataCommand command = new XDataCommand(MainWindow, "getSuppressedGeomSelectionModel");
            command.AddParameter("DomainType", domainType);
            return getXData(command).IntegerArray;
        }

        public int[] getSuppressedModel()
        {
            XDataCommand command = new XDataCommand(MainWindow, "getSuppressedModel");
            return getXData(command).IntegerArray;
        }

        /// <summary>
        /// One-way: the value pairs are passed as one array parameter, and no answer is read.
        /// </summary>
        public void resetParametersEvalExpression(string[] valuePairs)
        {
            XDataCommand command = new XDataCommand(MainWindow, "resetParametersEvalExpression");
            command.AddParameter("Parameters", valuePairs);
            setXData(command);
        }

        /// <summary>
        /// The expression is evaluated by the application side, and the result comes back as its
        /// string form.
        /// </summary>
        public string evaluateEvalExpression(string expression)
        {
            XDataCommand command = new XDataCommand(MainWindow, "evaluateEvalExpression");
            command.AddParameter("Expression", expression);
            return getXData(command).StringValue;
        }

        public string getGeomObjectFromDrawNames(int drawID)
        {
            XDataCommand command = new XDataCommand(MainWindow, "getGeomObjectFromDrawNames");
            command.AddParameter("DrawID", drawID);
            return getXData(command).StringValue;
        }

        public int[] getSelectedDrawEntities(string objName, string selectionType) {
            XDataCommand command = new XDataCommand(MainWindow, "getSelectedDrawEntities");
            command.AddParameter("ObjName", objName);
            command.AddParameter("SelectionType", selectionType);
            return getXData(command).IntegerArray;
        }

        public string[] getSelectedDrawObjects(string selectionType)
        {
            XDataCommand command = new XDataCommand(MainWindow, "getSelectedDrawObjects");
            command.AddParameter("SelectionType", selectionType);
            return getXData(command).StringArray;
        }

        /// <summary>
        /// Returns the dimension of the current draw selection as one integer from the application
        /// side.
        /// </summary>
        public int getDrawSelectionDimension()
        {
            XDataCommand command = new XDataCommand(MainWindow, "getDrawSelectionDimension");
            return getXData(command).IntegerValue;
        }

        /// <summary>
        /// Undo availability is read from the enabled state of the "undo" action rather than from a
        /// dedicated query.
        /// </summary>
        public bool canUndoCommandStack() {
            return isActionEnabled("undo");
        }

        public string[] getCurrentContextMenuItems() {
            return getXData(new XDataCommand(MainWindow, "getCurrentContextMenuItems")).StringArray;
        }

        /// <summary>
        /// The comment overloads fill in defaults step by step: type "public", then attribute
        /// "previous". The full form sends all three values one-way.
        /// </summary>
        public void comment(string text) {
            comment(text, "public");
        }

        public virtual void comment(string text, string type) {
            comment(text, type, "previous");
        }

        public virtual void comment(string text, string type, string attr) {
            XDataCommand command = new XDataCommand(MainWindow, "comment");
            command.AddParameter("Text", text);
            command.AddParameter("Type", type);
            command.AddParameter("Attribute", attr);
            setXData(command);
        }

        /// <summary>
        /// Sends the message one-way to the application side for logging.
        /// </summary>
        public void logToConsole(string message) {
            XDataCommand command = new XDataCommand(MainWindow, "logToConsole");
            command.AddParameter("Message", message);
            setXData(command);
        }

        /// <summary>
        /// Builds the XDialog on the Player and then waits up to 10000 ms on the handle passed to
        /// it. Because the handle is created signaled, WaitOne returns at once unless XDialog
        /// resets it. The returned dialog is whatever the delegate assigned.
        /// </summary>
        public virtual XDialog dialog(string tag) {
            XDialog dialog = null;
            ManualResetEvent waitHandle = new ManualResetEvent(true);
            Player.Execute(delegate {
                               dialog = new XDialog(tag, this, waitHandle);
                           });
            waitHandle.WaitOne(10000);
            return dialog;
        }

        /// <param name="filePath"> The file path to the model file. </param>
        /// <param name="isUserAction"> Is it caused by a user action? </param>
        public virtual void openModel(string filePath, bool isUserAction, bool inModelLibrary) {
            if (!File.Exists(filePath)) {
                throw new System.Exception(filePath + " does not exist");
            }
            Player.Execute(() => MainWindow.CommandManager.Run(new OpenModelCommand(MainWindow, filePath, null, false)));
        }

        /// <summary>
        /// inModelLibrary is derived by checking whether the path contains the applications root
        /// directory string.
        /// </summary>
        public virtual void openModel(string filePath, bool isUserAction)
        {
            openModel(filePath, isUserAction, filePath.Contains(SystemUtil.GetTApplicationsRoot()));
        }

        /// <summary>
        /// A path-only open counts as a user action.
        /// </summary>
        public virtual void openModel(string filePath) {
            openModel(filePath, true);
        }

        /// <summary>
        /// Activates the model tree view if it exists, then replaces the model builder selection
        /// with the given tags after XUtil translates them. The false argument goes through to
        /// SetSelection.
        /// </summary>
        public virtual void modelTree(params string[] tags) {
            Player.Execute(delegate {
                DesktopView treeView = MainWindow.MainView.GetView("application_builder_model_tree") as DesktopView;
                if (treeView != null) {
                    treeView.Activate(null);
                }
                MainWindow.ModelBuilder.SetSelection(XUtil.TranslateEMFURIs(tags).ToList(), false);
            });
        }

        /// <summary>
        /// Collects the Tag of each selected tree item on the Player. The result is an empty list
        /// when nothing is selected.
        /// </summary>
        public List<string> getModelTreeSelection() {
            List<string> selection = new List<string>();
            Player.Execute(delegate {
                               var selected = MainWindow.ModelBuilder.SelectedItems;
                               if (selected != null) {
                                   foreach (var sel in selected) {
                                       selection.Add(sel.Tag);
                                   }
                               }
                           });
            return selection;
        }

        /// <summary>
        /// Each entry is the item's MainLabel immediately followed by its IdentifierLabel, with no
        /// separator added.
        /// </summary>
        public List<string> getModelTreeSelectionLabels() {
            List<string> selection = new List<string>();
            Player.Execute(delegate {
                               var selected = MainWindow.ModelBuilder.SelectedItems;
                               if (selected != null) {
                                   foreach (var sel in selected) {
                                       selection.Add(sel.MainLabel + sel.IdentifierLabel);
                                   }
                               }
                           });
            return selection;
        }

        /// <summary>
        /// Looks up the node by its translated tag and returns its children's tags in the tree's
        /// order.
        /// </summary>
        public List<string> getModelTreeChildren(string treeNode) {
            List<string> children = new List<string>();
            Player.Execute(delegate {
                               var parent = MainWindow.ModelBuilder.GetTreeNode(XUtil.TranslateEMFURI(treeNode));
                               foreach (var child in parent.Children) {
                                   children.Add(child.Tag);
                               }
                           });
            return children;
        }

        /// <summary>
        /// Expansion is set directly on the tree node model found by the translated tag, not
        /// through a UI action.
        /// </summary>
        public virtual void expandTree(string modelEntityTag) {
            Player.Execute(() => MainWindow.ModelBuilder.GetTreeNode(XUtil.TranslateEMFURI(modelEntityTag)).IsExpanded = true);
        }

        public virtual void collapseTree(string modelEntityTag) {
            Player.Execute(() => MainWindow.ModelBuilder.GetTreeNode(XUtil.TranslateEMFURI(modelEntityTag)).IsExpanded = false);
        }

        /// <summary>
        /// One-way request that the application side refresh the toolbar menu with this tag.
        /// </summary>
        public void refreshMenuInToolbar(string menuTag) {
            XDataCommand command = new XDataCommand(MainWindow, "refreshMenuInToolbar");
            command.AddParameter("MenuTag", menuTag);
            setXData(command);
        }

        public virtual void refreshMenuInLocalToolbar(string windowTag, string menuTag) {
            XDataCommand command = new XDataCommand(MainWindow, "refreshMenuInLocalToolbar");
            command.AddParameter("WindowTag", windowTag);
            command.AddParameter("MenuTag", menuTag);
            setXData(command);
        }

        /// <summary>
        /// The select overloads differ in how targets are named: object names, per-object name
        /// arrays with an entity dimension, or integer domain numbers. Shorter forms default
        /// confirm to true and targetAxis to null. All of them run an XSelectCommand through the
        /// Player.
        /// </summary>
        public void select(string[] objects, bool confirm) {
            select(objects, confirm, null);
        }

        public virtual void select(string[] objects, bool confirm, string targetAxis) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XSelectCommand(MainWindow, objects, confirm, targetAxis)));
        }

        public void select(string[] objects) {
            select(objects, true);
        }

        /// <summary>
        /// The confirm overloads use XSelectCommand constructors without a confirm flag.
        /// </summary>
        public void confirm(string[] objects) {
            confirm(objects, null);
        }

        public virtual void confirm(string[] objects, string targetAxis) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XSelectCommand(MainWindow, objects, targetAxis)));
        }

        /// <summary>
        /// The selectAndConfirm overloads pass the select list and the confirm list together in one
        /// command.
        /// </summary>
        public void selectAndConfirm(string[] select, string[] confirm) {
            selectAndConfirm(select, confirm, null);
        }

        public virtual void selectAndConfirm(string[] select, string[] confirm, string targetAxis) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XSelectCommand(MainWindow, select, confirm, targetAxis)));
        }

        public void select(int edim, string[][] objects, bool confirm) {
            select(edim, objects, confirm, null);
        }

        public virtual void select(int edim, string[][] objects, bool confirm, string targetAxis) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XSelectCommand(MainWindow, edim, objects, confirm, targetAxis)));
        }

        public void select(int edim, string[][] objects) {
            select(edim, objects, true);
        }

        /// <summary>
        /// With a null targetAxis this resolves to the string[][] overload below, which always
        /// confirms.
        /// </summary>
        public void select(string[][] objects) {
            select(objects, null);
        }

        public virtual void select(string[][] objects, string targetAxis) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XSelectCommand(MainWindow, objects, true, targetAxis)));
        }

        public void confirm(int edim, string[][] objects) {
            confirm(edim, objects, null);
        }

        public virtual void confirm(int edim, string[][] objects, string targetAxis) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XSelectCommand(MainWindow, edim, objects, targetAxis)));
        }

        public void selectAndConfirm(int eDim, string[][] select, string[][] confirm) {
            selectAndConfirm(eDim, select, confirm, null);
        }

        public virtual void selectAndConfirm(int eDim, string[][] select, string[][] confirm, string targetAxis) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XSelectCommand(MainWindow, eDim, select, confirm, targetAxis)));
        }

        public void select(int edim, int[] domains, bool confirm) {
            select(edim, domains, confirm, null);
        }

        public virtual void select(int edim, int[] domains, bool confirm, string targetAxis) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XSelectCommand(MainWindow, edim, domains, confirm, targetAxis)));
        }

        public void confirm(int edim, int[] domains) {
            confirm(edim, domains, null);
        }

        public virtual void confirm(int edim, int[] domains, string targetAxis) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XSelectCommand(MainWindow, edim, domains, targetAxis)));
        }

        public void selectAndConfirm(int edim, int[] select, int[] confirm) {
            selectAndConfirm(edim, select, confirm, null);
        }

        public virtual void selectAndConfirm(int edim, int[] select, int[] confirm, string targetAxis) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XSelectCommand(MainWindow, edim, select, confirm, targetAxis)));
        }

        public void select(int edim, int[] domains) {
            select(edim, domains, true);
        }

        /// <summary>
        /// hide and show share XShowHideCommand; the final flag is false to hide and true to show,
        /// for integer entities or named objects.
        /// </summary>
        public virtual void hide(int edim, int[] entities) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XShowHideCommand(MainWindow, edim, entities, false)));
        }

        public virtual void show(int edim, int[] entities) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XShowHideCommand(MainWindow, edim, entities, true)));
        }

        public virtual void hide(string[] objects) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XShowHideCommand(MainWindow, objects, false)));
        }

        public virtual void show(string[] objects) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XShowHideCommand(MainWindow, objects, true)));
        }

        public virtual void hide(int edim, string[][] objects) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XShowHideCommand(MainWindow, edim, objects, false)));
        }

        public virtual void show(int edim, string[][] objects) {
            Player.Execute(() => MainWindow.CommandManager.Run(new XShowHideCommand(MainWindow, edim, objects, true)));
        }

        /// <summary>
        /// Creates the parent directory if needed, queues the save path as a file-chooser response,
        /// and only then runs "saveas". The response must be queued before the action opens the
        /// chooser. The three-argument setFileChooserResponse adds it through Player.Execute.
        /// </summary>
        public void saveModelFile(string filePath) {
            DirectoryInfo info = new FileInfo(filePath).Directory;
            if (!info.Exists) {
                info.Create();
            }
            setFileChooserResponse("save", filePath, false);
            action("saveas");
        }

        /// <summary>
        /// Uses the "applications" output path for apps and "models" otherwise, adding ".mph".
        /// </summary>
        public void saveModelFile() {
            string outputType = getXInfo().IsApp ? "applications" : "models";
            saveModelFile(getXInfo().getMphOutputFilePath(outputType) + ".mph");
        }

        /// <summary>
        /// The extension in filePath chooses the history format. saveModelJavaHistory passes
        /// ".java", and doSaveOutput passes ".java" or ".m".
        /// </summary>
        public void saveModelHistory(string filePath) {
            XDataCommand command = new XDataCommand(MainWindow, "saveModelHistory");
            command.AddParameter("FilePath", filePath);
            setXData(command);
        }

        public void saveModelJavaHistory() {
            saveModelHistory(getXInfo().getModelJavaOutputFilePath() + ".java");
        }

        /// <summary>
        /// Saves the thumbnail at most once per XInfo and only when Reset is set. The image is
        /// "modelthumbnail", large, with thumbnail "true", insert, zoom extents and record-only all
        /// on. The flag is set afterwards so later calls return early.
        /// </summary>
        public void saveModelImage() {
            if (getXInfo().IsModelThumbnailSaved || !getXInfo().Reset) {
                return;
            }
            docMainAxisImage("modelthumbnail", "large", false, "true", true, true, true);
            getXInfo().IsModelThumbnailSaved = true;
        }

        public void saveModelThumbnailOutputFile(string modelFilePath, string imageFilePath)
        {
            XDataCommand command = new XDataCommand(MainWindow, "saveModelThumbnailOutputFile");
            command.AddParameter("ModelFilePath", modelFilePath);
            command.AddParameter("ImageFilePath", imageFilePath);
            setXData(command);
        }

        /// <summary>
        /// Sends the product tag, name and app flag from XInfo so the application side can write
        /// the description.
        /// </summary>
        public void saveModelDescription() {
            XDataCommand command = new XDataCommand(MainWindow, "saveModelDescription");
            command.AddParameter("ProductTag", XInfo.ProductTag);
            command.AddParameter("Name", XInfo.Name);
            command.AddParameter("IsApp", XInfo.IsApp);
            setXData(command);
        }

        /// <summary>
        /// Passes the main view in the FrameworkElement slot with a null IMainWindowView.
        /// SaveMainWindowSnapshot uses the opposite slot, and SaveScreenSnapshot leaves both null.
        /// </summary>
        public void saveMainWindowImage(string filePath) {
            XUtil.SaveSnapshot(Player, (IMainWindowView)null, (System.Windows.FrameworkElement)MainWindow.MainView, filePath);
        }

        /// <summary>
        /// Resolves filename to the doc figure path in XInfo before taking the main window
        /// snapshot.
        /// </summary>
        public void docImage(string filename) {
            string filePath = getXInfo().getDocFigFilePath(filename);
            SaveMainWindowSnapshot(filePath);
        }

        /// <summary>
        /// Delegates to XUtil with the Player, main view and XInfo; saveDebugOutput calls this
        /// first.
        /// </summary>
        public void saveTestErrorSnapshot() {
            XUtil.SaveTestErrorSnapshot(Player, MainWindow.MainView, getXInfo());
        }

        private void SaveMainWindowSnapshot(string filePath) {
            XUtil.SaveSnapshot(Player, MainWindow.MainView, null, filePath);
        }

        private void SaveScreenSnapshot(string filePath) {
            XUtil.SaveSnapshot(Player, (IMainWindowView)null, (System.Windows.FrameworkElement)null, filePath);
        }

        public void docFeatureViewImage(string filename) {
            bool saveFigs = !SystemUtil.GetProperty("cs.tsavefigs", "false").ToLowerInvariant().Equals("false");
        }

        /// <summary>
        /// Asks the application to write the main axis image to the doc figure path and returns its
        /// string array answer. RecordOnly is forced true when SystemUtil reports figure saving
        /// disabled. Example: docMainAxisImage("f", "small") reaches this with graphicsOnly false,
        /// thumbnail "false", insert true, zoomExtents false and recordOnly false.
        /// </summary>
        public virtual string[] docMainAxisImage(string filename, string sizeLabel, bool graphicsOnly, string thumbnail, bool insert, bool zoomExtents, bool recordOnly) {
            XDataCommand command = new XDataCommand(MainWindow, "docMainAxisImage");
            command.AddParameter("FilePath", getXInfo().getDocFigFilePath(filename));
            command.AddParameter("Size", sizeLabel);
            command.AddParameter("GraphicsOnly", graphicsOnly);
            command.AddParameter("Thumbnail", thumbnail);
            command.AddParameter("Insert", insert);
            command.AddParameter("ZoomExtents", zoomExtents);
            command.AddParameter("RecordOnly", recordOnly || SystemUtil.IsSaveFigsDisabled());
            return getXData(command).StringArray;
        }

        public virtual string[] docMainAxisImage(string filename, string sizeLabel, bool graphicsOnly, string thumbnail, bool insert, bool zoomExtents) {
            return docMainAxisImage(filename, sizeLabel, graphicsOnly, thumbnail, insert, zoomExtents, false);
        }

        public virtual string[] docMainAxisImage(string filename, string sizeLabel, bool graphicsOnly) {
            return docMainAxisImage(filename, sizeLabel, graphicsOnly, "false", true, false);
        }

        public virtual string[] docMainAxisImage(string filename, string sizeLabel) {
            return docMainAxisImage(filename, sizeLabel, false);
        }

        /// <summary>
        /// With useTemp, only the bare file name without extension is kept, under the temp
        /// directory. For example, "dir/plot.png" becomes the temp directory plus "/plot".
        /// Otherwise filename goes through XInfo's doc figure path resolution.
        /// </summary>
        public void docCanvasImage(string targetAxis, string filename, string sizeLabel, bool graphicsOnly, bool zoomExtents, bool useTemp) {
            XDataCommand command = new XDataCommand(MainWindow, "docCanvasImage");
            command.AddParameter("TargetAxis", targetAxis);
            if (useTemp) {
                string name = Path.GetFileNameWithoutExtension(filename);
                char slash = Path.DirectorySeparatorChar;
                command.AddParameter("FilePath", (SystemUtil.GetTempDir() + slash + name));
            } else {
                command.AddParameter("FilePath", getXInfo().getDocFigFilePath(filename));
            }
            command.AddParameter("Size", sizeLabel);
            command.AddParameter("GraphicsOnly", graphicsOnly);
            command.AddParameter("ZoomExtents", zoomExtents);
            setXData(command);
        }

        /// <summary>
        /// The answer is both appended to the local static queue and sent to the application side,
        /// so each holds its own copy.
        /// </summary>
        public void setAutoAnswer(string answer) {
            autoAnswers.AddLast(answer);
            XDataCommand command = new XDataCommand(MainWindow, "setAutoAnswer");
            command.AddParameter("Value", answer);
            setXData(command);
        }

        /// <summary>
        /// Same double bookkeeping as setAutoAnswer, using the request-answer queue and command.
        /// </summary>
        public void setRequestAutoAnswer(string answer) {
            autoRequestAnswers.AddLast(answer);
            XDataCommand command = new XDataCommand(MainWindow, "setRequestAutoAnswer");
            command.AddParameter("Value", answer);
            setXData(command);
        }

        public static int GetNumberOfAutoAnswers() {
            return autoAnswers.Count;
        }

        /// <summary>
        /// Dequeues the oldest answer. When the queue is empty it returns the sentinel
        /// "MISSINGAUTOANSWER" instead of throwing, so a caller must check for that string.
        /// </summary>
        public static String GetAutoAnswer() {
            if (autoAnswers.Count == 0) {
                return "MISSINGAUTOANSWER";
            }
            string res = autoAnswers.First();
            autoAnswers.RemoveFirst();
            return res;
        }

        /// <summary>
        /// Same FIFO dequeue as GetAutoAnswer, with its own sentinel for an empty request queue.
        /// </summary>
        public static String GetRequestAutoAnswer() {
            if (autoRequestAnswers.Count == 0) {
                return "MISSINGREQUESTAUTOANSWER";
            }
            string res = autoRequestAnswers.First();
            autoRequestAnswers.RemoveFirst();
            return res;
        }

        /// <summary>
        /// Returns how many answers were discarded, so a caller can tell whether queued answers
        /// went unused.
        /// </summary>
        public static int ClearAutoAnswers() {
            int n = autoAnswers.Count;
            autoAnswers.Clear();
            return n;
        }

        public static int ClearRequestAutoAnswers() {
            int n = autoRequestAnswers.Count;
            autoRequestAnswers.Clear();
            return n;
        }

        /// <summary>
        /// Appends directly to the shared queue. The other overloads end here, running it through
        /// Player.Execute.
        /// </summary>
        public virtual void setFileChooserResponse(string filename) {
            fileChooserResponses.AddLast(filename);
        }

        /// <summary>
        /// FIFO dequeue with the "MISSINGFILECHOOSERRESPONSE" sentinel when nothing was queued.
        /// </summary>
        public static String GetFileChooserResponse() {
            if (fileChooserResponses.Count == 0) {
                return "MISSINGFILECHOOSERRESPONSE";
            }
            string res = fileChooserResponses.First();
            fileChooserResponses.RemoveFirst();
            return res;
        }

        /// <summary>
        /// Returns the number of responses discarded.
        /// </summary>
        public static int ClearFileChooserResponses() {
            int n = fileChooserResponses.Count;
            fileChooserResponses.Clear();
            return n;
        }

        public static string GetDefaultBrowserStartLocation() {
            return defaultBrowserStartLocation;
        }

        public static void ClearDefaultBrowserStartLocation() {
            defaultBrowserStartLocation = null;
        }

        /// <summary>
        /// Builds a composed response. With an empty directoryType it queues just the filename.
        /// Example: "a.mph", "root", "lib" gives
        /// "a.mph#@@#directory=@@=root=@@=filename=@@=lib/a.mph". For "product", text up to the
        /// first '/' is dropped, so "p/models" becomes "models". A path without '/' stays whole
        /// because IndexOf returns -1. Other types add nothing before "/a.mph".
        /// </summary>
        public virtual void setFileChooserResponse(string openOrSave, string filename, string directoryType, string localDirectoryPath, bool isUserAction) {
            StringBuilder sb = new StringBuilder(filename);
            if (!"".Equals(directoryType)) {
                string attrSep = FILECHOOSER_RESPONSE_ATTRIBUTE_SEPARATOR;
                sb.Append(FILECHOOSER_RESPONSE_SEPARATOR).Append("directory").Append(attrSep).Append(directoryType);
                if (!"".Equals(localDirectoryPath)) {
                    sb.Append(attrSep).Append("filename").Append(attrSep);
                    switch (directoryType) {
                        case "root":
                            sb.Append(localDirectoryPath);
                            break;
                        case "product":
                            sb.Append(localDirectoryPath.Substring(localDirectoryPath.IndexOf('/') + 1));
                            break;
                    }
                    sb.Append('/').Append(Path.GetFileName(filename));
                }
            }
            Player.Execute(() => setFileChooserResponse(sb.ToString()));
        }

        /// <summary>
        /// Defaults isUserAction to true.
        /// </summary>
        public virtual void setFileChooserResponse(string openOrSave, string filename, string directoryType, string localDirectoryPath) {
            setFileChooserResponse(openOrSave, filename, directoryType, localDirectoryPath, true);
        }

        /// <summary>
        /// Queues the plain filename on the Player. This is the overload saveModelFile uses.
        /// </summary>
        public virtual void setFileChooserResponse(string openOrSave, string filename, bool isUserAction) {
            Player.Execute(() => setFileChooserResponse(filename));
        }

        public virtual void setFileChooserResponse(string openOrSave, string filename) {
            setFileChooserResponse(openOrSave, filename, true);
        }

        /// <summary>
        /// Switches the ribbon to the tab with this name.
        /// </summary>
        public virtual void setToolbarContext(string name) {
            Player.Execute(() => MainWindow.MainView.SelectRibbonTab(name));
        }

        /// <summary>
        /// Runs the action scoped to a window through WidgetUtil, with the "WINDOW" kind and no
        /// context arguments.
        /// </summary>
        public virtual void windowAction(string windowTag, string actionName) {
            Player.Execute(() => WidgetUtil.RunAction(MainWindow, actionName, windowTag, "WINDOW", null, null));
        }

        /// <summary>
        /// Window-scoped variant of isActionSelected, keyed by window tag and action name. A
        /// missing Action reads as false.
        /// </summary>
        public bool isWindowActionSelected(string windowTag, string actionName) {
            bool isSelected = false;
            Player.Execute(delegate
            {
                CommandAnswer answer = MainWindow.CommandManager.RunAndWait(
                    new GetActionStateCommand(MainWindow, windowTag, actionName));
                isSelected = answer.Action != null && answer.Action.IsSelected;
            });
            return isSelected;
        }

        /// <summary>
        /// Window-scoped enabled query; a missing Action reads as disabled.
        /// </summary>
        public bool isWindowActionEnabled(string windowTag, string actionName) {
            bool isEnabled = false;
            Player.Execute(delegate
            {
                CommandAnswer answer = MainWindow.CommandManager.RunAndWait(
                    new GetActionStateCommand(MainWindow, windowTag, actionName));
                isEnabled = answer.Action != null && answer.Action.IsEnabled;
            });
            return isEnabled;
        }

        /// <summary>
        /// The order is required: the action opens the rename dialog, then the dialog is found by
        /// its tag, the name is filled in and OK is pressed.
        /// </summary>
        public void renameEntity(string name) {
            action("rename_entity");
            XDialog renameDialog = dialog("renameentity");
            renameDialog.setText("name", name);
            renameDialog.clickPushButton("ok");
        }

        /// <summary>
        /// Returns the boolean answer of the application's close handler.
        /// </summary>
        public bool cadClose()
        {
            XDataCommand command = new XDataCommand(MainWindow, "cadClose");
            return getXData(command).BooleanValue;
        }

        public bool cadQuit()
        {
            XDataCommand command = new XDataCommand(MainWindow, "cadQuit");
            return getXData(command).BooleanValue;
        }

        /// <summary>
        /// getXData is used instead of setXData so the call waits for the save to finish. The
        /// returned data is ignored.
        /// </summary>
        public void cadSaveModel(string fileName)
        {
            XDataCommand command = new XDataCommand(MainWindow, "cadSaveModel");
            command.AddParameter("fileName", fileName);
            getXData(command);
        }

        /// <summary>
        /// Waits for the open to finish for the same reason as cadSaveModel.
        /// </summary>
        public void cadOpenModel(string fileName)
        {
            XDataCommand command = new XDataCommand(MainWindow, "cadOpenModel");
            command.AddParameter("fileName", fileName);
            getXData(command);
        }

        /// <summary>
        /// The camera and axis getters below each return one typed field from a parameterless
        /// query.
        /// </summary>
        public float[] getViewLimitsOfCamera() {
            return getXData(new XDataCommand(MainWindow, "getViewLimitsOfCamera")).FloatArray;
        }

        public bool[] getIsLogOfAxis() {
            return getXData(new XDataCommand(MainWindow, "getIsLogOfAxis")).BooleanArray;
        }

        public bool getAxisEqualOfCamera() {
            return getXData(new XDataCommand(MainWindow, "getAxisEqualOfCamera")).BooleanValue;
        }

        public double[] getSpacingOfAxis() {
            return getXData(new XDataCommand(MainWindow, "getSpacingOfAxis")).DoubleArray;
        }

        public double[] getExtraXOfAxis() {
            return getXData(new XDataCommand(MainWindow, "getExtraXOfAxis")).DoubleArray;
        }

        public string getCurrentFontFamily() {
            return getXData(new XDataCommand(MainWindow, "getCurrentFontFamily")).StringValue;
        }

        public int getCurrentFontSize() {
            return getXData(new XDataCommand(MainWindow, "getCurrentFontSize")).IntegerValue;
        }

        /// <summary>
        /// Requests closing of every view whose tag starts with the given prefix. It closes each
        /// view through its container tag, not its own tag.
        /// </summary>
        public void hideViews(string tag) {
            Player.Execute(delegate
            {
                foreach (IDesktopView startingWith in MainWindow.MainView.GetViewsStartingWith(tag))
                    MainWindow.MainView.RequestClose(startingWith.GetViewContainerTag());
            });
        }

        /// <summary>
        /// True when GetView finds a view with this tag.
        /// </summary>
        public bool hasView(string viewTag) {
            bool hasView = false;
            Player.Execute(delegate
            {
                hasView = MainWindow.MainView.GetView(viewTag) != null;
            });
            return hasView;
        }

        /// <summary>
        /// Checks only the list of open optional views, so a view absent from that list reports
        /// false even if hasView finds it.
        /// </summary>
        public bool isViewVisible(string viewTag) {
            bool isVisible = false;
            Player.Execute(delegate
            {
                List<string> openOptionalViews = MainWindow.MainView.GetOpenOptionalViews();
                isVisible = openOptionalViews.Contains(viewTag);
                
            });
            return isVisible;
        }

        /// <summary>
        /// Closes every modal dialog through the dialog view manager on the Player.
        /// </summary>
        public void closeModalDialogs() {
            Player.Execute(() => MainWindow.DialogViewManager.CloseAllModalDialogs());
        }

        /// <summary>
        /// Sets the local SkipDoc flag and also sends it to the application side. startX and closeX
        /// reset only the local flag.
        /// </summary>
        public void docSkip(bool skipDoc) {
            MainWindow.SkipDoc = skipDoc;
            XDataCommand command = new XDataCommand(MainWindow, "docSkip");
            command.AddParameter("SkipDoc", skipDoc);
            setXData(command);
        }

        /// <summary>
        /// One-way request to clear the cache manager's memory. getCacheMisses and getCacheHits
        /// read its counters.
        /// </summary>
        public void expungeAllFromMemoryOfCacheManager() {
            setXData(new XDataCommand(MainWindow, "expungeAllFromMemoryOfCacheManager"));
        }

        public int getCacheMisses() {
            return getXData(new XDataCommand(MainWindow, "getCacheMisses")).IntegerValue;
        }

        public int getCacheHits() {
            return getXData(new XDataCommand(MainWindow, "getCacheHits")).IntegerValue;
        }

        public virtual void deleteTableColumn(string tableTag, int columnIndex) {
            XDataCommand command = new XDataCommand(MainWindow, "deleteTableColumn");
            command.AddParameter("TableTag", tableTag);
            command.AddParameter("ColumnIndex", columnIndex);
            setXData(command);
        }

        public int getCanvas3dRenderCounter() {
            return getXData(new XDataCommand(MainWindow, "getCanvas3dRenderCounter")).IntegerValue;
        }

        public List<string> getCommonContextMenuItemsOfModelTree() {
            return new List<string>(getXData(new XDataCommand(MainWindow, "getCommonContextMenuItemsOfModelTree")).StringArray);
        }

        public string getGuiViewType() {
            return getXData(new XDataCommand(MainWindow, "getGuiViewType")).StringValue;
        }

        /// <summary>
        /// Walks the whole model tree depth-first. The handler decides for each node whether to
        /// select it, what to do after selecting, and whether to descend.
        /// </summary>
        public virtual void selectAllNodes() {
            selectAllNodes(new XNodeSelectAllHandler());
        }

        private void selectAllNodes(XNodeSelectHandler nodeHandler) {
            ModelBuilder modelTree = MainWindow.ModelBuilder;
            // Each top-level child starts its own recursive walk.
            foreach (TreeViewItemModel treeViewItemModel in modelTree.Children) {
                selectAllNodes(treeViewItemModel, nodeHandler);
            }
        }

        /// <summary>
        /// Expands a collapsed node before looking at it so its children are available. It selects
        /// the node through modelTree before calling selectAction. Children are copied into a new
        /// list so changes that the handler's actions make to the node's children do not break the
        /// enumeration.
        /// </summary>
        private void selectAllNodes(TreeViewItemModel treeViewItemModel, XNodeSelectHandler nodeHandler) {
            if (!treeViewItemModel.IsExpanded) {
                expandTree(treeViewItemModel.Tag);
            }
            if (nodeHandler.doSelect(treeViewItemModel.Tag)) {
                modelTree(treeViewItemModel.Tag);
                nodeHandler.selectAction(treeViewItemModel.Tag);
            }
            if (nodeHandler.selectChildren(treeViewItemModel.Tag)) {
                foreach (TreeViewItemModel child in new List<TreeViewItemModel>(treeViewItemModel.Children)) {
                    selectAllNodes(child, nodeHandler);
                }
            }
        }

        public void selectAllPlotGroups() {
            selectAllNodes(new XPlotGroupSelectAllHandler());
        }

        /// <summary>
        /// Same walk as selectAllPlotGroups, with a handler that also has this driver and the
        /// output file name.
        /// </summary>
        public void selectAllPlotGroupsAndExportImage(string outFileName) {
            selectAllNodes(new XPlotGroupSelectAllHandler(this, outFileName));
        }

        /// <summary>
        /// A null answer or an empty string counts as success. Any non-empty string is the failure
        /// text, which is thrown in a CsException prefixed with "#".
        /// </summary>
        public void compileModelJavaHistory(string javaHistoryFilePath) {
            XDataCommand command = new XDataCommand(MainWindow, "compileModelJavaHistory");
            command.AddParameter("FilePath", javaHistoryFilePath);
            NModelData data = getXData(command);
            String failResult = data != null ? data.StringValue : "";
            if (failResult != null && failResult.Length > 0) {
                throw new CsException("#Compilation of model Java history failed.\n\n" + failResult);
            }
        }

        /// <summary>
        /// Sends the test name, class and reference file path for comparison. It uses the same pass
        /// or fail rule as compileModelJavaHistory: a non-empty string means failure.
        /// </summary>
        public void runCompareModels() {
            XDataCommand command = new XDataCommand(MainWindow, "compareModels");
            command.AddParameter("Name", getXInfo().Name);
            command.AddParameter("Class", getXInfo().TestClass);
            command.AddParameter("ReferenceFilePath", getXInfo().getReferenceFilePath());
            NModelData data = getXData(command);
            String failResult = data != null ? data.StringValue : "";
            if (failResult != null && failResult.Length > 0) {
                throw new CsException("#Model comparison test failed.\n\n" + failResult);
            }
        }

        /// <summary>
        /// Saves regular output unconditionally, then clears SaveOutput so later calls in the same
        /// test do not save again.
        /// </summary>
        public virtual void saveOutput() {
            doSaveOutput(false);
            getXInfo().SaveOutput = false;
        }       

        /// <summary>
        /// Always captures the error snapshot. Debug output is saved only when SaveOutput is still
        /// set, and the flag is cleared afterwards.
        /// </summary>
        public virtual void saveDebugOutput()
        {
            saveTestErrorSnapshot();
            if (getXInfo().SaveOutput)
            {
                doSaveOutput(true);
                getXInfo().SaveOutput = false;
            }
        }

        /// <summary>
        /// Saves the current model in every format its switches allow. After the property check, it
        /// makes the main window active (and opens the application editor for apps), holds
        /// recording, and writes the thumbnail and description for non-debug runs. It then branches
        /// on the model type. Recording resumes in the finally block.
        /// </summary>
        private void doSaveOutput(bool isDebug) {
            // this is used if hidden properties have been modified to skip local saving
            if (SystemUtil.GetProperty("cs.tsave", "true").ToLowerInvariant().Equals("false") && !isDebug) {
                return;
            }
            // Saves run against the primary desktop. Apps then move on to the application editor,
            // because their saves go through that desktop.
            ensureMainWindowIsActive();
            bool isApp = getXInfo().IsApp;
            if (isApp) {
                action("open_application_editor");
                setActiveDesktop("applicationeditor");
            }
            char slash = Path.DirectorySeparatorChar;
            string name = getXInfo().Name;
            string subdirectory = getXInfo().ProductTag;
            holdXRecording();
            // Debug saves skip the thumbnail and description, and apps never get the thumbnail
            // here.
            if (!isDebug) {
                if (!isApp) {
                    saveModelImage();
                }
                saveModelDescription();
            }
            try
            {
                ModelType modeltype;
                string type = getModelType();
                try

                {
                    // Parsing ignores case. Any string that is not one of the four names becomes
                    // an ArgumentException naming the string.
                    modeltype = (ModelType)Enum.Parse(typeof(ModelType), type, true);
                }

                catch (Exception)

                {
                    throw new ArgumentException("Unsupported model type: '" + type + "'.");
                }
                switch (modeltype)
                {
                    // Design models write XML output under the product tag and a physics file, and
                    // only for non-debug runs.
                    case ModelType.DESIGN:
                        if (doSave("xmlx") && !isDebug) {
                            doSaveXmlX(slash, name, subdirectory);
                        }
                        if (doSave("physics") && !isDebug) {
                            string outFileExt = ".mphphb";
                            string filePath = SystemUtil.GetOutputRootDir("builder") + slash
                                              + subdirectory + slash + name + slash + outFileExt;
                            saveModelFile(filePath);
                        }
                    break;
                    case ModelType.APPLICATION:
                        // not handling applications xmlx nor mif as these are considered static (for now)
                        if (doSave("applications") || isDebug) {
                            string appext = ".mphapp";
                            string filePath = GetOutputRootDir("applications", isDebug) + slash +
                                              subdirectory + slash + name + appext;
                            saveModelFile(filePath);
                        }
                        break;
                    case ModelType.MODEL:
                    case ModelType.APPLICATION_MODEL:
                        // App models write only the .mph file set under "applications", and only
                        // when that switch is on. A debug run alone does not trigger it here.
                        if (isApp) {
                            string type2 = "applications";
                            if (doSave(type2)) {
                                doSaveMphFiles("applications", subdirectory, name, isDebug);
                            }
                        }
                        else {
                            if (doSave("xmlx") && !isDebug) {
                                // Unlike the design case, the XML output for plain models goes
                                // under the namespace from XInfo rather than the product tag.
                                doSaveXmlX(slash, name, getXInfo().NameSpace);
                            }
                            if (doSave("mif") && !isDebug) {
                                doSaveMIF(slash, name, getXInfo());
                            }
                            if (doSave("modeljava")) {
                                // The history is written first and compiled right after. A
                                // compilation failure throws and ends the save sequence.
                                string filePath = GetOutputRootDir("modeljava", isDebug) + slash + subdirectory +
                                                  slash + name + ".java";
                                saveModelHistory(filePath);
                                compileModelJavaHistory(filePath);
                            }
                            if (doSave("modelm")) {
                                string filePath = GetOutputRootDir("modelm", isDebug) + slash + subdirectory +
                                                  slash + name;
                                saveModelHistory(filePath + ".m");
                            }
                            if (doSave("solutiontime") && !isDebug) {
                                try {
                                    // One times.txt file per product tag, appended to with one
                                    // solution info line per test. Any error is rethrown as a
                                    // CsException.
                                    string dir = SystemUtil.GetOutputRootDir("times") + slash + getXInfo().ProductTag;
                                    Directory.CreateDirectory(dir);
                                    StreamWriter writefile = File.AppendText(dir + Path.DirectorySeparatorChar + "times.txt");
                                    writefile.WriteLine(GetSolutionInfoString());
                                    writefile.Close();
                                } catch (Exception e) {
                                    throw new CsException("Error while writing solution times.", e);
                                }
                            }
                            string type3 = "models";
                            // The .mph set for plain models is saved when "models" saving is on or
                            // for any debug run.
                            if (doSave(type3) || isDebug) {
                                doSaveMphFiles(type3, subdirectory, name, isDebug);
                            }
                        }
                        break;
                }
            }
            finally
            {
                resumeXRecording();
            }
        }

        /// <summary>
        /// Debug runs write under the debug output root for the same output type.
        /// </summary>
        private string GetOutputRootDir(string outputType, bool isDebug) {
            return isDebug ? SystemUtil.GetDebugOutputRootDir(outputType) :
                SystemUtil.GetOutputRootDir(outputType);
        }

        /// <summary>
        /// Creates the target directory, queues the XML path as the file-chooser response, and then
        /// runs "savexmlxfile", which consumes it.
        /// </summary>
        private void doSaveXmlX(char fs, string name, string subdirectory) {
            string dirPath = SystemUtil.GetOutputRootDir("xmlx") + fs + subdirectory;
            if (!Directory.Exists(dirPath)) {
                Directory.CreateDirectory(dirPath);
            }
            String filePath = dirPath + fs + name + ".xml";
            setFileChooserResponse(filePath);
            action("savexmlxfile");
        }

        /// <summary>
        /// Converts the doc XML written for this test into a MIF file, but only if that XML file
        /// exists. The locale is added as a subdirectory unless it is en_US or already in the root
        /// path. For example, de_DE under root "/out/mif" gives "/out/mif/de_DE". Exceptions are
        /// swallowed, and any failure ends in one log line.
        /// </summary>
        private void doSaveMIF(char fs, string name, XInfo xInfo) {
            bool mifSaved = false;
            string outputSubdir = xInfo.OutputSubdirectory;
            string docFile = xInfo.getDocXMLOutputDirectory() + fs + name + ".xml";
            if (File.Exists(docFile)) {
                StringBuilder sb = new StringBuilder(SystemUtil.GetOutputRootDir("mif"));
                string locale = FlLocale.getLocale();
                if (locale != "en_US" && !sb.ToString().Contains(fs + locale)) {
                    sb.Append(fs).Append(locale);
                }
                if (outputSubdir.Length > 0) {
                    sb.Append(fs).Append(outputSubdir);
                }
                String dirPath = sb.ToString();
                try {
                    Directory.CreateDirectory(dirPath);
                    mifSaved = getXData(new MIFWriterCommand(docFile,
                        dirPath + fs + name + ".mif")).BooleanValue;
                } catch (Exception) {
                }
            }
            if (!mifSaved) {
                Logger.Log("Failed to save MIF file " + outputSubdir + fs + name + ".mif");
            }
        }

        /// <summary>
        /// Saves the full .mph file, then optionally a thumbnail and a compact copy. When the test
        /// geometry representation is "cadps", that name becomes an extra subdirectory level for
        /// every path built below.
        /// </summary>
        private void doSaveMphFiles(string outputType, string subdirectory, string name, bool isDebug) {
            char fs = System.IO.Path.DirectorySeparatorChar;
            string rootDir = GetOutputRootDir(outputType, isDebug);
            bool isSaveCADps = SystemUtil.GetTestGeomRep().ToLowerInvariant().Equals("cadps");
            if (isSaveCADps) {
                subdirectory += fs + "cadps";
            }
            String filePath = rootDir + fs + subdirectory + fs + name + ".mph";
            saveModelFile(filePath);
            if (doSave("thumbnails") && !isDebug) {
                // The output type and subdirectory form one folder name joined by a dot. For
                // example, "models" and "prod" give thumbnails/models.prod/name.png.
                string imagePath = SystemUtil.GetOutputRootDir("thumbnails") + fs + outputType + "." +
                                   subdirectory + fs + name + ".png";
                saveModelThumbnailOutputFile(filePath, imagePath);
            }
            // The compact copy is on unless cs.tsavecompact is "false", and it is never written
            // for debug runs. Its root comes from a property, with rootDir/compact as the default.
            if (!isDebug && !SystemUtil.GetProperty("cs.tsavecompact", "true").ToLowerInvariant().Equals("false")) {
                string compactPath = SystemUtil.GetProperty("cs.toutputroot.modelscompact",
                                        String.Concat(rootDir, fs, "compact")) + fs + subdirectory + fs + name + ".mph";
                ensureMainWindowIsActive();
                // Meshes and solutions are cleared before the compact save so the copy leaves them
                // out. Selecting comp1 is attempted, and any error is ignored.
                clearMeshesAndSolutions();
                try {
                    modelTree("//@modelNode/@modelNodes[key='comp1']/@value");
                } catch (Exception) {
                }
                if (getXInfo().IsApp) {
                    action("open_application_editor");
                    setActiveDesktop("applicationeditor");
                }
                saveModelFile(compactPath);
                openModel(filePath, false); // ensure deactivation of large solution foot print
            }
        }

        /// <summary>
        /// Returns the type string that doSaveOutput parses into ModelType.
        /// </summary>
        public string getModelType() {
            return getXData(new XDataCommand(MainWindow, "getModelType")).StringValue;
        }

        public bool tearDown() {
            return getXData(new XDataCommand(MainWindow, "tearDown")).BooleanValue;
        }

        /// <summary>
        /// Paired with resumeXRecording; doSaveOutput calls resume in a finally block.
        /// </summary>
        protected void holdXRecording() {
            setXData(new XDataCommand(MainWindow, "holdXRecording"));
        }

        protected void resumeXRecording() {
            setXData(new XDataCommand(MainWindow, "resumeXRecording"));
        }

        private void resetRunningX() {
            setXData(new XDataCommand(MainWindow, "resetRunningX"));
        }

        /// <summary>
        /// Queues two "YES" auto-answers before sending the clear command, so prompts raised by the
        /// clear find their answers in the queue.
        /// </summary>
        private void clearMeshesAndSolutions() {
            setAutoAnswer("YES");
            setAutoAnswer("YES");
            setXData(new XDataCommand(MainWindow, "clearMeshesAndSolutions"));
        }

        /// <summary>
        /// Sends the product tag, name and the solution info held in XInfo, and returns the
        /// formatted line that doSaveOutput appends to times.txt.
        /// </summary>
        private string GetSolutionInfoString() {
            XDataCommand command = new XDataCommand(MainWindow, "getSolutionInfoString");
            command.AddParameter("ProductTag", XInfo.ProductTag);
            command.AddParameter("Name", XInfo.Name);
            command.AddParameter("SolutionTimeInfo", XInfo.SolutionInfo);
            return getXData(command).StringValue;
        }

        /// <summary>
        /// A type is saved only when the property "cs.tsave" plus the type exists and is not
        /// "false", ignoring case. For example, cs.tsavemodels=true turns on doSave("models"), and
        /// an unset property turns it off. Model histories for tests whose name contains
        /// compression_ignition are never saved.
        /// </summary>
        private bool doSave(string type) {
            if (type.Equals("modeljava") && getXInfo().Name.Contains("compression_ignition")) {
                // avoid "The Java translation cannot model discrete PDEs."
                return false;
            }
            return !SystemUtil.GetProperty("cs.tsave" + type, "false").ToLowerInvariant().Equals("false");
        }

        /// <summary>
        /// Calls the external bridge directly on the calling thread rather than through the Player.
        /// </summary>
        public void CallExternalBridge(string command, string[] parameters) {
            MainWindow.MainView.ExternalBridge.HandleTestCommand(command, parameters);
        }

        /// <summary>
        /// Sends the label parts as one array using XTCDataCommand rather than the XDataCommand
        /// used elsewhere.
        /// </summary>
        public void setNodeLabelPartsToShow(string[] nodeLabelsToShow) {
            XTCDataCommand command = new XTCDataCommand(MainWindow, "setNodeLabelPartsToShow");
            command.AddParameter("NodeLabelPartsToShow", nodeLabelsToShow);
            setXData(command);
        }

        public void stopDocumentationServer() {
            setXData(new XDataCommand(MainWindow, "stopDocumentationServer"));
        }

        public IxteTia.Util.LicenseServerConnectionLostHandler getLicenseServerConnectionLostHandler() {
            return App.DesktopApplication.LicenseServerConnectionLostHandler;
        }

        /// <summary>
        /// Takes the first child of the application node list, selects it in the tree and opens the
        /// method editor for it. ElementAt(0) throws ArgumentOutOfRangeException when the list has
        /// no children.
        /// </summary>
        public void InitializeCodeEditor() {
            string node = MainWindow.ModelBuilder.GetTreeNode("//@applicationNodeList").Children.ElementAt(0).Tag;
            if (node != null) {
                modelTree(node);
                action("open_feature_method_editor");
            }
        }
    }
}
