/*
 * Test doubles for the one-window launcher: TestCadHost plays the CAD host that the desktop
 * drives, and RecordingInitializer plays the desktop that the host drives. Each writes the calls
 * it receives as short strings to its Calls list, and the tests compare those lists in order. They
 * hand back fixed values that the tests check, such as the 1200 by 800 size, the status strings
 * and the units. Two hooks link open and initialize: OpenModel fires ModelOpened, and
 * ModelBuilderEnableChanged fires ModelInitialized, so a test can report a model as initialized
 * right after it opens.
 */
using System;
using System.AddIn.Contract;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;

namespace Rennetor.Tests.OneWindow
{
    /// <summary>
    /// A CAD host of the tests' own, recording what the desktop asks of it.
    /// </summary>
    internal class TestCadHost : ICadEmbeddedDesktop
    {
        /// <summary>
        /// Holds host calls in arrival order; OneWindowTests compares it to an exact list.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        /// <summary>
        /// A plain WinForms Control, made once per host, is the ISynchronizeInvoke handed to the
        /// code under test.
        /// </summary>
        public ISynchronizeInvoke SynchronizationControl { get; } = new Control();
        /// <summary>
        /// These hooks start unset and are filled by the code the host is given to; OneWindowTests
        /// calls ClosingAction and sets PostApplicationStartupAction.
        /// </summary>
        public bool HandleManagedEvents { get; set; }
        public IManagedRenderCommands ManagedCommandsHandler { get; set; }
        public Action ClosingAction { get; set; }
        public Action<string, bool> CloseDesktopViewAction { get; set; }
        public Action PostApplicationStartupAction { get; set; }
        public Action ModelInitialized { get; set; }

        /// <summary>
        /// No view gets a host control.
        /// </summary>
        public Control GetHostForView(string viewID) { return null; }
        public void SetTitle(string title) { Calls.Add("title " + title); }
        public void SetTitle(string viewID, string title) { Calls.Add("title " + viewID + " " + title); }
        public void SetIcon(string viewID, string icon) { Calls.Add("icon " + viewID + " " + icon); }
        public void ShowView(string viewID) { Calls.Add("show " + viewID); }
        /// <summary>
        /// The fixed size that OneWindowTests reads back through the communicator as 1200 and 800.
        /// </summary>
        public int GetWidth() { return 1200; }
        public int GetHeight() { return 800; }
        public int[] GetDesktopLocation() { return new[] { 10, 20 }; }
        /// <summary>
        /// Records "status text | tooltip", for example "status Client 90MB | Server 1GB" built
        /// from the initializer's two strings.
        /// </summary>
        public void SetStatusBar(string statusbarText, string serverMemoryToolTip) { Calls.Add("status " + statusbarText + " | " + serverMemoryToolTip); }
        public void SetProgress(int work) { Calls.Add("progress " + work); }
        public void HideProgress(bool operationalCancelButton) { Calls.Add("hide progress " + operationalCancelButton); }
        /// <summary>
        /// Only the visible and enabled flags are recorded; the icon and both tooltips are dropped.
        /// </summary>
        public void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip) { Calls.Add("cancel " + visible + " " + enabled); }
        public void SetBlockingClose(string viewId, bool blockingClose) { Calls.Add("blocking " + viewId + " " + blockingClose); }
        /// <summary>A model is initialized when the model builder turns enabled.</summary>
        public void ModelBuilderEnableChanged(bool oldValue, bool newValue) { if (!oldValue && newValue && ModelInitialized != null) ModelInitialized(); }
    }

    /// <summary>
    /// The desktop's initializer as the tests see it, recording the host's calls. Opening a model
    /// initializes it at once, as the desktop reports by enabling its model builder.
    /// </summary>
    internal class RecordingInitializer : MarshalByRefObject, IMainWindowInitializer
    {
        /// <summary>
        /// Holds the desktop calls in order, and every write goes through Call.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Fired at the end of OpenModel, after the open is recorded.
        /// </summary>
        public Action ModelOpened { get; set; }
        /// <summary>
        /// Backs GetDirty and stays false until SetDirty changes it.
        /// </summary>
        private bool dirty;

        /// <summary>
        /// Adds under a lock on the list, so calls from more than one thread cannot interleave
        /// their writes.
        /// </summary>
        private void Call(string call) { lock (Calls) Calls.Add(call); }

        public string AdditionalBinPath { get; set; }
        /// <summary>
        /// Arguments are joined with spaces; the arch argument of InitializeApp below is not
        /// recorded.
        /// </summary>
        public void SetCommandLineArguments(string[] args) { Call("args " + string.Join(" ", args)); }
        public void InitializeApp(string ixteTiaFileName, string arch) { Call("init " + ixteTiaFileName); }
        public object GetHostDesktopCommunicator() { return null; }
        public void AttachRenderEventsHandler() { }
        public void AddUser(string userName) { Call("user " + userName); }
        public string GetIconsRoot() { return ""; }
        public string GetRennetorVersion() { return "5.2"; }
        public void RunAction(string actionTag) { Call("action " + actionTag); }
        public void Close() { Call("close"); }
        public void CloseDesktopView(string mCreatedView, bool silent) { Call("close view " + mCreatedView); }
        public INativeHandleContract GetViewHandleContract(string viewID) { return null; }
        /// <summary>
        /// These two strings are what the host's status line shows after StatusBarDataUpdated.
        /// </summary>
        public string GetStatusBarData() { return "Client 90MB"; }
        public string GetServerMemoryToolTip() { return "Server 1GB"; }
        public void CancelProgress() { Call("cancel progress"); }
        public void HideFullWindowView() { Call("hide full window"); }
        public void ToggleFullWindowViewVisibility(bool visible) { }
        public bool HasServerException() { return false; }
        public void ClearErrors() { Call("clear errors"); }
        public void ClearSelection() { Call("clear selection"); }
        public void SetSelection(string pointEntities, string edgeEntities, string boundaryEntities, string domainEntities, bool doSelect, bool clearFirst)
        {
            // Writes the four lists joined by "|" and then both flags, so ("1", "", "2,3", "",
            // true, false) gives "select 1||2,3| True False".
            Call("select " + pointEntities + "|" + edgeEntities + "|" + boundaryEntities + "|" + domainEntities + " " + doSelect + " " + clearFirst);
        }
        public string SwSetSelection(string pointEntities, string edgeEntities, string boundaryEntities, string domainEntities) { return ""; }
        public string ConvertFinalizedGeometry(bool exportFinalized) { return ""; }
        public void TransferGeom(bool triggerTransfer, int renderMode) { Call("transfer " + triggerTransfer + " " + renderMode); }
        public bool RefreshCadParameters() { return true; }
        /// <summary>
        /// Three units; the third, "mm", is what CsCommands.GetLengthUnitValue returns in
        /// OneWindowTests.
        /// </summary>
        public string[] GetUnitsInRennetor() { return new[] { "SI", "rad", "mm" }; }
        public void SetPreference(string preferenceName, string preferenceValue) { Call("preference " + preferenceName + "=" + preferenceValue); }
        public void SavePreferences() { Call("save preferences"); }
        public void ResetSaveData() { }
        public void SetExternalSaveData(string clientSaveDirectory, string[] clientFullFilePaths) { }
        public bool GetStoredExternalFiles(string mphFilename, string storedFolderName, string destinationFolder) { return false; }
        public void OpenModel(string fileName, string password)
        {
            Call("open " + fileName + " " + password);
            // The hook runs inside OpenModel, so anything it does comes after the "open" record.
            if (ModelOpened != null)
                ModelOpened();
        }
        public void SaveModel(string fileName) { Call("save " + fileName); }
        public bool GetModelStatus(string expectedFileName) { return false; }
        public bool GetDirty() { return dirty; }
        /// <summary>
        /// Records the value before storing it, so StartNewAnalysis(true) shows up as "dirty True".
        /// </summary>
        public void SetDirty(bool dirty) { Call("dirty " + dirty); this.dirty = dirty; }
        public bool AcquireLock(string fileName) { return true; }
        /// <summary>
        /// Read-only status depends only on the name's suffix: "/m/locked.mph" is read-only and
        /// "/m/a.mph" is not. Any name ending in "locked.mph", such as "unlocked.mph", counts too.
        /// </summary>
        public bool IsReadOnly(string fileName) { return fileName.EndsWith("locked.mph"); }
        public void CleanUpFileLock() { }
        public void ChangeMeshViewState(string viewState) { }
        public void ChangeCadRenderMode(string mode) { }
    }
}
