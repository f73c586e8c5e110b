using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using CsUtils;
using static ProToolkit;

// The part of Module1 that Module1.cs lacks: the entry points that Creo calls when it loads and
// unloads the add-in, the ribbon commands, the parameter selection dialog, and the release of the
// native memory that the add-in hands out.
internal partial class Module1
{
    private const string ParameterDialog = "cslivelinkcreop_parameters";
    private const string ParameterList = "parameters";

    /// <summary>
    /// The parameters chosen in the last parameter selection closed with OK.
    /// </summary>
    internal static string[] selectedParameters = new string[0];

    /// <summary>
    /// Called by Creo when it loads the add-in: notes this session's id and this add-in's version
    /// in the shared version notes; the latest add-in version running sets up the ribbon, through
    /// the managed callbacks of its own assembly.
    /// </summary>
    internal static int user_initialize()
    {
        string versionFile = string.Concat(Path.GetTempPath(), "cslivelinkptccreopversion.txt");
        File.AppendAllText(versionFile, Process.GetCurrentProcess().Id + " 5.2.1.0" + Environment.NewLine);
        if (IsThisAddinLatestVersion())
        {
            Utils utils = new Utils();
            utils.InvokeMethod("cslivelinkcreop", "ManagedCallbackClass", "CallInitializeRibbon", utils.GetLatestRunningProductVersion(), null);
        }
        return 0;
    }

    /// <summary>
    /// Called by Creo when it unloads the add-in.
    /// </summary>
    internal static void user_terminate()
    {
        RemoveAppIdAndVersionFromFileManaged();
    }

    internal static unsafe void InitializeRibbon()
    {
        pfcUICreateCommand("RennetorRunApplication", () => runApplication(), allow => GetCommandAccess(null, allow));
        pfcUICreateCommand("RennetorServerBrowser", () => rennetorServer(), allow => GetCommandAccess(null, allow));
        pfcUICreateCommand("RennetorHelpDesk", ShowHelpDesk, allow => GetCommandAccess(null, allow));
    }

    /// <summary>
    /// Lists the parameters of the model in the window; OK keeps those selected in the list,
    /// cancel keeps the earlier choice.
    /// </summary>
    internal static unsafe void parameterSelection()
    {
        CreoModel model;
        if (ProMdlCurrentGet(out model) != ProErrors.PRO_TK_NO_ERROR)
        {
            return;
        }
        proparameter* parameters;
        ProArrayAlloc(0, sizeof(proparameter), 1, (void**)&parameters);
        ProParameterVisit(model, CollectParameterIntoArray, &parameters);
        int count;
        ProArraySizeGet(parameters, &count);
        string[] names = new string[count];
        for (int i = 0; i < count; i++)
        {
            names[i] = new string(parameters[i].id);
        }
        ProArrayFree((void**)&parameters);

        ProUIDialogCreate(ParameterDialog, ParameterDialog);
        ProUIPushbuttonActivateActionSet(ParameterDialog, "ok", OnDialogCloseOk, null);
        ProUIPushbuttonActivateActionSet(ParameterDialog, "cancel", OnDialogCloseCancel, null);
        ProUIPushbuttonActivateActionSet(ParameterDialog, "help", OnDialogHelpRequested, null);
        ProUIListNamesSet(ParameterDialog, ParameterList, names);
        ProUIListSelectedNamesSet(ParameterDialog, ParameterList, selectedParameters);
        int status;
        if (ProUIDialogActivate(ParameterDialog, out status) == ProErrors.PRO_TK_NO_ERROR && status == 1)
        {
            ProUIListSelectedNamesGet(ParameterDialog, ParameterList, out selectedParameters);
        }
        ProUIDialogDestroy(ParameterDialog);
    }

    /// <summary>
    /// Frees a native string that the add-in handed out; a null pointer is left alone.
    /// </summary>
    internal static unsafe void piz(void* pointer)
    {
        if (pointer != null)
        {
            Marshal.FreeHGlobal((IntPtr)pointer);
        }
    }
}
