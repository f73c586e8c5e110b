using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace IxteTia
{
    /// <summary>
    /// The desktop's main windows in the order they were opened, each under its tag (the client's
    /// tag until the server gives it its own, see ReTag).
    /// </summary>
    public class WindowManager : IEnumerable<MainWindow>
    {
        private readonly List<MainWindow> windows = new List<MainWindow>();
        private readonly Dispatcher dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

        public int Count => windows.Count;

        public void AddWindow(MainWindow window) => windows.Add(window);

        public bool HasWindow(string tag) => windows.Any(w => w.Tag == tag);

        public MainWindow GetWindow(string tag) => windows.First(w => w.Tag == tag);

        public void RemoveWindow(string tag) => windows.RemoveAll(w => w.Tag == tag);

        /// <summary>
        /// Gives the window known under oldTag the tag the server uses for it, and its X-file tag.
        /// </summary>
        public void ReTag(string oldTag, string newTag, string xTag)
        {
            MainWindow window = windows.FirstOrDefault(w => w.Tag == oldTag);
            if (window != null)
            {
                window.Tag = newTag;
                window.XTag = xTag;
            }
        }

        /// <summary>
        /// The UI thread's dispatcher, which every window shares.
        /// </summary>
        public Dispatcher GetDispatcher() => dispatcher;

        /// <summary>
        /// The window the user works in: the active one, else the primary (first) window.
        /// </summary>
        public MainWindow GetTopMostWindow()
        {
            MainWindow active = windows.FirstOrDefault(w => w.MainView != null && w.MainView.GetOwner() != null && w.MainView.GetOwner().IsActive);
            return active ?? windows.FirstOrDefault(w => !w.IsSecondary) ?? windows.FirstOrDefault();
        }

        public IEnumerator<MainWindow> GetEnumerator() => windows.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
