/*
 * Implements the desktop utilities for one main window, mostly by building commands and running
 * them through that window's command manager. The bridge-command helpers turn a flat name, value,
 * name, value argument list into CadAddinCommand parameters. The AndWait variants wait for the
 * answer and read the reply text for this window's tag. File locking, user creation and cancelling
 * are also routed through here.
 */
using System;
using System.Security.Cryptography;
using RallaVik;
using IxteTia.Bridge;
using MineLia;
using Rennetor.Command;
using Rennetor.NData;

namespace IxteTia {
    public class IxteTiaUtils : IDesktopUtils {
        private MainWindow mainWindow;

        public IxteTiaUtils(MainWindow mainWindow) {
            this.mainWindow = mainWindow;
        }

        public void RunAction(string actionTag) {
            Controls.WidgetUtil.RunAction(mainWindow, actionTag);
        }

        public void LeaveFullWindowMode() {
            mainWindow.CommandManager.Run(new LeaveFullWindowModeCommand(mainWindow));
        }

        /// <summary>
        /// args must alternate name and value, so ("Mode", "fast") adds one parameter, Mode=fast.
        /// An odd count makes args[i + 1] run past the end and throw.
        /// </summary>
        public void RunBridgeCommand(string commandName, params string[] args) {
            CadAddinCommand command = new CadAddinCommand(mainWindow, commandName);
            for (int i = 0; i < args.Length; i += 2) {
                command.AddParameter(args[i], args[i + 1]);
            }
            mainWindow.CommandManager.Run(command);
        }

        public void RunBridgeCommand(string commandName, string arrayArgName, string[] arrayArg, params string[] args) {
            CadAddinCommand command = new CadAddinCommand(mainWindow, commandName);
            // The array parameter is added first, ahead of the paired string arguments.
            command.AddParameter(arrayArgName, arrayArg);
            for (int i = 0; i < args.Length; i += 2) {
                command.AddParameter(args[i], args[i + 1]);
            }
            mainWindow.CommandManager.Run(command);
        }

        public string RunBridgeCommandAndWait(string commandName, params string[] args) {
            CadAddinCommand command = new CadAddinCommand(mainWindow, commandName);
            for (int i = 0; i < args.Length; i += 2) {
                command.AddParameter(args[i], args[i + 1]);
            }
            // Waits for the answer, then reads the reply text from the part of the answer that
            // belongs to this window's tag.
            CommandAnswer ans = mainWindow.CommandManager.RunAndWait(command);
            return ans.GetMainWindow(mainWindow.Tag).CadAddinData.Answer;
        }

        public string RunBridgeCommandAndWait(string commandName, string arrayArgName, string[] arrayArg, params string[] args) {
            CadAddinCommand command = new CadAddinCommand(mainWindow, commandName);
            command.AddParameter(arrayArgName, arrayArg);
            for (int i = 0; i < args.Length; i += 2) {
                command.AddParameter(args[i], args[i + 1]);
            }
            CommandAnswer ans = mainWindow.CommandManager.RunAndWait(command);
            return ans.GetMainWindow(mainWindow.Tag).CadAddinData.Answer;
        }

        public void SendAnswerToServer(string commandName, string answer) {
            CadAddinResponseCommand command = new CadAddinResponseCommand(mainWindow);
            command.AddParameter("Command", commandName);
            command.AddParameter("Answer", answer);
            mainWindow.CommandManager.Run(command);
        }

        public void CloseDesktopView(MineLia.IDesktopView desktopView, bool silent) {
            mainWindow.CloseDesktopView(desktopView, silent);
        }

        public bool AcquireLock(string fileName) {
            return RallaVik.FileLockManager.AcquireLock(fileName);
        }

        public bool IsReadOnly(string fileName) {
            return RallaVik.FileLockManager.IsReadOnly(fileName);
        }

        public void CleanUpFileLock() {
            RallaVik.FileLockManager.CleanUp();
        }

        public void AddUser(string userName) {
            FileUserManager fum = new FileUserManager();
            // 24 bytes from the cryptographic generator encode to a 32-character Base64 string
            // with no padding. That string is encrypted before being stored for the user and
            // saved, and the plain value is not returned.
            byte[] randomBytes = new byte[24];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) {
                rng.GetBytes(randomBytes);
            }
            String passwd = Convert.ToBase64String(randomBytes);
            passwd = new String(SecurityUtil.Encrypt(passwd.ToCharArray()));
            fum.UserToPassword[userName] = passwd;
            fum.Save();
        }

        public void Cancel(bool blocking) {
            // Sends a progress request marked as cancelled with stop level -1, blocking or not as
            // the caller asks.
            mainWindow.CommandManager.Run(new ProgressCommand(mainWindow, true, -1, blocking));
        }
    }
}
