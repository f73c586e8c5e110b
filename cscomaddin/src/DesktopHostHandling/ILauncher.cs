namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling
{
    /// <summary>
    /// Starts the desktop inside the CAD host (002's Launcher): the desktop's application domain,
    /// the server and the desktop itself.
    /// </summary>
    public interface ILauncher
    {
        string[] CommandLineArgs { get; set; }
        string AdditionalBinPath { get; set; }
        bool SelectServerAtStartup { get; set; }
        IIxteTiaUtil IxteTiaUtil { get; }
        void SetCadEmbeddedDesktop(ICadEmbeddedDesktop cadEmbeddedDesktop);
        void IntitializeMainWindow(string[] args);
        void ProxyLoadFrom(string assembly);
        void ProxyReflectionOnlyLoadFrom(string assembly);
        string GetIconsRoot();
        UtilsBase GetUtils();
        void StartIxteTia(string[] additionalResourceDictionaries);
        void StartIxteTia();
    }
}
