/*
 * Declares the desktop services the external bridge forwards to: running actions, leaving
 * full-window mode, sending named bridge commands, answering the server, closing views, file
 * locking, adding users and cancelling. Each RunBridgeCommand form has an AndWait twin that
 * returns the reply as a string.
 */
namespace MineLia
{
    public interface IDesktopUtils
    {
        void RunAction(string actionTag);

        void LeaveFullWindowMode();

        void RunBridgeCommand(string commandName, params string[] args);

        void RunBridgeCommand(
            string commandName,
            string arrayArgName, string[] arrayArg,
            params string[] args);

        string RunBridgeCommandAndWait(string commandName, params string[] args);

        string RunBridgeCommandAndWait(
            string commandName,
            string arrayArgName, string[] arrayArg,
            params string[] args);

        void SendAnswerToServer(string command, string answer);

        void CloseDesktopView(IDesktopView desktopView,bool silent);

        bool AcquireLock(string fileName);
        bool IsReadOnly(string fileName);
        void CleanUpFileLock();

	void AddUser(string userName);

        void Cancel(bool blocking);
    }
}
