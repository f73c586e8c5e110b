/*
 * Static registry of delegates that the add-in calls to drive the application: commands,
 * selection, geometry transfer, units, file locking, saving, preferences and rendering. Most
 * wrappers check their slot for null and do nothing or return a default when it is unset.
 * TransferGeom instead catches whatever its calls throw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Rennetor.ComAddIn.AddIn
{
    public class CsCommands
    {
        public static Action<string> RunAction { get; set; }

        /// <summary>
        /// When dirty has a value, SetDirty is called with it before the "new" command runs.
        /// Passing null leaves the flag unchanged.
        /// </summary>
        public static void StartNewAnalysis(bool? dirty = null)
        {
            if (dirty.HasValue)
                SetDirty(dirty.Value);

            RunAction("new");
        }

        public static Action HideFullWindowView { get; set; }

        public static Action<bool> ToggleFullWindowViewVisibility { get; set; }

        public static Func<bool> HasServerException { get; set; }

        public static Action ClearErrors { get; set; }

        public static Action<string, string, string, string, bool, bool> SetSelectionCommand { get; set; }

        public static Func<string, string, string, string, string> SwSetSelectionCommand { get; set; }

        public static Action ClearSelectionCommand { get; set; }

        public static void ClearSelection()
        {
            if (ClearSelectionCommand != null)
                ClearSelectionCommand();
        }

        public static void SetSelection(string pointEntities, string edgeEntities, string boundaryEntities,
                                        string domainEntities, bool doSelect, bool clearFirst)
        {
            if (SetSelectionCommand != null)
                SetSelectionCommand(pointEntities, edgeEntities,
                                    boundaryEntities, domainEntities, doSelect, clearFirst);
        }

        public static string SwSetSelection(string pointEntities, string edgeEntities, string boundaryEntities,
                                        string domainEntities)
        {
            return SwSetSelectionCommand(pointEntities, edgeEntities,
                                        boundaryEntities, domainEntities);
        }

        public static Action<bool, int> TransferGeomCommand { get; set; }

        /// <summary>
        /// The render mode falls back to 0 when GetRenderMode is unset or throws, because invoking
        /// a null delegate raises an exception that is caught here. The transfer then still runs
        /// with that mode, and its own exceptions are swallowed as well.
        /// </summary>
        public static void TransferGeom(bool triggerTransfer)
        {
            int csRenderModeSetting = 0;
            try
            {
                csRenderModeSetting = GetRenderMode();
            }
            catch (Exception){}
            try
            {
                TransferGeomCommand(triggerTransfer, csRenderModeSetting);
            }
            catch (Exception){}
        }

        public static Func<bool, string> ConvertFinalizedGeometry { get; set; }

        public static Func<bool> RefreshParameterList { get; set; }

        public static Func<string[]> GetCsUnits { get; set; }

        /// <summary>
        /// Returns the third entry of the units array. An unset delegate, a null array, an array
        /// with fewer than three entries, or an exception each give an empty string. Example:
        /// {"a","b","c"} yields "c".
        /// </summary>
        public static string GetLengthUnitValue()
        {
            try
            {
                if (GetCsUnits != null)
                {
                    string[] units = GetCsUnits();
                    if (units.Length >= 3)
                    {
                        return units[2];
                    }
                }
            }
            catch (Exception)
            {
                // Ignore.
            }
            return "";
        }

        public static Func<string> GetRennetorVersion { get; set; }

        public static Func<string, bool> IsReadOnly { get; set; }

        public static Func<string, bool> AcquireLock { get; set; }

        public static Action<bool> SetDirty { get; set; }

        public static Func<bool> GetDirty { get; set; }

        public static Action CleanUpFileLock { get; set; }

        public static Action<string> SaveModelCommand { get; set; }

        public static Action<string, string> OpenModelCommand { get; set; }

        public static Func<string, bool> GetModelStatus { get; set; }

        /// <summary>
        /// Does nothing when no open delegate is set. Exceptions thrown while opening are written
        /// to the trace and not rethrown, so the caller gets no sign of failure.
        /// </summary>
        public static void LoadModel(string mphFile, string password)
        {
            if (OpenModelCommand != null)
            {
                try
                {
                    OpenModelCommand(mphFile, password);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                }
            }
        }

        public static string GetFileStatus(string mphFileName)
        {
            var isWritable = true;
            if (IsReadOnly != null)
            {
                isWritable = IsReadOnly(mphFileName);
            }

            if (!isWritable) return "";

            return "readonly";
        }

        public static Action ResetSaveDataCommand { get; set; }

        public static Action<string, string[]> AddSaveDataCommand { get; set; }

        public static Func<string, string, string, bool> GetStoredExternalFilesCommand { get; set; }

        /// <summary>
        /// Returns false when the delegate is unset, and otherwise returns the delegate's result
        /// for the three paths.
        /// </summary>
        public bool GetStoredExternalFiles(string mphFilename, string storedFolderName, string destinationFolder)
        {
            return GetStoredExternalFilesCommand != null &&
                   GetStoredExternalFilesCommand(mphFilename, storedFolderName, destinationFolder);
        }

        public static void ResetSaveData()
        {
            if (ResetSaveDataCommand != null)
                ResetSaveDataCommand();
        }

        /// <summary>
        /// The list is copied to an array with ToArray before forwarding, so later changes to
        /// filesToSave do not change what the delegate received.
        /// </summary>
        public static void AddSaveData(string saveDirectory, List<string> filesToSave)
        {
            if (AddSaveDataCommand != null)
                AddSaveDataCommand(saveDirectory, filesToSave.ToArray());
        }

        public static Action<string, string> SetPreferenceAction { get; set; }

        /// <summary>
        /// Ignored without error when no delegate is set.
        /// </summary>
        public static void SetPreference(string preferenceName, string preferenceValue)
        {
            if (SetPreferenceAction != null)
                SetPreferenceAction(preferenceName, preferenceValue);
        }

        public static Action SavePreferences { get; set; }

        public static Action CancelProgress { get; set; }

        public static Action<string> RepaintNotify { get; set; }

        public static Func<string,bool> RenderScene { get; set; }

        public static Action<string> RenderDecorations { get; set; }

        public static Action<string> DestroyNotify { get; set; }

        public static Action<string, int, int, int> HandleMouseClick { get; set; }

        public static Action<string, double, double, double, double, double, double> HandleLosClick { get; set; }

        /// <summary>
        /// Forwards the screen coordinates and the button with an empty string as the first
        /// argument, whereas SendMouseLineOfSightClick forwards the caller's desktopTag.
        /// </summary>
        public static void SendMouseClick(int screenX, int screenY, int button)
        {
            if (HandleMouseClick != null)
                HandleMouseClick("", screenX, screenY, button);
        }

        /// <summary>
        /// Forwards the tag and both coordinate triples unchanged and in the same order.
        /// </summary>
        public static void SendMouseLineOfSightClick(string desktopTag, double x1_, double y1_, double z1_, double x2_, double y2_, double z2_)
        {
            if (HandleLosClick != null)
                HandleLosClick(desktopTag, x1_, y1_, z1_, x2_, y2_, z2_);
        }

        public static Action<string> ChangeMeshViewState { get; set; }

        public static Action<string, int, int, int, int, int, int> SetRenderArea { get; set; }

        public static Action<string, int, int, int, int> SetReservedArea { get; set; }

        public static Action<string> ChangeCadRenderMode { get; set; }

        public static Func<int> GetRenderMode { get; set; }

        public static Action<float> SetWorldScale { get; set; }
    }
}
