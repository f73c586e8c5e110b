using System.AddIn.Contract;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;

namespace RENNETOR.External.DesktopLauncher
{
    /// <summary>
    /// The host's commands into the desktop, and the desktop's dialogs shown as dialogs of the host.
    /// </summary>
    public partial class CadDesktopHostWindow
    {
        /// <summary>
        /// The class is serializable, and this marks the open dialog form to be skipped when it is
        /// serialized.
        /// </summary>
        [System.NonSerialized]
        private Form m_dialogWindow;

        /// <summary>
        /// Points the CAD host's commands (CsCommands) at the desktop's initializer, and its render
        /// commands at a render API handler made in the desktop's application domain.
        /// </summary>
        private void SetupCommands()
        {
            CsCommands.RunAction = RunAction;
            CsCommands.HideFullWindowView = m_MainWindowInitializer.HideFullWindowView;
            CsCommands.ToggleFullWindowViewVisibility = m_MainWindowInitializer.ToggleFullWindowViewVisibility;
            CsCommands.HasServerException = m_MainWindowInitializer.HasServerException;
            CsCommands.ClearErrors = m_MainWindowInitializer.ClearErrors;
            CsCommands.SetSelectionCommand = m_MainWindowInitializer.SetSelection;
            CsCommands.SwSetSelectionCommand = m_MainWindowInitializer.SwSetSelection;
            CsCommands.ClearSelectionCommand = m_MainWindowInitializer.ClearSelection;
            CsCommands.TransferGeomCommand = m_MainWindowInitializer.TransferGeom;
            CsCommands.ConvertFinalizedGeometry = m_MainWindowInitializer.ConvertFinalizedGeometry;
            CsCommands.RefreshParameterList = m_MainWindowInitializer.RefreshCadParameters;
            CsCommands.GetCsUnits = m_MainWindowInitializer.GetUnitsInRennetor;
            CsCommands.GetRennetorVersion = m_MainWindowInitializer.GetRennetorVersion;
            CsCommands.IsReadOnly = m_MainWindowInitializer.IsReadOnly;
            CsCommands.AcquireLock = m_MainWindowInitializer.AcquireLock;
            CsCommands.SetDirty = m_MainWindowInitializer.SetDirty;
            CsCommands.GetDirty = m_MainWindowInitializer.GetDirty;
            CsCommands.CleanUpFileLock = m_MainWindowInitializer.CleanUpFileLock;
            CsCommands.SaveModelCommand = m_MainWindowInitializer.SaveModel;
            CsCommands.OpenModelCommand = m_MainWindowInitializer.OpenModel;
            CsCommands.GetModelStatus = m_MainWindowInitializer.GetModelStatus;
            CsCommands.ResetSaveDataCommand = m_MainWindowInitializer.ResetSaveData;
            CsCommands.AddSaveDataCommand = m_MainWindowInitializer.SetExternalSaveData;
            CsCommands.GetStoredExternalFilesCommand = m_MainWindowInitializer.GetStoredExternalFiles;
            CsCommands.SetPreferenceAction = m_MainWindowInitializer.SetPreference;
            CsCommands.SavePreferences = m_MainWindowInitializer.SavePreferences;
            CsCommands.CancelProgress = m_MainWindowInitializer.CancelProgress;
            CsCommands.ChangeMeshViewState = m_MainWindowInitializer.ChangeMeshViewState;
            CsCommands.ChangeCadRenderMode = m_MainWindowInitializer.ChangeCadRenderMode;

            // The initializer assembly is expected next to this launcher assembly.
            string initializerFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "MainWindowInitializer.dll");
            // The handler is created in the desktop's domain, and its calls cross into that domain
            // through this interface.
            m_renderApiHandler = (IRenderApiHandler)m_ixteTiaDomain.CreateInstanceFromAndUnwrap(initializerFile, "MainWindowInitializer.RenderApiHandler");
            // The flag is true only for a 32-bit target.
            m_renderApiHandler.Init(CsPaths.CsRoot, Utils.TargetPlatform == Utils.Platform.X86);
            // The render commands are exposed only after Init has run on the handler.
            CsCommands.RepaintNotify = m_renderApiHandler.RepaintNotify;
            CsCommands.RenderScene = m_renderApiHandler.RenderScene;
            CsCommands.RenderDecorations = m_renderApiHandler.RenderDecorations;
            CsCommands.DestroyNotify = m_renderApiHandler.DestroyNotify;
            CsCommands.HandleMouseClick = m_renderApiHandler.HandleMouseClick;
            CsCommands.HandleLosClick = m_renderApiHandler.HandleLosMouseClick;
            CsCommands.SetRenderArea = m_renderApiHandler.SetRenderArea;
            CsCommands.SetReservedArea = m_renderApiHandler.SetReservedArea;
            CsCommands.GetRenderMode = m_renderApiHandler.GetRenderMode;
            CsCommands.SetWorldScale = m_renderApiHandler.SetWorldScale;
        }

        /// <summary>
        /// Shows the desktop dialog's content in a modal dialog of the host, until the desktop
        /// closes it (CloseDialogWindow) or the user does.
        /// </summary>
        public void ShowWindowGridAsDialog(INativeHandleContract windowGrid, string iconPath, string title, bool isErrorDialog)
        {
            // The dialog is built and shown on the host's UI thread.
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() =>
            {
                var elementHost = new ElementHost { Dock = DockStyle.Fill };
                // This turns the contract handed over from the other domain into an element that
                // the ElementHost can display.
                elementHost.Child = System.AddIn.Pipeline.FrameworkElementAdapters.ContractToViewAdapter(windowGrid);
                m_dialogWindow = new Form
                {
                    Text = title,
                    ShowInTaskbar = false,
                    MinimizeBox = false,
                    MaximizeBox = false,
                    StartPosition = FormStartPosition.CenterScreen,
                    FormBorderStyle = isErrorDialog ? FormBorderStyle.FixedDialog : FormBorderStyle.Sizable
                };
                // Without an icon path, the form keeps its default icon.
                if (iconPath != null)
                    m_dialogWindow.Icon = Icon.FromHandle(new Bitmap(iconPath).GetHicon());
                m_dialogWindow.Controls.Add(elementHost);
                // ShowDialog blocks until the form closes, and the using block then disposes it.
                using (m_dialogWindow)
                    m_dialogWindow.ShowDialog();
                // Once cleared, DialogContentDisabled and CloseDialogWindow do nothing until the
                // next dialog opens.
                m_dialogWindow = null;
            });
        }

        /// <summary>
        /// The desktop disabled the dialog's content: the host's dialog takes no input either.
        /// </summary>
        public void DialogContentDisabled()
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() =>
            {
                // When no dialog is open, the call is ignored.
                if (m_dialogWindow != null)
                    m_dialogWindow.Enabled = false;
            });
        }

        /// <summary>
        /// Closing the form ends the ShowDialog in ShowWindowGridAsDialog, which then disposes it
        /// and clears the field.
        /// </summary>
        public void CloseDialogWindow()
        {
            m_CadEmbeddedDesktop.SynchronizationControl.InvokeIfNecessary(() =>
            {
                if (m_dialogWindow != null)
                    m_dialogWindow.Close();
            });
        }
    }
}
