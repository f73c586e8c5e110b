using System;
using System.IO;
using System.Runtime.CompilerServices;
using RallaVik;

// The tests share process-wide state (SystemUtil's properties, the preferences, the stored logins):
// they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Rennetor.Tests
{
    /// <summary>
    /// Runs before any test: points the settings folder (login.properties, preferences) at a
    /// temporary folder, so the tests never touch the user's own settings. Mono's WinForms keeps the file
    /// dialogs' last folder in ~/.mono/mwf_config, read once a run: a folder left there by an earlier run that does
    /// not exist (Desktop:// without ~/Desktop) makes the dialogs refuse the names the tests type, so it goes first.
    /// </summary>
    internal static class TestEnvironment
    {
        public static readonly string SettingsDir = Path.Combine(Path.GetTempPath(), "rennetor-tests-" + Guid.NewGuid().ToString("N"));

        [ModuleInitializer]
        internal static void Init()
        {
            Directory.CreateDirectory(SettingsDir);
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "mwf_config"));
            SystemUtil.SetProperty("cs.prefsdir", SettingsDir);
        }
    }
}
