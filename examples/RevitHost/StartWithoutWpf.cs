/*
 * Starts the LiveLink add-in through reflection. It runs the add-in's private logger setup and
 * builds its version handler, paths, ribbon handler and bidirectional handler, storing each in the
 * add-in's private fields. It also sets static properties on other classes and subscribes the
 * add-in's private event handlers. Order matters: the logger exists before anything that takes it,
 * and a failed version check returns Cancelled before any ribbon, handler or event is set up.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.UI;
using LiveLinkForRevitUtils.AssocHandling;
using RENNETOR.LiveLink.Revit;
using RENNETOR.LiveLink.Revit.UI;
using RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling;
using RENNETOR.LiveLink.Revit.VersionHandling;

namespace RevitHost
{
    /// <summary>
    /// Under Mono, LiveLinkApplication.OnStartup can not be compiled: it makes the server pane's
    /// provider (ApplicationsHandling), whose WPF page Mono can not load. The host then takes the
    /// start's other steps itself, in the start's order, through the add-in's own members, so that
    /// the add-in runs without its server pane. This repeats OnStartup; it is not the add-in's code.
    /// </summary>
    public static class StartWithoutWpf
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        public static Result Start(LiveLinkApplication addIn, UIControlledApplication application)
        {
            Invoke(addIn, "InitializeLogger");
            var logger = (RENNETOR.LiveLink.Revit.Interfaces.ILogger)typeof(LiveLinkApplication).GetProperty("Logger", Private).GetValue(addIn);
            Set(addIn, "application", application);
            var revitApiProvider = new RevitApiProvider(application);
            string path = typeof(LiveLinkApplication).Assembly.Location;
            // The version passed in is the FileVersion of the add-in's assembly file, read from
            // its location.
            var versionHandler = new VersionHandler(FileVersionInfo.GetVersionInfo(path).FileVersion, application.ControlledApplication.AllUsersAddinsLocation, revitApiProvider, logger);
            Set(addIn, "versionHandler", versionHandler);
            // A file of this name in the add-ins folder skips the version check. Otherwise an
            // inactive version ends the start here, with only the logger, application and version
            // handler set.
            if (!File.Exists(Path.Combine(application.ControlledApplication.AllUsersAddinsLocation, "SkipVersionHandlingForLiveLinkForRevit.txt")) && !versionHandler.IsActiveVersion())
            {
                return Result.Cancelled;
            }
            AssocHandler.VersionHandler = versionHandler;
            application.Idling += Handler<Autodesk.Revit.UI.Events.IdlingEventArgs>(addIn, "ApplicationIdling");
            ExtensibleStorageHandler.VersionHandler = versionHandler;

            // Entries whose first item is not a RibbonCommandButtons member name are dropped, and
            // the rest map that member to their second item. Two entries with the same name make
            // ToDictionary throw.
            var commands = Program.Commands.Where(c => Enum.IsDefined(typeof(RibbonCommandButtons), c.Item1))
                .ToDictionary(c => (RibbonCommandButtons)Enum.Parse(typeof(RibbonCommandButtons), c.Item1), c => c.Item2);
            var rennetorPaths = new RennetorPaths(path, logger);
            Set(addIn, "rennetorPaths", rennetorPaths);
            // These are static, so the values reach every instance of the availability class,
            // however it is created.
            RunApplicationButtonCommandAvailability.RennetorPaths = rennetorPaths;
            RunApplicationButtonCommandAvailability.Logger = logger;
            var dialogs = (RENNETOR.LiveLink.Revit.Interfaces.IDialogUtils)Get(addIn, "errorDialogUtils");
            var ribbonHandler = new RibbonHandler(rennetorPaths, revitApiProvider, versionHandler, dialogs, commands);
            Set(addIn, "ribbonHandler", ribbonHandler);
            // This is set only after the ribbon handler exists, since the localization comes from
            // it.
            dialogs.Localization = ribbonHandler.Localization;

            // The handler is stored in the field bidirectionalHandler, which
            // RevitHostSession.CallService reads by name to build its service.
            Set(addIn, "bidirectionalHandler", new BidirectionalHandler(logger, dialogs, (LiveLinkForRevitUtils.ViewUtils)Get(addIn, "viewUtils")));
            // The two delegates tie the ribbon's synchronization options to the static
            // BidirectionalHandler.ActiveConfiguration in both directions.
            RibbonHandler.SynchronizationOptionsChanged = c => BidirectionalHandler.ActiveConfiguration = c;
            RibbonHandler.GetSynchronizationOptions = () => BidirectionalHandler.ActiveConfiguration;

            var controlled = application.ControlledApplication;
            // Each delegate is bound to this add-in instance, so the handlers run on it with the
            // fields set above.
            controlled.DocumentCreated += Handler<Autodesk.Revit.DB.Events.DocumentCreatedEventArgs>(addIn, "ControlledApplication_DocumentCreated");
            controlled.DocumentOpened += Handler<Autodesk.Revit.DB.Events.DocumentOpenedEventArgs>(addIn, "ControlledApplication_DocumentOpened");
            controlled.DocumentChanged += Handler<Autodesk.Revit.DB.Events.DocumentChangedEventArgs>(addIn, "ControlledApplication_DocumentChanged");
            controlled.DocumentClosed += Handler<Autodesk.Revit.DB.Events.DocumentClosedEventArgs>(addIn, "ControlledApplication_DocumentClosed");
            controlled.DocumentClosing += Handler<Autodesk.Revit.DB.Events.DocumentClosingEventArgs>(addIn, "ControlledApplication_DocumentClosing");
            controlled.DocumentSavedAs += Handler<Autodesk.Revit.DB.Events.DocumentSavedAsEventArgs>(addIn, "ControlledApplication_DocumentSavedAs");
            controlled.DocumentSavingAs += Handler<Autodesk.Revit.DB.Events.DocumentSavingAsEventArgs>(addIn, "ControlledApplication_DocumentSavingAs");
            application.ViewActivated += Handler<Autodesk.Revit.UI.Events.ViewActivatedEventArgs>(addIn, "application_ViewActivated");
            return Result.Succeeded;
        }

        /// <summary>
        /// A missing method makes GetMethod return null and CreateDelegate throw. A signature that
        /// does not fit EventHandler&lt;T&gt; also makes it throw.
        /// </summary>
        private static EventHandler<T> Handler<T>(object target, string method) =>
            (EventHandler<T>)Delegate.CreateDelegate(typeof(EventHandler<T>), target, typeof(LiveLinkApplication).GetMethod(method, Private));

        private static void Invoke(object target, string method) => typeof(LiveLinkApplication).GetMethod(method, Private).Invoke(target, null);
        /// <summary>
        /// Fields are looked up on LiveLinkApplication with instance, non-public flags only, so
        /// private fields of a base class are not found. An unknown name gives null from GetField
        /// and a NullReferenceException on access.
        /// </summary>
        private static object Get(object target, string field) => typeof(LiveLinkApplication).GetField(field, Private).GetValue(target);
        private static void Set(object target, string field, object value) => typeof(LiveLinkApplication).GetField(field, Private).SetValue(target, value);
    }
}
