namespace Rennetor.ComAddIn.AddIn.Test
{
    /// <summary>
    /// The CAD add-in's test runner: runs a test command of the desktop's test models in the CAD host.
    /// </summary>
    public interface ICADTestRunner
    {
        void ExecuteTestCommand(string command, string[] parameters);
    }

    /// <summary>
    /// Hands the desktop's test commands to the runner the CAD add-in set; without one they are dropped.
    /// </summary>
    public static class TestCommandHandler
    {
        public static ICADTestRunner CADTestRunner { get; set; }

        public static void ExecuteTestCommand(string command, string[] parameters)
        {
            if (CADTestRunner != null)
                CADTestRunner.ExecuteTestCommand(command, parameters);
        }
    }
}
