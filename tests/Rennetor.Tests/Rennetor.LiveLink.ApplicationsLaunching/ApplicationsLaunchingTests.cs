using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.ApplicationsLaunching;
using Rennetor.LiveLink.ApplicationsLaunching.Views;
using Xunit;

namespace Rennetor.Tests.ApplicationsLaunching
{
    // ModelConnect holds the WPF browser control, so the connect dialog and the server browser do
    // not load under Mono, and the run dialog's window hook needs user32: those are followed
    // through the code. What runs before them is tested here.
    public class ApplicationsLaunchingTests
    {
        [Fact]
        public void RunApplicationWithoutSolverShowsErrorDialog()
        {
            var root = Path.Combine(Path.GetTempPath(), "rennetor003-" + Guid.NewGuid().ToString("N"));
            Form shown = null;
            string title = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                shown = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (shown == null) return;
                timer.Stop();
                title = shown.Text;
                shown.Close();
            };
            timer.Start();
            ApplicationsUtil.RunMphApplication(root);
            Assert.IsType<ErrorDialog>(shown);
            Assert.Equal("RENNETOR Multiphysics Failed to Launch", title);

            Directory.CreateDirectory(Path.Combine(root, "bin", "win64"));
            File.WriteAllText(Path.Combine(root, "bin", "win64", "rennetor.exe"), "");
            Assert.True(ApplicationsUtil.IsRennetorMultiphysicsInstalled(root));
            Directory.Delete(root, true);
        }

        [Fact]
        public void ClientIsLookedUpUnderTheRootOverride()
        {
            new ApplicationsUtil("/opt/rennetor");
            Assert.Equal(Path.Combine("/opt/rennetor", @"bin\win64\solvovex.exe"), ApplicationsUtil.GetSolvoVexFileName());
        }
    }
}
