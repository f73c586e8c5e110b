using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

// Does Creo's part for the Creo add-in (cslivelinkcreop.dll, part 021), with the Creo stand-in:
// starts a session with a model, loads the add-in and calls its entry point as Creo does, shows the
// ribbon, presses each ribbon command or calls each add-in callback named on the command line, and
// unloads the add-in.
//
//   CreoHost [-model NAME] [-param NAME]... [-input ITEM]... COMMAND...
//
// COMMAND is a ribbon command (RennetorRunApplication, RennetorServerBrowser, RennetorHelpDesk) or
// a method of the add-in's ManagedCallbackClass (CallParameterSelection). ITEM is the user's input
// to the dialogs, in order: a button (ok, cancel, help) or LIST=NAME,NAME (a selection).
internal static class Program
{
    private const BindingFlags Entry = BindingFlags.Static | BindingFlags.NonPublic;

    private static int Main(string[] args)
    {
        string modelName = "part.prt";
        List<string> parameters = new List<string>();
        List<string> commands = new List<string>();
        Queue<string> input = new Queue<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "-model" && i + 1 < args.Length) modelName = args[++i];
            else if (args[i] == "-param" && i + 1 < args.Length) parameters.Add(args[++i]);
            else if (args[i] == "-input" && i + 1 < args.Length) input.Enqueue(args[++i]);
            else commands.Add(args[i]);
        }

        CreoSession session = new CreoSession(new CreoModel(modelName, parameters.ToArray()));
        foreach (string item in input)
        {
            session.UserInput.Enqueue(item);
        }
        Assembly addIn = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cslivelinkcreop.dll"));
        Type module = addIn.GetType("Module1", true);
        module.GetMethod("user_initialize", Entry).Invoke(null, null);
        try
        {
            Console.WriteLine("ribbon: " + string.Join(", ", session.CommandNames.Select(name => session.IsCommandAvailable(name) ? name : name + " (greyed out)")));
            foreach (string command in commands)
            {
                Console.WriteLine("> " + command);
                if (session.CommandNames.Contains(command))
                {
                    if (!session.RunCommand(command))
                    {
                        Console.WriteLine(command + " is greyed out");
                    }
                    continue;
                }
                Type callbacks = addIn.GetType("ManagedCallbackClass", true);
                callbacks.GetMethod(command).Invoke(Activator.CreateInstance(callbacks, true), null);
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine(e is TargetInvocationException ? e.InnerException : e);
            return 1;
        }
        finally
        {
            module.GetMethod("user_terminate", Entry).Invoke(null, null);
        }
    }
}
