using System;

namespace MineLia
{
    /// <summary>
    /// Runs the server's file requests in the CAD host.
    /// </summary>
    public class FileCallback
    {
        private IDesktopUtils desktopUtils;

        public Action<string> OpenModelLibraryModelAction { get; set; }

        public FileCallback(IDesktopUtils desktopUtils)
        {
            this.desktopUtils = desktopUtils;
        }

        public void OpenModelLibraryModel(string fileName)
        {
            if (OpenModelLibraryModelAction != null)
            {
                OpenModelLibraryModelAction(fileName);
            }
        }

        /// <summary>
        /// The host keeps no changes of its own to save, so the server's request is answered at
        /// once.
        /// </summary>
        public void SaveChanges()
        {
            desktopUtils.SendAnswerToServer("SaveChanges", "");
        }
    }
}
