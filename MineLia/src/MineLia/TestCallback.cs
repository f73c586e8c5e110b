using System;

namespace MineLia
{
    /// <summary>
    /// Hands the test commands of a test model to the CAD host.
    /// </summary>
    public class TestCallback
    {
        private IDesktopUtils desktopUtils;

        public Action<string, string[]> ExecuteTestCallAction { get; set; }

        public TestCallback(IDesktopUtils desktopUtils)
        {
            this.desktopUtils = desktopUtils;
        }

        public void ExecuteTestCall(string command, string[] parameters)
        {
            if (ExecuteTestCallAction != null)
            {
                ExecuteTestCallAction(command, parameters);
            }
        }
    }
}
