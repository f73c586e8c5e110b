/*
 * Starts the embedded desktop when needed, then runs either a new analysis or a model load as a
 * chain of cold Task steps. Each step wraps a CadSessionStartHandling callback or a CsCommands
 * call. The constructor creates the desktop start steps once, and Start creates the per-session
 * steps and picks the path from LoadOption. Each path starts the desktop synchronously on the
 * first call. It then hands the rest to a background action that waits until the desktop's startup
 * callback sets IsRennetorStarted and runs the remaining steps in a fixed order through RunStep,
 * stopping at the first failure.
 */
using System;
using System.Threading.Tasks;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling
{
    public class ModelSessionStarter
    {
        /// <summary>
        /// Steps are created with new Task and not started, so they run only when RunStep or
        /// RunSynchronously is called. A Task can run only once, so each Start recreates the
        /// per-session steps.
        /// </summary>
        protected Task PreStartRennetor { get; private set; }
        protected Task StartRennetor { get; private set; }
        protected Task PostStartRennetor { get; private set; }

        protected Task PreStartNewAnalysis { get; private set; }
        protected Task StartNewAnalysis { get; private set; }
        protected Task PostStartNewAnalysis { get; private set; }

        protected Task PreLoadModel { get; private set; }
        protected Task LoadModel { get; private set; }
        protected Task PostLoadModel { get; private set; }

        protected Task OnCancelLoadModel { get; private set; }

        protected Task OnModelIsLoaded { get; private set; }

        protected Task SetupCadDocument { get; private set; }

        protected Task RunOnCompletion { get; private set; }

        private readonly IModelSessionStarterConfiguration modelSessionStarterConfiguration;
        /// <summary>
        /// Written by the startup callback registered in PreStartRennetor and polled by the
        /// background actions, which wait while it is false.
        /// </summary>
        public bool IsRennetorStarted { get { return isRennetorStarted; } private set { isRennetorStarted = value; } }
        /// <summary>
        /// Set by the ModelInitialized callback installed in PreLoadModel and cleared before each
        /// load, so LoadMph can wait for the load to finish.
        /// </summary>
        public bool ModelIsLoaded { get; private set; }
        private bool isRennetorStarted;
        /// <summary>
        /// Scheduler of the constructing thread's synchronization context. Every step runs on it,
        /// whichever thread calls RunStep.
        /// </summary>
        private readonly TaskScheduler taskScheduler;

        public ModelSessionStarter(IModelSessionStarterConfiguration modelSessionStarterConfiguration)
        {
            // FromCurrentSynchronizationContext throws InvalidOperationException when the
            // constructing thread has no synchronization context, so this object must be created
            // on a thread that has one.
            taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            this.modelSessionStarterConfiguration = modelSessionStarterConfiguration;
            // The startup callback is registered before the desktop starts, so IsRennetorStarted
            // cannot be missed when startup completes.
            PreStartRennetor = new Task(() =>
                                      {
                                          modelSessionStarterConfiguration.StartRennetorConfiguration.EmbeddeDesktop.PostApplicationStartupAction = () =>
                                                                      {
                                                                          IsRennetorStarted = true;
                                                                      };
                                          modelSessionStarterConfiguration.CadSessionStartHandling.PreStartRennetor(modelSessionStarterConfiguration.StartRennetorConfiguration.ModelSessionSelection);
                                      });
            // Run only by the background action of the call that started the desktop, after
            // startup has completed.
            PostStartRennetor = new Task(() => modelSessionStarterConfiguration.CadSessionStartHandling.PostStartRennetor(modelSessionStarterConfiguration.StartRennetorConfiguration.ModelSessionSelection));
            // The desktop start tasks are created once here. A Task can run only once, so these
            // are only run while IsRennetorStarted is false.
            StartRennetor = new Task(modelSessionStarterConfiguration.StartIxteTia);
        }

        /// <summary>
        /// Creates fresh cancel, document setup and completion steps for this session, then builds
        /// the chosen path's own steps and runs it. An unknown LoadOption throws
        /// ArgumentOutOfRangeException before any step runs. Start returns once any first-time
        /// desktop start is done, and the remaining steps continue in the background.
        /// </summary>
        public void Start(INewModelSessionSelection newModelSessionSelection)
        {
            OnCancelLoadModel = new Task(modelSessionStarterConfiguration.CadSessionStartHandling.OnCancelLoadModel);
            SetupCadDocument = new Task(() => modelSessionStarterConfiguration.CadSessionStartHandling.SetupCadDocument(newModelSessionSelection));
            RunOnCompletion = new Task(() => modelSessionStarterConfiguration.CadSessionStartHandling.PostNewModelSession(newModelSessionSelection));
            switch (newModelSessionSelection.LoadOption)
            {
                case ModelLoadOption.NewModelFromCadDoc:
                    PreStartNewAnalysis = new Task(modelSessionStarterConfiguration.CadSessionStartHandling.PreStartNewAnalysis);
                    PostStartNewAnalysis = new Task(modelSessionStarterConfiguration.CadSessionStartHandling.PostStartNewAnalysis);
                    NewAnalysis(newModelSessionSelection);
                    break;
                // Both MPH options take the same load path.
                case ModelLoadOption.MphFromCadDoc:
                    LoadMph(newModelSessionSelection);
                    break;
                case ModelLoadOption.Mph:
                    LoadMph(newModelSessionSelection);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The first call also starts the desktop, and PostStartRennetor runs only in that case.
        /// Afterwards the steps run in this order: pre-analysis, analysis unless skipped,
        /// post-analysis, document setup, completion, then the optional callback.
        /// </summary>
        private void NewAnalysis(INewModelSessionSelection newModelSessionSelection)
        {
            Action newAnalysisTask;
            // Read now, on the calling thread, so the analysis step uses the value as it was when
            // Start was called.
            var dirtyValueOfCurrentModel = newModelSessionSelection.DirtyValueToSetBeforeStarting;
            bool firstTime = false;
            // The Status check runs the desktop start at most once. A second Start before the
            // startup callback fires finds the steps already run, leaves firstTime false and only
            // waits in the background.
            if (!IsRennetorStarted && PreStartRennetor.Status == TaskStatus.Created)
            {
                firstTime = true;
                // The pre-start step runs before the desktop start, because it registers the
                // callback that sets IsRennetorStarted.
                PreStartRennetor.RunSynchronously(taskScheduler);
                StartRennetor.RunSynchronously(taskScheduler);
            }
            CsCommands.ClearErrors();
            StartNewAnalysis = new Task(() => CsCommands.StartNewAnalysis(dirtyValueOfCurrentModel));
            // Copied to locals so the background action keeps this call's steps even if a later
            // Start replaces the properties before the action runs.
            var preStartNewAnalysis = PreStartNewAnalysis;
            var startNewAnalysis = StartNewAnalysis;
            var postStartNewAnalysis = PostStartNewAnalysis;
            var setupCadDocument = SetupCadDocument;
            var runOnCompletion = RunOnCompletion;
            newAnalysisTask = async () =>
                                       {
                                           try
                                           {
                                               // Polls in 50 ms steps until the startup callback
                                               // has run. On later sessions the flag is already
                                               // true, so there is no wait.
                                               while (!IsRennetorStarted)
                                               {
                                                   await Task.Delay(50);
                                               }
                                               if (firstTime)
                                               {
                                                   // Only the call that started the desktop runs the
                                                   // post-start step.
                                                   RunStep(PostStartRennetor);
                                               }

                                               RunStep(preStartNewAnalysis);
                                               // Skipping removes only the analysis command. The
                                               // pre and post analysis steps, document setup and
                                               // completion still run.
                                               if (!newModelSessionSelection.SkipStartNewAnalysis)
                                               {
                                                   RunStep(startNewAnalysis);
                                               }
                                               RunStep(postStartNewAnalysis);
                                               RunStep(setupCadDocument);
                                               RunStep(runOnCompletion);
                                               // Called directly on the background thread, not
                                               // through RunStep, and only after every earlier step
                                               // has succeeded.
                                               if (newModelSessionSelection.RunAfterFinish != null)
                                               {
                                                   newModelSessionSelection.RunAfterFinish();
                                               }
                                           }
                                           catch (System.Exception exception)
                                           {
                                               System.Diagnostics.Trace.WriteLine("Exception in NewAnalysis: " + exception);
                                           }
                                       };
            // The async lambda is passed as an Action, so the task from StartNew completes when
            // the action first awaits or returns. The continuation runs only if that task faulted
            // or was canceled.
            Task.Factory.StartNew(newAnalysisTask).ContinueWith(t =>
                                                                       {
                                                                           if (t.Exception != null)
                                                                           {
                                                                               // Throws the AggregateException inside a dispatcher
                                                                               // call, so it is raised on the WPF application's
                                                                               // dispatcher thread.
                                                                               System.Windows.Application.Current.Dispatcher.Invoke(() =>
                                                                                                                                          {
                                                                                                                                              System.Diagnostics.Trace.WriteLine("Task startNewAnalysis exception.");
                                                                                                                                              throw t.Exception;
                                                                                                                                          });
                                                                           }
                                                                       },
                                                                TaskContinuationOptions.NotOnRanToCompletion);
        }
        /// <summary>
        /// Load path: installs the load callback and starts the desktop on the first call. In the
        /// background it then waits for startup, loads the model, waits for the model-initialized
        /// callback, and finishes with document setup and completion. This path invokes no
        /// RunAfterFinish callback.
        /// </summary>
        private void LoadMph(INewModelSessionSelection newModelSessionSelection)
        {
            Action loadModelTask;
            PreLoadModel = new Task(() =>
                                    {
                                        // Registered before the load handler and the load command
                                        // run, so the ModelInitialized callback from this load
                                        // sets ModelIsLoaded.
                                        modelSessionStarterConfiguration.StartRennetorConfiguration.EmbeddeDesktop.ModelInitialized = () => ModelIsLoaded = true;
                                        modelSessionStarterConfiguration.CadSessionStartHandling.PreLoadModel(newModelSessionSelection);
                                    });
            PostLoadModel = new Task(() => modelSessionStarterConfiguration.CadSessionStartHandling.PostModelLoaded(newModelSessionSelection));
            bool firstTime = false;
            if (!IsRennetorStarted && PreStartRennetor.Status == TaskStatus.Created)
            {
                firstTime = true;
                PreStartRennetor.RunSynchronously(taskScheduler);
                StartRennetor.RunSynchronously(taskScheduler);
            }
            CsCommands.ClearErrors();
            LoadModel = new Task(() => CsCommands.LoadModel(newModelSessionSelection.OptionalMphFilePath, newModelSessionSelection.OptionalMphPassword));
            var preLoadModel = PreLoadModel;
            var loadModel = LoadModel;
            var postLoadModel = PostLoadModel;
            var setupCadDocument = SetupCadDocument;
            var runOnCompletion = RunOnCompletion;
            loadModelTask = async () =>
                                     {
                                         try
                                         {
                                             while (!IsRennetorStarted)
                                             {
                                                 await Task.Delay(50);
                                             }
                                             // When this call started the desktop, only the
                                             // post-start step runs and the preload, load and
                                             // post-load steps are skipped. Otherwise those three
                                             // run and the post-start step does not.
                                             if (firstTime)
                                             {
                                                 RunStep(PostStartRennetor);
                                             }
                                             else
                                             {
                                                 RunStep(preLoadModel);
                                                 // Cleared after the preload step and before the
                                                 // load, so a true value left by an earlier load
                                                 // cannot end the wait below early.
                                                 ModelIsLoaded = false;
                                                 RunStep(loadModel);

                                                 // Waits in 50 ms steps until ModelInitialized fires.
                                                 while (!ModelIsLoaded)
                                                 {
                                                     await Task.Delay(50);
                                                 }
                                                 RunStep(postLoadModel);
                                             }
                                             // Document setup and completion run on both branches.
                                             RunStep(setupCadDocument);
                                             RunStep(runOnCompletion);
                                         }
                                         catch (System.Exception exception)
                                         {
                                             System.Diagnostics.Trace.WriteLine("Exception in load: " + exception);
                                         }
                                     };
            Task.Factory.StartNew(loadModelTask).ContinueWith(t =>
                                                              {
                                                                  if (t.Exception != null)
                                                                  {
                                                                      System.Windows.Application.Current.Dispatcher.Invoke(() =>
                                                                                                                                 {
                                                                                                                                     System.Diagnostics.Trace.WriteLine("Task Load exception.");
                                                                                                                                     throw t.Exception;
                                                                                                                                 });
                                                                  }
                                                              },
                                                       TaskContinuationOptions.NotOnRanToCompletion);
        }

        /// <summary>
        /// Runs one step on the captured scheduler. When called from the background thread,
        /// RunSynchronously queues the step to that scheduler and blocks until it finishes, so
        /// steps run one after another on the constructing thread's synchronization context. A step
        /// that has already run makes RunSynchronously throw InvalidOperationException, so each
        /// step object can pass through here only once.
        /// </summary>
        private void RunStep(Task step)
        {
            step.RunSynchronously(taskScheduler);
            // Rethrows an exception stored in the step so that later steps do not run.
            step.GetAwaiter().GetResult();
        }
    }
}
