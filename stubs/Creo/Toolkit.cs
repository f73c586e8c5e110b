/*
 * Mimics the toolkit calls on top of the session's command and dialog tables, which the command
 * and dialog functions reach through CreoSession.Current, so a session must be constructed before
 * any of them is called. Each array lives in unmanaged memory behind a 16-byte header whose first
 * two ints hold the element size and the count. The pointer handed out points past that header, so
 * every array call steps back by ArrayHeader, and only ProArrayFree releases the block. A dialog
 * must be created before its buttons or lists are set. Activating it replays UserInput until a
 * button's action calls ProUIDialogExit.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// Stand-in for the functions of PTC Creo Parametric's toolkit that the Creo add-in (021) calls,
// over the session in Session.cs: commands, the current model and its parameter visit, the
// toolkit's growable arrays (in native memory, as the add-in hands them on as pointers), modal
// dialogs, and the release of the handles that listeners receive.

public unsafe delegate ProErrors ProParameterAction(proparameter* parameter, ProErrors status, void* data);

public unsafe delegate void ProUIAction(sbyte* dialog, sbyte* component, void* data);

public static unsafe class ProToolkit
{
    // An array's element size and length stand before its first element.
    private const int ArrayHeader = 16;

    public static ProErrors pfcUICreateCommand(string name, Action onCommand, pfcCommandAccessFn onCommandAccess)
    {
        CreoSession.Current.Commands[name] = new CreoSession.Command { OnCommand = onCommand, OnCommandAccess = onCommandAccess };
        return ProErrors.PRO_TK_NO_ERROR;
    }

    public static ProErrors ProMdlCurrentGet(out CreoModel model)
    {
        model = CreoSession.Current.CurrentModel;
        return model == null ? ProErrors.PRO_TK_E_NOT_FOUND : ProErrors.PRO_TK_NO_ERROR;
    }

    /// <summary>
    /// Hands each parameter of the model to the action, in order; an action that returns an error
    /// ends the visit with that error.
    /// </summary>
    public static ProErrors ProParameterVisit(CreoModel owner, ProParameterAction action, void* data)
    {
        // The toolkit's visit also takes a filter function and hands out full parameter handles,
        // but here every parameter reaches the action carrying only its name, and the status it
        // receives is always PRO_TK_NO_ERROR.
        foreach (string name in owner.Parameters)
        {
            proparameter parameter;
            int length = Math.Min(name.Length, 31);
            for (int i = 0; i < length; i++)
            {
                parameter.id[i] = name[i];
            }
            parameter.id[length] = '\0';
            ProErrors status = action(&parameter, ProErrors.PRO_TK_NO_ERROR, data);
            if (status != ProErrors.PRO_TK_NO_ERROR)
            {
                return status;
            }
        }
        return ProErrors.PRO_TK_NO_ERROR;
    }

    /// <summary>
    /// reallocSize is ignored. The toolkit uses it as the growth step, while here each
    /// ProArrayObjectAdd reallocates to exactly the new length.
    /// </summary>
    public static ProErrors ProArrayAlloc(int count, int objectSize, int reallocSize, void** array)
    {
        if (count < 0 || objectSize <= 0)
        {
            return ProErrors.PRO_TK_BAD_INPUTS;
        }
        byte* block = (byte*)Marshal.AllocHGlobal(ArrayHeader + count * objectSize);
        ((int*)block)[0] = objectSize;
        ((int*)block)[1] = count;
        for (int i = 0; i < count * objectSize; i++)
        {
            block[ArrayHeader + i] = 0;
        }
        *array = block + ArrayHeader;
        return ProErrors.PRO_TK_NO_ERROR;
    }

    /// <summary>
    /// Inserts count objects copied from item before the given index; -1 appends them. The array
    /// may move, so its new address is written back.
    /// </summary>
    public static ProErrors ProArrayObjectAdd(void** array, int index, int count, void* item)
    {
        if (array == null || *array == null || item == null || count <= 0)
        {
            return ProErrors.PRO_TK_BAD_INPUTS;
        }
        int* header = (int*)((byte*)*array - ArrayHeader);
        int size = header[0];
        int length = header[1];
        if (index == -1)
        {
            index = length;
        }
        if (index < 0 || index > length)
        {
            return ProErrors.PRO_TK_BAD_INPUTS;
        }
        byte* block = (byte*)Marshal.ReAllocHGlobal((IntPtr)header, (IntPtr)(ArrayHeader + (length + count) * size));
        byte* data = block + ArrayHeader;
        long tail = (long)(length - index) * size;
        Buffer.MemoryCopy(data + index * size, data + (index + count) * size, tail, tail);
        Buffer.MemoryCopy(item, data + index * size, (long)count * size, (long)count * size);
        ((int*)block)[1] = length + count;
        *array = data;
        return ProErrors.PRO_TK_NO_ERROR;
    }

    public static ProErrors ProArraySizeGet(void* array, int* size)
    {
        if (array == null)
        {
            return ProErrors.PRO_TK_BAD_INPUTS;
        }
        *size = ((int*)((byte*)array - ArrayHeader))[1];
        return ProErrors.PRO_TK_NO_ERROR;
    }

    public static ProErrors ProArrayFree(void** array)
    {
        if (array == null || *array == null)
        {
            return ProErrors.PRO_TK_BAD_INPUTS;
        }
        Marshal.FreeHGlobal((IntPtr)((byte*)*array - ArrayHeader));
        *array = null;
        return ProErrors.PRO_TK_NO_ERROR;
    }

    /// <summary>
    /// The resource name is ignored and no layout file is read, so creation succeeds for any name,
    /// whereas the toolkit loads the dialog's resource file and fails when it is missing.
    /// </summary>
    public static ProErrors ProUIDialogCreate(string dialog, string resource)
    {
        CreoSession.Current.Dialogs[dialog] = new CreoSession.Dialog();
        return ProErrors.PRO_TK_NO_ERROR;
    }

    public static ProErrors ProUIPushbuttonActivateActionSet(string dialog, string button, ProUIAction action, void* data)
    {
        CreoSession.Dialog shown;
        if (!CreoSession.Current.Dialogs.TryGetValue(dialog, out shown))
        {
            return ProErrors.PRO_TK_E_NOT_FOUND;
        }
        shown.Buttons[button] = new KeyValuePair<ProUIAction, IntPtr>(action, (IntPtr)data);
        return ProErrors.PRO_TK_NO_ERROR;
    }

    public static ProErrors ProUIListNamesSet(string dialog, string list, string[] names)
    {
        CreoSession.Dialog shown;
        if (!CreoSession.Current.Dialogs.TryGetValue(dialog, out shown))
        {
            return ProErrors.PRO_TK_E_NOT_FOUND;
        }
        shown.ListNames[list] = names;
        shown.ListSelections[list] = new string[0];
        return ProErrors.PRO_TK_NO_ERROR;
    }

    /// <summary>
    /// Selects the given names among the list's names; names that the list does not hold are not
    /// selected.
    /// </summary>
    public static ProErrors ProUIListSelectedNamesSet(string dialog, string list, string[] names)
    {
        CreoSession.Dialog shown;
        if (!CreoSession.Current.Dialogs.TryGetValue(dialog, out shown) || !shown.ListNames.ContainsKey(list))
        {
            return ProErrors.PRO_TK_E_NOT_FOUND;
        }
        shown.ListSelections[list] = Array.FindAll(names, name => Array.IndexOf(shown.ListNames[list], name) >= 0);
        return ProErrors.PRO_TK_NO_ERROR;
    }

    public static ProErrors ProUIListSelectedNamesGet(string dialog, string list, out string[] names)
    {
        CreoSession.Dialog shown;
        names = null;
        if (!CreoSession.Current.Dialogs.TryGetValue(dialog, out shown) || !shown.ListSelections.TryGetValue(list, out names))
        {
            return ProErrors.PRO_TK_E_NOT_FOUND;
        }
        return ProErrors.PRO_TK_NO_ERROR;
    }

    /// <summary>
    /// Shows the dialog and runs the user's input until a button's action exits the dialog, then
    /// gives the exit status. When the input ends first, the dialog stays open and the result is
    /// an error.
    /// </summary>
    public static ProErrors ProUIDialogActivate(string dialog, out int status)
    {
        CreoSession session = CreoSession.Current;
        CreoSession.Dialog shown;
        status = 0;
        if (!session.Dialogs.TryGetValue(dialog, out shown))
        {
            return ProErrors.PRO_TK_E_NOT_FOUND;
        }
        shown.ExitStatus = null;
        foreach (KeyValuePair<string, string[]> list in shown.ListNames)
        {
            Console.WriteLine("{0}/{1}: {2} (selected: {3})", dialog, list.Key, string.Join(", ", list.Value), string.Join(", ", shown.ListSelections[list.Key]));
        }
        while (shown.ExitStatus == null)
        {
            if (session.UserInput.Count == 0)
            {
                return ProErrors.PRO_TK_GENERAL_ERROR;
            }
            string input = session.UserInput.Dequeue();
            int equals = input.IndexOf('=');
            if (equals >= 0)
            {
                string[] names = input.Substring(equals + 1).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                ProUIListSelectedNamesSet(dialog, input.Substring(0, equals), names);
                continue;
            }
            KeyValuePair<ProUIAction, IntPtr> button;
            if (shown.Buttons.TryGetValue(input, out button))
            {
                Console.WriteLine("{0}: {1} pressed", dialog, input);
                IntPtr dialogName = Marshal.StringToHGlobalAnsi(dialog);
                IntPtr buttonName = Marshal.StringToHGlobalAnsi(input);
                try
                {
                    button.Key((sbyte*)dialogName, (sbyte*)buttonName, (void*)button.Value);
                }
                finally
                {
                    Marshal.FreeHGlobal(dialogName);
                    Marshal.FreeHGlobal(buttonName);
                }
            }
        }
        status = shown.ExitStatus.Value;
        return ProErrors.PRO_TK_NO_ERROR;
    }

    public static ProErrors ProUIDialogExit(sbyte* dialog, int status)
    {
        CreoSession.Dialog shown;
        if (dialog == null || !CreoSession.Current.Dialogs.TryGetValue(new string(dialog), out shown))
        {
            return ProErrors.PRO_TK_E_NOT_FOUND;
        }
        shown.ExitStatus = status;
        return ProErrors.PRO_TK_NO_ERROR;
    }

    public static ProErrors ProUIDialogDestroy(string dialog)
    {
        return CreoSession.Current.Dialogs.Remove(dialog) ? ProErrors.PRO_TK_NO_ERROR : ProErrors.PRO_TK_E_NOT_FOUND;
    }

    public static void ReleaseSessionContainer(SessionContainer* container)
    {
        container->RefCount--;
    }

    public static void ReleaseSessionContainerRef(SessionContainerRef* container)
    {
        container->RefCount--;
    }

    public static void ReleaseModelDescriptor(NativeFrame* descriptor)
    {
        descriptor->RefCount--;
    }

    public static void ReleaseModel(NativeSlot* model)
    {
        model->RefCount--;
    }

    public static void ReleaseParamHandle(NativeRange* parameter)
    {
        parameter->RefCount--;
    }
}
