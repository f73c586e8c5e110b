/*
 * Reads and resizes the main window's view, running each access inside Player.Execute. The getters
 * fill a local variable from inside the delegate and return it afterwards, so their result depends
 * on the delegate having run before the method returns.
 */
using System.Windows;
using IxteTia;
using IxteTia.XFiles;

namespace IxteTia.XFiles
{
    /// <summary>
    /// The user interface runtime instance for the application.
    /// </summary>
    public class XDesktop : X
    {
        public XDesktop(MainWindow mainWindow) : base(mainWindow) { }

        public override XDesktop getDesktop()
        {
            return this;
        }

        #region methods

        public int getWidth()
        {
            // Stays 0 if the delegate has not run by the time of the return.
            int output = 0;
            Player.Execute(delegate()
            {
                output = (int)MainWindow.MainView.GetWidth();
            });

            return output;
        }

        public int getHeight()
        {
            int output = 0;
            Player.Execute(delegate()
            {
                output = (int)MainWindow.MainView.GetHeight();
            });
            return output;
        }

        public bool isMaximized()
        {
            bool output = false;
            Player.Execute(delegate()
            {
                // Only the Maximized state counts as true; both Normal and Minimized give false.
                output = MainWindow.MainView.GetWindowState() == WindowState.Maximized;
            });
            return output;
        }

        public void setSize(int width, int height)
        {
            Player.Execute(delegate()
            {
                MainWindow.MainView.SetSize(width, height);
            });
        }
        #endregion
    }
}
