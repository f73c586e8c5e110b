/*
 * Defines the calls another add-in can make into this one, and a thin automation object that
 * forwards each call unchanged to the AutomationInterface given at construction. Nothing is stored
 * or checked between calls, so the implementer alone decides what each call does. IsOneWindowAddin
 * always returns true, and VersionHandler relies on this together with an exact type match to
 * recognize this add-in among Inventor's activated add-ins.
 */
namespace Rennetor.InventorOneWindowAddIn
{
    public interface AutomationInterface
    {
        void ModelIsBeingExportedByLiveLink(bool preExport);
        void ExecuteCommandFromLiveLink(string executionCommand);
        void InitializeOneWindowEnvironmentFromLiveLink();
        void LoadMph(string mphFile);
        void SyncConnectToServerAtStartupWithOW(bool connectToServer);
        string GetModelingDocumentName();
    }

    public class OneWindowAutomation
    {
        /// <summary>
        /// Receiver of every forwarded call. It is not null-checked, so if it is null each
        /// forwarding method throws NullReferenceException.
        /// </summary>
        AutomationInterface _oneWindowAddin;

        public OneWindowAutomation(AutomationInterface oneWindowAddin)
        {
            _oneWindowAddin = oneWindowAddin;
        }

        /// <summary>
        /// Marker method that VersionHandler calls through a cast; it always returns true.
        /// </summary>
        public bool IsOneWindowAddin()
        {
            return true;
        }

        public void ModelIsBeingExportedByLiveLink(bool preExport)
        {
            _oneWindowAddin.ModelIsBeingExportedByLiveLink(preExport);
        }

        public void ExecuteCommand(string executionCommand)
        {
            _oneWindowAddin.ExecuteCommandFromLiveLink(executionCommand);
        }

        public void InitializeOneWindowEnvironment()
        {
            _oneWindowAddin.InitializeOneWindowEnvironmentFromLiveLink();
        }

        public void LoadMph(string mphFile)
        {
            _oneWindowAddin.LoadMph(mphFile);
        }

        public void SyncConnectToServerAtStartup(bool connectToServer)
        {
            _oneWindowAddin.SyncConnectToServerAtStartupWithOW(connectToServer);
        }

        public string GetModelingDocumentName()
        {
            return _oneWindowAddin.GetModelingDocumentName();
        }

    }
}
