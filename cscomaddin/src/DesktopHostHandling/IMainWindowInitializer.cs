/*
 * Declares the calls the CAD host can make on the embedded desktop. The groups cover startup,
 * views and status, progress and errors, selection and geometry transfer, preferences, and model
 * files with their locks. The interface holds no code, so any required call order and any failure
 * behaviour come from the implementation.
 */
using System.AddIn.Contract;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling
{
    /// <summary>
    /// The facade of the embedded desktop (044's MainWindowInitializer), created in the desktop's
    /// application domain and called by the CAD host through the launcher and CsCommands.
    /// </summary>
    public interface IMainWindowInitializer
    {
        string AdditionalBinPath { get; set; }
        void SetCommandLineArguments(string[] args);
        void InitializeApp(string ixteTiaFileName, string arch);
        /// <summary>
        /// Returns object rather than a typed interface, so callers must cast the result to what
        /// the implementation hands back.
        /// </summary>
        object GetHostDesktopCommunicator();
        void AttachRenderEventsHandler();
        void AddUser(string userName);
        string GetIconsRoot();
        string GetRennetorVersion();
        void RunAction(string actionTag);
        void Close();
        void CloseDesktopView(string mCreatedView, bool silent);
        /// <summary>
        /// Returns the same System.AddIn contract type that IHostDesktop.ShowWindowGridAsDialog
        /// accepts for dialog content.
        /// </summary>
        INativeHandleContract GetViewHandleContract(string viewID);
        string GetStatusBarData();
        string GetServerMemoryToolTip();

        void CancelProgress();
        void HideFullWindowView();
        void ToggleFullWindowViewVisibility(bool visible);
        bool HasServerException();
        void ClearErrors();
        void ClearSelection();
        /// <summary>
        /// Takes one string for each of the four entity kinds, plus two flags.
        /// </summary>
        void SetSelection(string pointEntities, string edgeEntities, string boundaryEntities, string domainEntities, bool doSelect, bool clearFirst);
        /// <summary>
        /// Takes the same four entity strings as SetSelection but no flags, and returns a string.
        /// </summary>
        string SwSetSelection(string pointEntities, string edgeEntities, string boundaryEntities, string domainEntities);
        string ConvertFinalizedGeometry(bool exportFinalized);
        void TransferGeom(bool triggerTransfer, int renderMode);
        bool RefreshCadParameters();
        string[] GetUnitsInRennetor();
        void SetPreference(string preferenceName, string preferenceValue);
        void SavePreferences();
        void ResetSaveData();
        void SetExternalSaveData(string clientSaveDirectory, string[] clientFullFilePaths);
        /// <summary>
        /// Returns a bool for the outcome instead of throwing, judging by the signature alone.
        /// </summary>
        bool GetStoredExternalFiles(string mphFilename, string storedFolderName, string destinationFolder);
        void OpenModel(string fileName, string password);
        void SaveModel(string fileName);
        bool GetModelStatus(string expectedFileName);
        bool GetDirty();
        void SetDirty(bool dirty);
        bool AcquireLock(string fileName);
        bool IsReadOnly(string fileName);
        void CleanUpFileLock();
        void ChangeMeshViewState(string viewState);
        void ChangeCadRenderMode(string mode);
    }
}
