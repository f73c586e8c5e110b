using System;
using System.Collections.Generic;

// Stand-in for a PTC Creo Parametric session, the host of the Creo add-in (021): the model in the
// window with its parameters, the commands that add-ins create (greyed out or not, as their access
// functions answer), and the dialogs they show, whose user input the host program gives in advance.
// A dialog is shown by writing its lists to the console. Nothing is modelled or drawn.

public class CreoModel
{
    public CreoModel(string name, params string[] parameters)
    {
        Name = name;
        Parameters = new List<string>(parameters);
    }

    public string Name { get; private set; }

    public List<string> Parameters { get; private set; }
}

public delegate pfcCommandAccess pfcCommandAccessFn(byte allowErrorMessages);

public class CreoSession
{
    internal class Command
    {
        public Action OnCommand;
        public pfcCommandAccessFn OnCommandAccess;
    }

    internal class Dialog
    {
        public readonly Dictionary<string, KeyValuePair<ProUIAction, IntPtr>> Buttons = new Dictionary<string, KeyValuePair<ProUIAction, IntPtr>>();
        public readonly Dictionary<string, string[]> ListNames = new Dictionary<string, string[]>();
        public readonly Dictionary<string, string[]> ListSelections = new Dictionary<string, string[]>();
        public int? ExitStatus;
    }

    internal readonly Dictionary<string, Command> Commands = new Dictionary<string, Command>();
    internal readonly Dictionary<string, Dialog> Dialogs = new Dictionary<string, Dialog>();

    /// <summary>
    /// Starts a session with the given model in its window; the toolkit works on the last one
    /// started.
    /// </summary>
    public CreoSession(CreoModel currentModel)
    {
        CurrentModel = currentModel;
        Current = this;
    }

    public static CreoSession Current { get; private set; }

    public CreoModel CurrentModel { get; set; }

    /// <summary>
    /// The user's input to the dialogs, in order: a button's name presses the button; "list=a,b"
    /// selects a and b in that list (an empty value clears the selection).
    /// </summary>
    public Queue<string> UserInput { get; } = new Queue<string>();

    public IEnumerable<string> CommandNames
    {
        get { return Commands.Keys; }
    }

    /// <summary>
    /// Whether the command's button is enabled: the add-in's access function is asked without
    /// error messages, as when the ribbon is drawn.
    /// </summary>
    public bool IsCommandAvailable(string name)
    {
        return Commands[name].OnCommandAccess(0) == pfcCommandAccess.pfcACCESS_AVAILABLE;
    }

    /// <summary>
    /// Presses the command's button: a greyed-out command does nothing and gives false.
    /// </summary>
    public bool RunCommand(string name)
    {
        Command command = Commands[name];
        if (command.OnCommandAccess(1) != pfcCommandAccess.pfcACCESS_AVAILABLE)
        {
            return false;
        }
        command.OnCommand();
        return true;
    }
}
