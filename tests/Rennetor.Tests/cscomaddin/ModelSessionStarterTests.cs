/*
 * Drives ModelSessionStarter with a recording session. The starter calls the host's pre and post
 * hooks around the desktop's calls, and every step goes into one shared log so the test can
 * compare the whole order. The first Start, for a new analysis, starts the desktop, whose startup
 * is reported back through the host window. A later Start that loads an mph file skips the startup
 * and ends when the session hook fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling;
using Rennetor.Tests.OneWindow;
using Xunit;

namespace Rennetor.Tests.ComAddIn
{
    /// <summary>
    /// A plain settable INewModelSessionSelection, in which each test fills only the fields its
    /// load option uses.
    /// </summary>
    internal class Selection : INewModelSessionSelection
    {
        public ModelLoadOption LoadOption { get; set; }
        public string OptionalMphFilePath { get; set; }
        public string OptionalMphPassword { get; set; }
        public bool? DirtyValueToSetBeforeStarting { get; set; }
        public bool SkipStartNewAnalysis { get; set; }
        public Action RunAfterFinish { get; set; }
    }

    /// <summary>
    /// A CAD host's session steps, logged with the desktop's calls; starting the desktop reports its
    /// start back to the host as the desktop does, through the host's window.
    /// </summary>
    internal class RecordingSession : IModelSessionStarterConfiguration, ICadSessionStartHandling
    {
        /// <summary>
        /// The same list that the RecordingInitializer logs into, so host steps and desktop calls
        /// interleave in one order.
        /// </summary>
        private readonly List<string> log;
        private readonly IHostDesktop desktopHost;
        /// <summary>
        /// Set by PostNewModelSession, the last step, and waited on when no RunAfterFinish is
        /// given.
        /// </summary>
        public readonly ManualResetEventSlim SessionDone = new ManualResetEventSlim();

        public RecordingSession(List<string> log, ICadEmbeddedDesktop host, IHostDesktop desktopHost)
        {
            this.log = log;
            this.desktopHost = desktopHost;
            StartRennetorConfiguration = new StartRennetorConfiguration { EmbeddeDesktop = host };
        }

        /// <summary>
        /// Locks the list while adding, as steps may be logged from a thread other than the test's.
        /// </summary>
        private void Step(string step) { lock (log) log.Add(step); }

        public StartRennetorConfiguration StartRennetorConfiguration { get; private set; }
        public ICadSessionStartHandling CadSessionStartHandling { get { return this; } }
        /// <summary>
        /// Starting the desktop is modelled by telling the host window that the application has
        /// started, as the desktop itself does.
        /// </summary>
        public void StartIxteTia() { Step("start desktop"); desktopHost.PostApplicationStartup(); }
        public void PreStartRennetor(INewModelSessionSelection selection) { Step("pre start"); }
        public void PostStartRennetor(INewModelSessionSelection selection) { Step("post start"); }
        public void PreStartNewAnalysis() { Step("pre analysis"); }
        public void PostStartNewAnalysis() { Step("post analysis"); }
        public void PreLoadModel(INewModelSessionSelection selection) { Step("pre load"); }
        public void PostModelLoaded(INewModelSessionSelection selection) { Step("post load"); }
        public void OnCancelLoadModel() { Step("cancel load"); }
        public void SetupCadDocument(INewModelSessionSelection selection) { Step("setup document"); }
        public void PostNewModelSession(INewModelSessionSelection selection) { Step("session"); SessionDone.Set(); }
    }

    public class ModelSessionStarterTests
    {
        [Fact]
        public void ANewAnalysisStartsTheDesktopThenALoadWaitsForTheModel()
        {
            // The host's control comes first: made on a thread with no context, it would install
            // WinForms' context, whose posts wait for a message loop.
            var host = new TestCadHost();
            // The current context is saved, replaced by a plain SynchronizationContext whose posts
            // go to the thread pool, and restored in finally.
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                var initializer = new RecordingInitializer();
                var hostWindow = OneWindowTests.NewHostWindow(host, initializer);
                // Opening a model reports a model builder change to the host window, as the
                // desktop does.
                initializer.ModelOpened = () => hostWindow.ModelBuilderEnableChanged(false, true);
                var session = new RecordingSession(initializer.Calls, host, hostWindow);
                var starter = new ModelSessionStarter(session);

                // An undefined load option throws before any step, so the log stays empty.
                Assert.Throws<ArgumentOutOfRangeException>(() => starter.Start(new Selection { LoadOption = (ModelLoadOption)7 }));
                Assert.Empty(initializer.Calls);

                var finished = new ManualResetEventSlim();
                // DirtyValueToSetBeforeStarting false shows up as dirty False before the new
                // action, and RunAfterFinish signals the end.
                starter.Start(new Selection { LoadOption = ModelLoadOption.NewModelFromCadDoc, DirtyValueToSetBeforeStarting = false, RunAfterFinish = finished.Set });
                Assert.True(finished.Wait(10000));
                Assert.True(starter.IsRennetorStarted);
                // On the first start, the desktop starts between pre start and post start, then
                // the new analysis runs, then the document is set up.
                Assert.Equal(new[] { "pre start", "start desktop", "clear errors", "post start", "pre analysis", "dirty False", "action new", "post analysis", "setup document", "session" },
                    initializer.Calls);

                // The log and the done signal are both reset so the second run is judged on its
                // own.
                initializer.Calls.Clear();
                session.SessionDone.Reset();
                // The desktop is already running, so this run begins at clearing errors and opens
                // the file with its password.
                starter.Start(new Selection { LoadOption = ModelLoadOption.Mph, OptionalMphFilePath = "/m/b.mph", OptionalMphPassword = "secret" });
                Assert.True(session.SessionDone.Wait(10000));
                Assert.True(starter.ModelIsLoaded);
                Assert.Equal(new[] { "clear errors", "pre load", "open /m/b.mph secret", "post load", "setup document", "session" },
                    initializer.Calls);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }
    }
}
