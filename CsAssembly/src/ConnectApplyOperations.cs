using System;
using IxteTia.Bridge;
using IxteTia.TextRenderer;
using Rennetor.Command;
using Rennetor.Communication;
using Rennetor.NData;

namespace IxteTia
{
    /// <summary>
    /// Initialises the desktop on the server it has just connected to, as a start with a local
    /// server does: the windows are prepared, system properties and preferences loaded, and when
    /// the server has answered graphics stage 1 the graphics and the desktop are initialised, the
    /// perspective sent and the connect dialog closed. A disconnect info restores its licenses and
    /// model.
    /// </summary>
    public class InitializeApplyOperation : IConnectWindowApplyOperation
    {
        private readonly NDisconnectInfo disconnectInfo;
        private readonly bool? singleDesktop;

        public InitializeApplyOperation() : this(null)
        {
        }

        public InitializeApplyOperation(NDisconnectInfo disconnectInfo)
        {
            this.disconnectInfo = disconnectInfo;
        }

        public InitializeApplyOperation(NDisconnectInfo disconnectInfo, bool singleDesktop) : this(disconnectInfo)
        {
            this.singleDesktop = singleDesktop;
        }

        public ApplyResult Apply(ConnectWindow connectWindow, IBridgeCommandManager mgr, string host, string port, string basePath, bool encryption)
        {
            MainWindow mainWindow = connectWindow.MainWindow;
            foreach (MainWindow window in App.DesktopApplication.WindowManager)
            {
                window.PrepareConnectToServer();
            }
            mgr.RunAndWait(new InitializeSystemPropertiesCommand());
            mgr.RunAndWait(new InitializePreferencesCommand());

            App.DesktopApplication.GraphicsInitEventHandlers += () =>
            {
                mgr.RunAndWait(new InitializeGraphicsCommand(2, CsTextRenderer.GetAllFontFamilyNames(), null, null, false));
                var initCommand = new InitializeCommand(false, singleDesktop, new string[] { }, new string[] { }, disconnectInfo);
                CommandAnswer initAnswer = mgr.RunAndWait(initCommand);
                mgr.RunAndWait(new InitializeGraphicsCommand(3, null, initAnswer.ObjectToSelectAfterGraphicsInit, mainWindow.Tag, false));
                if (disconnectInfo == null)
                {
                    mainWindow.FirstConnect = true;
                    try
                    {
                        mainWindow.MainView.PostApplicationStartup(false, initCommand.MainDesktopVisible);
                    }
                    finally
                    {
                        mainWindow.FirstConnect = false;
                    }
                }
                mgr.RunAndWait(new PerspectiveCommand(mainWindow, mainWindow.MainView.GetPerspective().ToString(),
                    mainWindow.MainView.GetLastPerspective().ToString()));
                if (disconnectInfo != null && !string.IsNullOrEmpty(disconnectInfo.ModelPath))
                {
                    mgr.Run(new OpenModelCommand(mainWindow, disconnectInfo.ModelPath, null, true));
                }
                // The dialog stays up, with its progress, until the desktop is initialised.
                if (connectWindow.IsVisible)
                {
                    connectWindow.DialogResult = true;
                }
            };
            mgr.RunAndWait(new InitializeGraphicsCommand(1, null, null, null, false));
            return ApplyResult.OK;
        }
    }

    /// <summary>
    /// Initialises again after a lost connection: what the windows showed for the old session
    /// (progress, modal dialogs) is cleared first.
    /// </summary>
    public class ReInitializeApplyOperation : IConnectWindowApplyOperation
    {
        private readonly InitializeApplyOperation initializeOperation;

        public ReInitializeApplyOperation(InitializeApplyOperation initializeOperation)
        {
            this.initializeOperation = initializeOperation;
        }

        public ApplyResult Apply(ConnectWindow connectWindow, IBridgeCommandManager mgr, string host, string port, string basePath, bool encryption)
        {
            foreach (MainWindow window in App.DesktopApplication.WindowManager)
            {
                window.Reset();
            }
            return initializeOperation.Apply(connectWindow, mgr, host, port, basePath, encryption);
        }
    }

    /// <summary>
    /// Moves the desktop from its own server to the one just connected: the own server is shut
    /// down, so an aborted connect has nothing to restore, and the desktop is initialised on the
    /// new one.
    /// </summary>
    public class CloseJavaApplyOperation : IConnectWindowApplyOperation
    {
        private readonly IBridgeCommandManager javaManager;
        private readonly InitializeApplyOperation initializeOperation;

        public CloseJavaApplyOperation(IBridgeCommandManager javaManager, InitializeApplyOperation initializeOperation)
        {
            this.javaManager = javaManager;
            this.initializeOperation = initializeOperation;
        }

        public ApplyResult Apply(ConnectWindow connectWindow, IBridgeCommandManager mgr, string host, string port, string basePath, bool encryption)
        {
            connectWindow.RestoreOnAbort = false;
            try
            {
                javaManager.RunAndWait(new ExitCommand(true));
            }
            finally
            {
                javaManager.Dispose();
                App.DesktopApplication.FileManager.RemoveTemporaryFiles();
                DesktopApplication.ExitJava();
            }
            return initializeOperation.Apply(connectWindow, mgr, host, port, basePath, encryption);
        }
    }
}
