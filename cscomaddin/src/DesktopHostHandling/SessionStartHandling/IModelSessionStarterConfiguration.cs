namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling
{
    /// <summary>
    /// What ModelSessionStarter runs: the desktop's start and the CAD host's steps around it.
    /// The CAD add-in gives it.
    /// </summary>
    public interface IModelSessionStarterConfiguration
    {
        StartRennetorConfiguration StartRennetorConfiguration { get; }
        ICadSessionStartHandling CadSessionStartHandling { get; }

        /// <summary>Starts the embedded desktop (through the launcher's StartIxteTia).</summary>
        void StartIxteTia();
    }

    /// <summary>
    /// The embedded desktop being started and the selection it is started for.
    /// </summary>
    public class StartRennetorConfiguration
    {
        public ICadEmbeddedDesktop EmbeddeDesktop { get; set; }
        public INewModelSessionSelection ModelSessionSelection { get; set; }
    }

    /// <summary>
    /// The CAD host's steps of a model session, in the order ModelSessionStarter runs them.
    /// </summary>
    public interface ICadSessionStartHandling
    {
        void PreStartRennetor(INewModelSessionSelection modelSessionSelection);
        void PostStartRennetor(INewModelSessionSelection modelSessionSelection);
        void PreStartNewAnalysis();
        void PostStartNewAnalysis();
        void PreLoadModel(INewModelSessionSelection modelSessionSelection);
        void PostModelLoaded(INewModelSessionSelection modelSessionSelection);
        void OnCancelLoadModel();
        void SetupCadDocument(INewModelSessionSelection modelSessionSelection);
        void PostNewModelSession(INewModelSessionSelection modelSessionSelection);
    }
}
