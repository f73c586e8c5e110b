using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Properties;
using RENNETOR.LiveLink.Revit.UI;
using RENNETOR.LiveLink.Revit.Utils;
using RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling;
using RENNETOR.LiveLink.Revit.VersionHandling;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using Autodesk.Revit.Attributes;
using System.Reflection;
using System.Diagnostics;

namespace RENNETOR.LiveLink.Revit
{
    /// <summary>
    /// Revit add-in entry point. It wires up logging, the version check, the ribbon, document
    /// events and idle-time room caching. AssocHandler.CurrentAssocHandlerId holds the one project
    /// treated as current: the path, or the title while the project is unsaved.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class LiveLinkApplication : IExternalApplication
    {
		private UIControlledApplication application;
		private BidirectionalHandler bidirectionalHandler;
		private RibbonHandler ribbonHandler;
		private VersionHandler versionHandler;
		private ViewUtils viewUtils;
		private IDialogUtils errorDialogUtils;
		private RennetorPaths rennetorPaths;
		private LiveLinkForRevitUtils.OneWindowInterfaces.IOneWindowHandler oneWindowHandler;
		/// <summary>
		/// DocumentClosed carries only the document id, so DocumentClosing records the id and key
		/// here while the document is still readable.
		/// </summary>
		private Tuple<int, string> closingProject;
		/// <summary>
		/// Title of a never-saved project, captured in DocumentSavingAs. After the save, the path
		/// replaces the title as the settings key and the title would be gone.
		/// </summary>
		private string unsavedDocumentSavingAsTitleName = string.Empty;
		internal Logger Logger { get; private set; }

		public LiveLinkApplication()
		{
			this.viewUtils = new ViewUtils();
			this.errorDialogUtils = new DialogUtils(this.viewUtils);
		}

		public Result OnStartup(UIControlledApplication application)
		{
			// Runs first because the version check below logs, and AssocHandler and
			// ExtensibleStorageHandler receive this same logger.
			this.InitializeLogger();
			Logger.Log("OnStartUp in LiveLinkApplication");
			this.application = application;
			RevitApiProvider revitApiProvider = new RevitApiProvider(this.application);

			string path = Assembly.GetExecutingAssembly().Location;
			try
			{
				FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(path);
				this.Logger.Log(string.Format("ProductVersion: {0}", fileVersionInfo.ProductVersion));

				// Create VersionHandler before ribbon handling, in order to cancel loading before anything is created.
				this.versionHandler = new VersionHandler(fileVersionInfo.FileVersion, this.application.ControlledApplication.AllUsersAddinsLocation, revitApiProvider, this.Logger);
				// If this marker file is in the all-users add-ins folder, the active-version check
				// is skipped and this version always loads.
				if (!System.IO.File.Exists(System.IO.Path.Combine(application.ControlledApplication.AllUsersAddinsLocation, "SkipVersionHandlingForLiveLinkForRevit.txt")))
				{
					if (!this.versionHandler.IsActiveVersion())
					{
						this.Logger.Log(string.Format("Loading of LiveLink version {0} is cancelled", fileVersionInfo));
						// Returning here, before any event, ribbon or resolver is registered,
						// leaves nothing of this version in Revit.
						return Result.Cancelled;
					}
				}
				this.Logger.Log(string.Format("Loading LiveLink version {0}", fileVersionInfo));
				AssocHandler.VersionHandler = this.versionHandler;
			}
			catch (System.Exception e)
			{
				// A failure in version handling is only logged. Loading continues without
				// cancelling.
				this.Logger.Log("Exception while version handling.");
				this.Logger.LogException(e);
			}

			// Idling drives the room data cache. OnShutdown removes this handler again.
			application.Idling += this.ApplicationIdling;

			ExtensibleStorageHandler.VersionHandler = this.versionHandler;

			// Maps each ribbon button to the full type name of the external command Revit
			// instantiates when it is clicked.
			Dictionary<RibbonCommandButtons, string> ribbonCommandButtons = new Dictionary<RibbonCommandButtons, string>();
			ribbonCommandButtons.Add(RibbonCommandButtons.ShowHelp, typeof(ShowHelpViewExternalCommand).FullName);
			ribbonCommandButtons.Add(RibbonCommandButtons.ShowSynchronizationSettings, typeof(ShowSynchronizationWindowExternalCommand).FullName);
			ribbonCommandButtons.Add(RibbonCommandButtons.ShowPreferences, typeof(ShowPreferencesViewExternalCommand).FullName);
			ribbonCommandButtons.Add(RibbonCommandButtons.ShowSelectAndRun, typeof(StartOneWindowExternalCommand).FullName);
			ribbonCommandButtons.Add(RibbonCommandButtons.ShowParameterTableSelectionView, typeof(ParameterSelectionsWindowExternalCommand).FullName);
			ribbonCommandButtons.Add(RibbonCommandButtons.RunApplication, typeof(RunApplicationExternalCommand).FullName);
			ribbonCommandButtons.Add(RibbonCommandButtons.StartRENNETORServer, typeof(ShowRennetorServerViewExternalCommand).FullName);

			this.rennetorPaths = new RennetorPaths(path, this.Logger);
			// Registered after rennetorPaths is set, because the resolver builds its load path
			// from CsRoot.
			System.AppDomain.CurrentDomain.AssemblyResolve += this.CurrentDomain_AssemblyResolve;
			RunApplicationButtonCommandAvailability.RennetorPaths = rennetorPaths;
			RunApplicationButtonCommandAvailability.Logger = this.Logger;
			this.ribbonHandler = new RibbonHandler(this.rennetorPaths, revitApiProvider, this.versionHandler, this.errorDialogUtils, ribbonCommandButtons);
			// Must follow RibbonHandler creation, since dialogs reuse the ribbon's localization.
			this.errorDialogUtils.Localization = ribbonHandler.Localization;

			this.bidirectionalHandler = new BidirectionalHandler(
				this.Logger,
				this.errorDialogUtils,
				this.viewUtils);
			// The ribbon reads and writes the active synchronization configuration through these
			// static delegates. BidirectionalHandler.ActiveConfiguration is the one stored copy.
			RibbonHandler.SynchronizationOptionsChanged = (c) =>
			{
				BidirectionalHandler.ActiveConfiguration = c;
			};
			RibbonHandler.GetSynchronizationOptions = () =>
			{
				return BidirectionalHandler.ActiveConfiguration;
			};

			application.ControlledApplication.DocumentCreated += this.ControlledApplication_DocumentCreated;
			application.ControlledApplication.DocumentOpened += this.ControlledApplication_DocumentOpened;
			application.ControlledApplication.DocumentChanged += this.ControlledApplication_DocumentChanged;
			application.ControlledApplication.DocumentClosed += this.ControlledApplication_DocumentClosed;
			application.ControlledApplication.DocumentClosing += this.ControlledApplication_DocumentClosing;
			application.ControlledApplication.DocumentSavedAs += this.ControlledApplication_DocumentSavedAs;
			application.ControlledApplication.DocumentSavingAs += this.ControlledApplication_DocumentSavingAs;
			application.ViewActivated += this.application_ViewActivated;

			ApplicationsHandling applicationsHandling = new ApplicationsHandling();
			applicationsHandling.RegisterRennetorServerView(application);
			ShowRennetorServerViewExternalCommand.ApplicationsHandling = applicationsHandling;
			return Result.Succeeded;
		}

		public Result OnShutdown(UIControlledApplication application)
		{
			application.Idling -= this.ApplicationIdling;
			// Null when startup was cancelled or failed before the handler was created.
			if (this.bidirectionalHandler != null)
			{
				this.bidirectionalHandler.StopBidirectional();
				this.bidirectionalHandler.CleanUp();
			}
			return Result.Succeeded;
		}

		/// <summary>
		/// Resolves only Util and Communication, from bin\win64 under CsRoot. Returning null leaves
		/// the request to other resolvers or to the normal load failure.
		/// </summary>
		private System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			System.Reflection.AssemblyName refAssemblyName = new System.Reflection.AssemblyName(args.Name);
			string requestedAssemblyName = refAssemblyName.Name;
			if (requestedAssemblyName == "Util" || requestedAssemblyName == "Communication")
			{
				Trace.WriteLine("Requesting: " + args.Name);
				try
				{
					System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
					var addinname = System.Reflection.Assembly.GetExecutingAssembly().GetName();
					// Requires the same version as this add-in and a matching token. The token is
					// the text after "PublicKeyToken=", e.g. "..., PublicKeyToken=abc" gives
					// "abc". A name without a token makes Remove throw; the catch below then
					// returns null.
					if (assemblyName.Version != addinname.Version ||
						assemblyName.FullName.Remove(0, assemblyName.FullName.IndexOf("PublicKeyToken")).Trim().Replace("PublicKeyToken=", "") != "4a6a0623eb377241")
					{
						return null;
					}
					string path = System.IO.Path.Combine(rennetorPaths.CsRoot, string.Format("bin\\win64\\{0}.dll", requestedAssemblyName));
					Trace.WriteLine(string.Format("{0} is loaded from {1}", requestedAssemblyName, path));
					return Assembly.LoadFrom(path);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e);
				}
			}
			return null;
		}

		private void ControlledApplication_DocumentSavingAs(object sender, DocumentSavingAsEventArgs e)
		{
			// Cleared on every save-as, so a title from an earlier save-as is never reused.
			unsavedDocumentSavingAsTitleName = string.Empty;
			if (e.Document.ProjectInformation != null)
			{
				if (string.IsNullOrWhiteSpace(e.Document.PathName))
				{
					unsavedDocumentSavingAsTitleName = e.Document.Title;
				}
			}
		}

		private void ControlledApplication_DocumentSavedAs(object sender, DocumentSavedAsEventArgs e)
		{
			if (e.Document.ProjectInformation != null)
			{
				// Make sure SettingsIdentifier will return the new saved settings

				// Update: If model is not saved, and then settingssave command is used, savepath is empty.
				if (string.IsNullOrWhiteSpace(e.OriginalPath) && !string.IsNullOrWhiteSpace(unsavedDocumentSavingAsTitleName))
				{
					AssocHandler.UpdateSettingsIdentifier(unsavedDocumentSavingAsTitleName, e.Document.PathName);
				}
				else AssocHandler.UpdateSettingsIdentifier(e.OriginalPath, e.Document.PathName);

				// Flags additional save of current document.
				AssocHandler.CurrentAssocHandlerId = e.Document.PathName;

				unsavedDocumentSavingAsTitleName = string.Empty;
			}
		}

		private void ControlledApplication_DocumentClosing(object sender, DocumentClosingEventArgs e)
		{
			if (e.Document.ProjectInformation != null)
			{
				string documentHash;
				// Same key rule as OnProjectDocumentSwitched: the path, or the title when the
				// document is unsaved.
				if (!string.IsNullOrWhiteSpace(e.Document.PathName))
				{
					documentHash = e.Document.PathName;
				}
				else documentHash = e.Document.Title;

				this.closingProject = new Tuple<int, string>(e.DocumentId, documentHash);
				// Drops the room data cached for this document so the closed document is not kept
				// in the cache.
				if (SpatialElementUtils.Cache.ContainsKey(e.Document))
				{
					SpatialElementUtils.Cache.Remove(e.Document);
				}
			}
		}

		private void application_ViewActivated(object sender, ViewActivatedEventArgs e)
		{
			bool isExportingModel = this.IsExportingModel();
			// Counts as a project switch only outside an export, with both views present and a
			// non-family project as target. Views of the same document, with equal path and title,
			// switch nothing.
			if (!isExportingModel && e.PreviousActiveView != null && e.CurrentActiveView != null && !e.CurrentActiveView.Document.IsFamilyDocument && e.CurrentActiveView.Document.ProjectInformation != null)
			{
				View previousView = e.PreviousActiveView;
				View currentView = e.CurrentActiveView;
				if (previousView.Document.PathName != currentView.Document.PathName || previousView.Document.Title != currentView.Document.Title)
				{
					this.OnProjectDocumentSwitched(currentView.Document);
				}
			}
		}

		private void ControlledApplication_DocumentClosed(object sender, DocumentClosedEventArgs e)
		{
			if (this.closingProject != null)
			{
				// Settings are removed only when the recorded closing document actually closed. A
				// cancelled close keeps them.
				if (this.closingProject.Item1 == e.DocumentId && e.Status == RevitAPIEventStatus.Succeeded)
				{
					AssocHandler.RemoveSettings(this.closingProject.Item2);
				}
			}
		}

		private void InitializeLogger()
		{
			this.Logger = new Logger();
			AssocHandler.Logger = this.Logger;
			ExtensibleStorageHandler.Logger = this.Logger;
			ViewUtils.Logger = this.Logger;
		}

		public bool IsExportingModel()
		{
			// True while an export-model request exists and is not Finished. Document events skip
			// change tracking and document switching during that time.
			return BidirectionalHandler.Request != null && BidirectionalHandler.Request.Operation == BidirectionalRequests.RequestedOperation.ExportModel && !(BidirectionalHandler.Request.Status == BidirectionalRequests.OperationStatus.Finished);
		}

		/// <summary>
		/// All events occur in the following order for a document being edited in Revit:
		///  a) A user chooses File->Open (or in Massing&Site tab of the ribbon for Revit 2016: 
		///     Access Model)
		///  b) Document (.rvt file) opens and DocumentOpened event occurs 
		/// Once the document is open, document changes will occur depending on what the user does: 
		///  d) User takes a new action that changes the document - Idle event occurs, 
		///     Idle event's sender is of type UIApplication
		///  e) Revit responds to the user action.DocumentChanged event occurs, its sender is of type Application
		///  f) If changes were discarded, Idle event occurs, its sender is of type UIApplication,
		///  g) CommandDeterminedTimeCalled event occurs, its sender is of type UIApplication (This event is called 
		///     once. After this event, any action that user does does not trigger any event)
		///  h) If the changes were saved: transaction/regeneration events occur, WorksharingEnabled, 
		///     DocumentSaved, and DocumentSavedAs(in that order), with an Idle event starting each sequence,  
		///     i) DocumentSaved event occurs, its sender is of type Application
		/// 
		/// To summarize, Revit changes the document, generates a DocumentChanged event. User then saves 
		/// or discards new changes. If changes are discarded, Idle event starts sequence of events 
		/// leading to CommandDeterminedTimeCalled event and sequence of events ends. If user saves 
		///  changes, then a series of transaction/recognition events are triggered and the sequence 
		///  of events ends by calling a DocumentSaved event.
		/// </summary>
		private void ControlledApplication_DocumentChanged(object sender, DocumentChangedEventArgs e)
		{
			bool isExportingModel = this.IsExportingModel();
			if (!isExportingModel && e.GetDocument() != null && !e.GetDocument().IsFamilyDocument && e.GetDocument().ProjectInformation != null)
			{
				Document document = e.GetDocument();

				// Deleted, added and modified ids are passed on in this order for each change.
				AssocHandler.BIMChangeHandler.DeletedElementIds(e.GetDeletedElementIds(), document);
				AssocHandler.BIMChangeHandler.AddedElementIds(e.GetAddedElementIds(), document);
				AssocHandler.BIMChangeHandler.ModifiedElementIds(e.GetModifiedElementIds(), document);

				UnitHandler.UpdateDocumentUnitSettings(document);

				// ActiveDocument follows the key of the project that last changed: its path, or its
				// title while it is unsaved.
				this.bidirectionalHandler.ActiveDocument = !string.IsNullOrWhiteSpace(document.PathName) ? document.PathName : document.Title;
			}
		}

		private void ControlledApplication_DocumentOpened(object sender, DocumentOpenedEventArgs e)
		{
			if (!e.Document.IsFamilyDocument && e.Status == RevitAPIEventStatus.Succeeded && e.Document.ProjectInformation != null)
			{
				string assocHandlerId = e.Document.PathName;
				// An opened project is keyed by its path. The id is switched before Reset and
				// before settings are read from the document.
				AssocHandler.CurrentAssocHandlerId = assocHandlerId;
				this.Logger.Log("AssocHandler.CurrentAssocHandlerId switched to = " + AssocHandler.CurrentAssocHandlerId);
				AssocHandler.Reset();
				bool storeSettingsResult = ExtensibleStorageHandler.ReadSynchronizationSettings(e.Document, this.errorDialogUtils);

				// Only the first selected configuration is pushed to the ribbon. Nothing is pushed
				// if reading fails or none is selected.
				if (storeSettingsResult && RibbonHandler.SynchronizationOptionsChanged != null && AssocHandler.Configurations != null)
				{
					var configuration = AssocHandler.Configurations
						.Where(c => c.Value.Selected)
						.Select(c => c.Value)
						.FirstOrDefault();
					if (configuration != null && configuration.Settings != null)
					{
						RibbonHandler.SynchronizationOptionsChanged(configuration.Settings);
					}
				}

				UnitHandler.UpdateDocumentUnitSettings(e.Document);
				this.bidirectionalHandler.ActiveDocument = assocHandlerId;
			}
		}

		private void ControlledApplication_DocumentCreated(object sender, DocumentCreatedEventArgs e)
		{
            if (!e.Document.IsFamilyDocument && e.Status == RevitAPIEventStatus.Succeeded && e.Document.ProjectInformation != null)
            {
				// A new document has no path yet, so its title is the key until DocumentSavedAs
				// re-keys it.
				string assocHandlerId = e.Document.Title;
				AssocHandler.CurrentAssocHandlerId = assocHandlerId;
				this.Logger.Log("AssocHandler.CurrentAssocHandlerId switched to = " + AssocHandler.CurrentAssocHandlerId);
				AssocHandler.Reset();
				bool storeSettingsResult = ExtensibleStorageHandler.ReadSynchronizationSettings(e.Document, this.errorDialogUtils);

				if (storeSettingsResult && RibbonHandler.SynchronizationOptionsChanged != null && AssocHandler.Configurations != null)
				{
					var configuration = AssocHandler.Configurations
						.Where(c => c.Value.Selected)
						.Select(c => c.Value)
						.FirstOrDefault();
					if (configuration != null && configuration.Settings != null)
					{
						RibbonHandler.SynchronizationOptionsChanged(configuration.Settings);
					}
				}

				UnitHandler.UpdateDocumentUnitSettings(e.Document);
				this.bidirectionalHandler.ActiveDocument = assocHandlerId;
			}
		}

		/// <summary>
		/// Makes the given project current for settings, units and synchronization. The key rule
		/// matches DocumentClosing.
		/// </summary>
		public void OnProjectDocumentSwitched(Document document)
		{
			string assocHandlerId;
			if (!string.IsNullOrWhiteSpace(document.PathName))
			{
				assocHandlerId = document.PathName;
			}
			else assocHandlerId = document.Title;

			AssocHandler.CurrentAssocHandlerId = assocHandlerId;
			this.Logger.Log("AssocHandler.CurrentAssocHandlerId switched to = " + AssocHandler.CurrentAssocHandlerId);
			UnitHandler.UpdateDocumentUnitSettings(document);
			this.bidirectionalHandler.ActiveDocument = assocHandlerId;
		}

		private void ApplicationIdling(object sender, IdlingEventArgs e)
		{
			try
			{
				// The One Window button only asks for the window; it is started here, once.
				if (RibbonHandler.StartOneWindow)
				{
					RibbonHandler.StartOneWindow = false;
					RibbonHandler.OneWindowIsStarted = true;
					this.oneWindowHandler = new OneWindowHandler(this.application, new RevitApiProvider(this.application), this.Logger);
					this.oneWindowHandler.StartOneWindow();
				}

				// Idling is raised by the UI application, so the sender is the UIApplication.
				UIApplication app = sender as UIApplication;
				if (app.ActiveUIDocument != null)
				{
					Document document = app.ActiveUIDocument.Document;

					// A reset requested by the change handler rebuilds the active document's cache
					// entry, creating it first if missing, and then clears the flag.
					if (AssocHandler.BIMChangeHandler.CacheRequireReset)
					{
						if (!SpatialElementUtils.Cache.ContainsKey(document))
						{
							SpatialElementUtils.Cache[document] = new CachedData(document);
						}
						CachedData cached = SpatialElementUtils.Cache[app.ActiveUIDocument.Document];
						cached.ResetCache();
						AssocHandler.BIMChangeHandler.CacheRequireReset = false;
					}

					// Caches remaining spatial elements on each idle pass, so the work is spread
					// across idle time.
					if (SpatialElementUtils.Cache[document].UncachedSpatialElements().Any())
					{
						SpatialElementUtils.Cache[document].CacheAllUncachedSpatialElements();
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are only traced, so a failure in an idle pass never reaches Revit.
				Trace.WriteLine(ex);
			}
		}
	}
}
