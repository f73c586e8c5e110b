/*
 * Entry points for launching RENNETOR content. RunMphApplication checks that the executable
 * exists, lets the user pick an .mph or .mphapp file, and starts rennetor.exe with -run on it.
 * GetSolvoVexFileName looks up solvovex.exe in the registry and falls back to fixed paths under a
 * root folder. The three ConnectToServer methods run a ModelConnect flow and return its WPF
 * browser control in one of three ways: wrapped in a WinForms panel, as a bare WPF control, or in
 * its own form on an STA thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Rennetor.LiveLink.ApplicationsLaunching.UICommands;
using Rennetor.LiveLink.ApplicationsLaunching.Views;
using Microsoft.Win32;
using RallaVik;
using Rennetor.LiveLink.ApplicationsLaunching.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace Rennetor.LiveLink.ApplicationsLaunching
{
    public class ApplicationsUtil
    {
        private const string RennetorApplicationsTitleResource = "RENNETOR_Server";

        /// <summary>
        /// Static, and assigned by every constructor call, even a null one. The last instance
        /// constructed therefore decides the root that the static GetSolvoVexFileName falls back
        /// to.
        /// </summary>
        private static string RennetorRootOverride;
        IBuilder _builder = new Builder();

        public ApplicationsUtil(string rennetorRootOverride = null)
        {
            RennetorRootOverride = rennetorRootOverride;
        }

        public string GetApplicationsLibraryTitle()
        {
            var localization = _builder.CreateLocalization();
            return localization.LocalizeAndCapitalize(RennetorApplicationsTitleResource);
        }

        /// <summary>
        /// Only tests whether bin\win64\rennetor.exe exists under the given root. The root is not
        /// checked for any other content.
        /// </summary>
        public static bool IsRennetorMultiphysicsInstalled(string rennetorRoot)
        {
            var rennetorPath = Path.Combine(rennetorRoot, @"bin\win64\rennetor.exe");
            return File.Exists(rennetorPath);
        }

        /// <summary>
        /// Any dialogOwner given becomes the owner of both the error dialog and the file picker.
        /// </summary>
        public static void RunMphApplication(string rennetorRoot, IWin32Window dialogOwner = null)
        {
            var builder = new Builder();
            var localization = builder.CreateLocalization();
            var dialogService = builder.CreateDialogService();
            if (IsRennetorMultiphysicsInstalled(rennetorRoot) == false)
            {
                if (dialogOwner != null)
                {
                    dialogService.DialogOwner = dialogOwner;
                }
                dialogService.CreateRennetorErrorDialog("RENNETOR Multiphysics Failed to Launch", "If RENNETOR Multiphysics is already installed but not opening please contact your system administrator.");
                return;
            }

            string mphFilePath = string.Empty;

            if (dialogOwner != null)
            {
                mphFilePath = dialogService.ShowRunApplicationsDialog(localization, dialogOwner);
            }
            else
            {
                mphFilePath = dialogService.ShowRunApplicationsDialog(localization);
            }


            // A cancelled picker returns an empty string. That case, and a path that no longer
            // exists, end the method without starting anything.
            if (string.IsNullOrWhiteSpace(mphFilePath) || !File.Exists(mphFilePath))
                return;

            // The file path is quoted, so paths with spaces survive. For example, C:\a b\x.mph
            // gives the arguments -run "C:\a b\x.mph". UseShellExecute false starts the executable
            // directly, with bin\win64 as the working directory.
            var processStartInfo = new ProcessStartInfo
                {
                    Arguments = string.Format(" -run \"{0}\"", mphFilePath),
                    FileName = Path.Combine(rennetorRoot, @"bin\win64\rennetor.exe"),
                    WorkingDirectory = Path.Combine(rennetorRoot, @"bin\win64"),
                    UseShellExecute = false
                };

            Process.Start(processStartInfo);
        }

        /// <summary>
        /// Builds the WinForms wrapper around a WPF browser control: an ElementHost holding the
        /// control, inside a Panel.
        /// </summary>
        private static ApplicationViewPanelHosted CreateApplicationViewPanelHosted(WpfWebBrowserUserControl wpfBrowserControl)
        {
            var applicationsViewElementHost = new ElementHost();
            var panel = new Panel();

            applicationsViewElementHost = new ElementHost();
            applicationsViewElementHost.Child = wpfBrowserControl;
            // Forces the host control to be created now, before it is placed in the panel.
            applicationsViewElementHost.CreateControl();

            // The host fills the panel and the panel fills its own parent, so the browser takes up
            // whatever container the caller adds the panel to.
            applicationsViewElementHost.Dock = DockStyle.Fill;
            applicationsViewElementHost.Margin = new System.Windows.Forms.Padding(0);
            panel.Controls.Add(applicationsViewElementHost);
            panel.Dock = DockStyle.Fill;

            var panelHosted = new ApplicationViewPanelHosted(applicationsViewElementHost, wpfBrowserControl, panel);
            return panelHosted;
        }

        /// <summary>
        /// Tries the default value of HKCR\solvovex\shell\open\command first. Then it tries the
        /// override root, and finally the root returned by SystemUtil.GetCsRoot.
        /// </summary>
        public static string GetSolvoVexFileName()
        {
            try
            {
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("\\solvovex\\shell\\open\\command"))
                {
                    if (key != null)
                    {
                        var xx = (key.GetValue("") as string);
                        if (xx.ToUpper().Contains("SOLVOVEX.EXE"))
                        {
                            // Skips the leading quote and keeps everything up to the end of the
                            // executable name. For example, with the name at index 6 the length is
                            // 17, which takes characters 1 to 17.
                            var result = xx.Substring(1, xx.IndexOf("solvovex.exe") + 11);
                            // The registry path is used only if the file really exists. Otherwise
                            // control drops through to the fallbacks.
                            if (File.Exists(result))
                            {
                                return result;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while reading the registry, including a missing default value, is
                // traced and then the fallbacks are used.
                Trace.WriteLine(e);
            }
            // The fallback paths are returned without checking that the file exists.
            if (!string.IsNullOrWhiteSpace(RennetorRootOverride))
            {
                return Path.Combine(RennetorRootOverride, @"bin\win64\solvovex.exe");
            }
            return Path.Combine(SystemUtil.GetCsRoot(), @"bin\win64\solvovex.exe");
        }

        /// <summary>
        /// This method will return a panel you can include on your Windows Form.
        /// </summary>
        public ApplicationViewPanelHosted ConnectToServerPanelEmbedded(bool addToolbar)
        {
            // Execute runs the connect flow. Its BrowserControl is null when no browser was
            // produced, so the toolbar step checks for that.
            ModelConnect modelConnect = new ModelConnect(_builder, new ApplicationsLaunchingSettings());
            modelConnect.Execute();

            var browserControl = modelConnect.BrowserControl;
            if (addToolbar && browserControl != null)
                browserControl.AddToolbar();

            var panelHosted = CreateApplicationViewPanelHosted(browserControl);
            return panelHosted;
        }

        public System.Windows.Controls.UserControl ConnectToServerBrowserEmbedded(bool addToolbar)
        {
            ModelConnect modelConnect = new ModelConnect(_builder, new ApplicationsLaunchingSettings());
            modelConnect.Execute();

            var browserControl = modelConnect.BrowserControl;
            if (addToolbar && browserControl != null)
                browserControl.AddToolbar();
            // Returned as it is, so a caller may receive null.
            return browserControl;
        }

        public void ConnectToServerBrowserExternWindow(bool addToolbar, bool startNewThread = true, IWin32Window owner = null)
        {
            // Captured by both lambdas. It is set once the connect step has finished, so the
            // calling thread can stop waiting while the browser form keeps running.
            var dialogFinished = false;

            Action action = () =>
            {
                ModelConnect modelConnect = new ModelConnect(_builder, new ApplicationsLaunchingSettings());

                if (owner != null)
                {
                    modelConnect.DialogOwner = owner;
                }

                modelConnect.Execute();
                // Set before the form opens, because Application.Run below does not return until
                // the form is closed.
                dialogFinished = true;

                var browserControl = modelConnect.BrowserControl;

                // No browser control means no window is opened.
                if (browserControl == null)
                    return;

                if (addToolbar)
                    browserControl.AddToolbar();

                var panelHosted = CreateApplicationViewPanelHosted(browserControl);

                // Runs a message loop on the current thread until the form closes. When
                // startNewThread is false, this blocks the caller for the whole life of the
                // window.
                Application.Run(new System.Windows.Forms.Form {Text = GetApplicationsLibraryTitle(), Controls = {panelHosted.Panel}, Size = new System.Drawing.Size(800, 800)});
            };

            if (startNewThread)
            {
                ThreadStart ts = () =>
                {
                    try
                    {
                        action();
                    }
                    catch (System.Exception ex)
                    {
                        Trace.WriteLine(ex);
                    }
                    finally
                    {
                        // Set again in finally, so the waiting thread is released even if the
                        // connect flow throws.
                        dialogFinished = true;
                    }
                };

                Thread t = new Thread(ts);
                // WPF and WinForms controls need a single-threaded apartment thread.
                t.SetApartmentState(ApartmentState.STA);
                t.Start();

                Action busyWait = () =>
                {
                    // wait until the dialog is ready, otherwise it flickers
                    while (!dialogFinished)
                    {
                    }
                };
                var moveWindowTask = new Task(busyWait, TaskCreationOptions.LongRunning);

                moveWindowTask.Start();
                // Blocks the caller until dialogFinished turns true. The form stays on its own
                // thread after that.
                moveWindowTask.Wait();
            }
            else
            {
                action();
            }
        }
    }
}
