/*
 * Static callbacks and helpers for a ProToolkit add-in. A version file in the temp directory is
 * read to tell whether this add-in's hard-coded version is the newest recorded one, and entries
 * can be removed from it. Application and server launches run inside a disposable loader scope and
 * always report success. Menu access depends on whether GetIsRENNETORInstalled succeeds. Most
 * listener callbacks either do nothing or release the single handle they are given, so that handle
 * is not held after the callback returns.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using Rennetor.LiveLink.ApplicationsLaunching;
using static ProToolkit;

internal partial class Module1
{
    internal static bool IsThisAddinLatestVersion()
    {
        string tempPath = Path.GetTempPath();
        Version latestVersion = new Version();
        Version thisVersion = new Version("5.2.1.0");
        string versionFile = string.Concat(tempPath, "cslivelinkptccreopversion.txt");
        if (File.Exists(versionFile))
        {
            string[] lines = File.ReadAllLines(versionFile);
            for (int i = 0; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split(new char[] { ' ' });
                Version version = new Version(parts[1]);
                if (version > latestVersion)
                {
                    latestVersion = version;
                }
            }
        }
        return thisVersion >= latestVersion;
    }

    internal static void RemoveAppIdAndVersionFromFileUnmanaged()
    {
        string tempPath = Path.GetTempPath();
        // This name lacks the "ptc" part used by IsThisAddinLatestVersion and
        // RemoveAppIdAndVersionFromFileManaged, so it is a separate file.
        string versionFile = string.Concat(tempPath, "cslivelinkcreopversion.txt");
        if (File.Exists(versionFile))
        {
            string[] lines = File.ReadAllLines(versionFile);
            // The file is deleted before rewriting, so a file with zero or one line stays deleted
            // whatever it held.
            File.Delete(versionFile);
            if (lines.Length > 1)
            {
                StreamWriter writer = File.CreateText(versionFile);
                for (int i = 0; i < lines.Length; i++)
                {
                    // A substring test on the second space-separated token: a line is dropped
                    // whenever that token contains "5.21" anywhere.
                    if (!lines[i].Split(new char[] { ' ' })[1].Contains("5.21"))
                    {
                        writer.WriteLine(lines[i]);
                    }
                }
                writer.Close();
            }
        }
    }

    internal static void RemoveAppIdAndVersionFromFileManaged()
    {
        string tempPath = Path.GetTempPath();
        string versionFile = string.Concat(tempPath, "cslivelinkptccreopversion.txt");
        if (File.Exists(versionFile))
        {
            string[] lines = File.ReadAllLines(versionFile);
            // As in the unmanaged variant, a one-line file is removed and not recreated.
            File.Delete(versionFile);
            if (lines.Length > 1)
            {
                StreamWriter writer = File.CreateText(versionFile);
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].Split(new char[] { ' ' })[1] != "5.2.1.0")
                    {
                        writer.WriteLine(lines[i]);
                    }
                }
                writer.Close();
            }
        }
    }

    /// <summary>
    /// Runs RunApplications while the loader object is alive; it is disposed when the block exits.
    /// The return value is always PRO_TK_NO_ERROR, and only an exception would escape.
    /// </summary>
    internal static ProErrors runApplication()
    {
        using (new CsBidirectionalBaseDllLoader.GetCsBidirectionalBaseAssembly())
        {
            RunApplications();
        }
        return ProErrors.PRO_TK_NO_ERROR;
    }

    internal static void RunApplications()
    {
        // Passes the full path of the root directory from the loader and no owner window.
        ApplicationsUtil.RunMphApplication(CsBidirectionalBaseDllLoader.GetCsBidirectionalBaseAssembly.GetRENNETORRoot().FullName, (IWin32Window)null);
    }

    internal static bool GetIsRENNETORInstalled()
    {
        return ApplicationsUtil.IsRennetorMultiphysicsInstalled(CsBidirectionalBaseDllLoader.GetCsBidirectionalBaseAssembly.GetRENNETORRoot().FullName);
    }

    /// <summary>
    /// Same scoped pattern as runApplication, but starts the server connection instead.
    /// </summary>
    internal static ProErrors rennetorServer()
    {
        using (new CsBidirectionalBaseDllLoader.GetCsBidirectionalBaseAssembly())
        {
            StartRENNETORServer();
        }
        return ProErrors.PRO_TK_NO_ERROR;
    }

    internal static void StartRENNETORServer()
    {
        // No string argument is given to the constructor. The two flags and the null window are
        // passed as they stand.
        ApplicationsUtil util = new ApplicationsUtil((string)null);
        util.ConnectToServerBrowserExternWindow(false, true, (IWin32Window)null);
    }

    internal static void ShowHelpDesk()
    {
        Communication.Communication.DocClient.DocRemoteClient.ShowHelpDesk();
    }

    internal static unsafe void NoOpActionListener(pfcActionListener* listener)
    {
    }

    internal static unsafe void NoOpCommandAccessListener(pfcUICommandAccessListener* listener)
    {
    }

    internal static unsafe void NoOpAccessListener(UICommandAccessListener* listener)
    {
    }

    internal static unsafe void NoOpCommandActionListener(pfcUICommandActionListener* listener)
    {
    }

    internal static unsafe void NoOpCallbackClass(MycallbackClass* callback)
    {
    }

    /// <summary>
    /// Menu access callback. The command is greyed out unless the installation check passes. The
    /// check runs inside the loader scope, like the launch paths it gates.
    /// </summary>
    internal static unsafe pfcCommandAccess GetCommandAccess(UICommandAccessListener* listener, byte AllowErrorMessages)
    {
        using (new CsBidirectionalBaseDllLoader.GetCsBidirectionalBaseAssembly())
        {
            if (!GetIsRENNETORInstalled())
            {
                return pfcCommandAccess.pfcACCESS_UNAVAILABLE;
            }
            return pfcCommandAccess.pfcACCESS_AVAILABLE;
        }
    }

    internal static unsafe void NoOpSessionListener(pfcSessionActionListener* listener)
    {
    }

    internal static unsafe void OnSessionDirectoryChanged(SessionActionListener* listener, sbyte* Path)
    {
    }

    internal static unsafe void OnSessionStartup(SessionActionListener* listener)
    {
    }

    internal static unsafe void OnSessionShutdown(SessionActionListener* listener)
    {
    }

    internal static unsafe void OnSessionReady(SessionActionListener* listener)
    {
    }

    /// <summary>
    /// The container callbacks only release the handle they receive. Container-added and opened use
    /// ReleaseSessionContainer, and removed and closed use ReleaseSessionContainerRef, matching
    /// each pointer type.
    /// </summary>
    internal static unsafe void OnSessionContainerAdded(SessionActionListener* listener, SessionContainer* Container)
    {
        ReleaseSessionContainer(Container);
    }

    internal static unsafe void OnSessionContainerRemoved(SessionActionListener* listener, SessionContainerRef* Container)
    {
        ReleaseSessionContainerRef(Container);
    }

    internal static unsafe void OnSessionContainerClosed(SessionActionListener* listener, SessionContainerRef* Container)
    {
        ReleaseSessionContainerRef(Container);
    }

    internal static unsafe void OnSessionContainerOpened(SessionActionListener* listener, SessionContainer* Container)
    {
        ReleaseSessionContainer(Container);
    }

    internal static unsafe void OnSessionModelDescriptor(SessionActionListener* listener, NativeFrame* Descr)
    {
        ReleaseModelDescriptor(Descr);
    }

    internal static unsafe void NoOpModelListener(pfcModelActionListener* listener)
    {
    }

    /// <summary>
    /// The descriptor, model and parameter callbacks below follow the same pattern: each handle
    /// type goes to its matching release call.
    /// </summary>
    internal static unsafe void OnModelDescriptorOpened(ModelActionListener* listener, NativeFrame* Descr)
    {
        ReleaseModelDescriptor(Descr);
    }

    internal static unsafe void OnModelDescriptorSaved(ModelActionListener* listener, NativeFrame* Descr)
    {
        ReleaseModelDescriptor(Descr);
    }

    internal static unsafe void OnModelRetrieved(ModelActionListener* listener, NativeSlot* Mdl)
    {
        ReleaseModel(Mdl);
    }

    internal static unsafe void OnModelDescriptorRenamed(ModelActionListener* listener, NativeFrame* Descr)
    {
        ReleaseModelDescriptor(Descr);
    }

    internal static unsafe void OnModelDescriptorErased(ModelActionListener* listener, NativeFrame* Descr)
    {
        ReleaseModelDescriptor(Descr);
    }

    internal static unsafe void OnModelDeleted(ModelActionListener* listener, NativeSlot* Mdl)
    {
        ReleaseModel(Mdl);
    }

    internal static unsafe void OnModelParamChanged(ModelActionListener* listener, NativeRange* Param)
    {
        ReleaseParamHandle(Param);
    }

    /// <summary>
    /// Returns the pointer unchanged and touches nothing it points to.
    /// </summary>
    internal static unsafe ParameterSelectionDialogUI* ClearParamDialogRef(ParameterSelectionDialogUI* dialogUi)
    {
        return dialogUi;
    }

    internal static unsafe void NoOpParamDialog(ParameterSelectionDialogUI* dialogUi)
    {
    }

    /// <summary>
    /// ProUIDialogExit ends the dialog with status 1. The Cancel handler passes 0, so whoever
    /// activated the dialog can tell OK from Cancel.
    /// </summary>
    internal static unsafe void OnDialogCloseOk(sbyte* dialog, sbyte* component, void* data)
    {
        ProUIDialogExit(dialog, 1);
    }

    internal static unsafe void OnDialogCloseCancel(sbyte* dialog, sbyte* component, void* data)
    {
        ProUIDialogExit(dialog, 0);
    }

    /// <summary>
    /// The help topic key is passed as a fixed string to the documentation client.
    /// </summary>
    internal static unsafe void OnDialogHelpRequested(sbyte* dialog, sbyte* button, void* data)
    {
        Communication.Communication.DocClient.DocRemoteClient.ShowHelp("livelinkptccreoparametric_parameters");
    }

    /// <summary>
    /// Ignores the selections and the mode and always reports available. The two wrappers below
    /// forward to it, so every route reaches the same answer.
    /// </summary>
    internal static unsafe uiCmdAccessState GetSelectionAccessState(select3d** sels, int mode)
    {
        return uiCmdAccessState.ACCESS_AVAILABLE;
    }

    internal static unsafe uiCmdAccessState GetSelectionAccessById(void* id, void* data, select3d** sels)
    {
        return GetSelectionAccessState(sels, 2);
    }

    internal static unsafe uiCmdAccessState GetCommandAccessState(uiCmdAccessMode mode)
    {
        return GetSelectionAccessState(null, 2);
    }

    /// <summary>
    /// Visit callback. ProArrayObjectAdd at index -1 appends one item, the parameter, to the
    /// ProArray whose address arrives through data. The result of the add is stored in status, but
    /// the function always returns PRO_TK_NO_ERROR.
    /// </summary>
    internal static unsafe ProErrors CollectParameterIntoArray(proparameter* p_object, ProErrors status, void* data)
    {
        status = ProArrayObjectAdd((void**)data, -1, 1, (void*)p_object);
        return ProErrors.PRO_TK_NO_ERROR;
    }

    internal static uiCmdAccessState GetAccessStateForMode(uiCmdAccessMode access_mode)
    {
        return uiCmdAccessState.ACCESS_AVAILABLE;
    }

    /// <summary>
    /// Sets only the first byte of the structure to zero and returns the same pointer, so the
    /// remaining bytes keep their values.
    /// </summary>
    internal static unsafe SaveCheckBox* ClearSaveCheckBox(SaveCheckBox* checkBox)
    {
        *(sbyte*)checkBox = 0;
        return checkBox;
    }

    internal static unsafe void NoOpSaveCheckBox(SaveCheckBox* checkBox)
    {
    }
}
