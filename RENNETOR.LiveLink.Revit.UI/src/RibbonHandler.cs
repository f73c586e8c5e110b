using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Interfaces.VersionHandling;

namespace RENNETOR.LiveLink.Revit.UI
{
    /// <summary>
    /// The add-in's ribbon buttons, each starting an external command of the add-in.
    /// </summary>
    public enum RibbonCommandButtons
    {
        ShowHelp,
        ShowSynchronizationSettings,
        ShowPreferences,
        ShowSelectAndRun,
        ShowParameterTableSelectionView,
        RunApplication,
        StartRENNETORServer
    }

    /// <summary>
    /// Sets up the add-in's language and hands it, with the paths, dialogs and version handler, to
    /// the UI commands; then creates the RENNETOR tab, its panel and one button per command.
    /// </summary>
    public class RibbonHandler
    {
        public const string TabName = "RENNETOR";
        public const string PanelName = "LiveLink";

        public static Action<ConfigurationSettings> SynchronizationOptionsChanged { get; set; }
        public static Func<ConfigurationSettings> GetSynchronizationOptions { get; set; }
        public static bool OneWindowIsStarted { get; set; }
        public static bool StartOneWindow { get; set; }

        public ILocalization Localization { get; private set; }

        /// <summary>
        /// The commands' assembly is the caller's, the add-in that creates the ribbon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RibbonHandler(IRennetorPaths rennetorPaths, IRevitApiProvider revitApiProvider, IVersionHandler versionHandler, IDialogUtils dialogUtils, Dictionary<RibbonCommandButtons, string> ribbonCommandButtons)
        {
            string commandsAssembly = Assembly.GetCallingAssembly().Location;
            ILogger logger = rennetorPaths.Logger;
            Localization = new Localization(revitApiProvider, rennetorPaths, logger,
                Properties.Settings.Default.UseSameLanguageAsRevit, Properties.Settings.Default.SelectedLanguage);

            SynchronizationWindowCommand.Localization = Localization;
            SynchronizationWindowCommand.DialogsUtils = dialogUtils;
            HelpContents.RennetorPaths = rennetorPaths;
            HelpContents.VersionHandler = versionHandler;
            RunApplicationCommand.Logger = logger;
            RunApplicationCommand.RennetorPaths = rennetorPaths;
            ShowHelpViewCommand.Logger = logger;
            ShowRennetorServerViewCommand.Logger = logger;

            // The push buttons take WPF images and the window commands hold WPF windows. Where WPF
            // can not be loaded (Mono) neither is set up, and the add-in runs without its ribbon.
            try
            {
                CreateRibbon(revitApiProvider, commandsAssembly, ribbonCommandButtons);
                HandOnToWindowCommands(dialogUtils, versionHandler);
            }
            catch (TypeLoadException exception)
            {
                logger.LogException(exception);
            }
        }

        private void CreateRibbon(IRevitApiProvider revitApiProvider, string commandsAssembly, Dictionary<RibbonCommandButtons, string> ribbonCommandButtons)
        {
            revitApiProvider.CreateRibbonTab(TabName);
            IRibbonPanel panel = revitApiProvider.CreateRibbonPanel(TabName, PanelName);
            foreach (var button in ribbonCommandButtons)
            {
                // Buttons that need an open document ask the add-in's availability classes.
                string availability = button.Key == RibbonCommandButtons.ShowHelp || button.Key == RibbonCommandButtons.ShowPreferences
                    ? string.Empty
                    : button.Key == RibbonCommandButtons.RunApplication
                        ? "RENNETOR.LiveLink.Revit.RunApplicationButtonCommandAvailability"
                        : "RENNETOR.LiveLink.Revit.RibbonButtonCommandAvailability";
                panel.AddItem(revitApiProvider.CreatePushButton(button.Key.ToString(), Localization.Localize(button.Key.ToString()), commandsAssembly, button.Value, availability));
            }
        }

        private void HandOnToWindowCommands(IDialogUtils dialogUtils, IVersionHandler versionHandler)
        {
            ShowPreferencesViewCommand.Localization = Localization;
            ShowPreferencesViewCommand.DialogsUtils = dialogUtils;
            ShowPreferencesViewCommand.VersionHandler = versionHandler;
            ParameterSelectionsWindowCommand.Localization = Localization;
            ParameterSelectionsWindowCommand.DialogsUtils = dialogUtils;
        }
    }
}
