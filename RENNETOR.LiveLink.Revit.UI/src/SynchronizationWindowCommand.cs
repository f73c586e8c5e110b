/*
 * Runs the synchronization settings dialog for the active document through the host command it
 * wraps. It refuses settings from a newer version and decides whether to save settings in the
 * document. It then shows the configurations and, only on a confirmed dialog, writes the save
 * choice and updates the document's storage. Exceptions are logged and give Failed.
 */
using System;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.UI
{
    /// <summary>
    /// Shows the synchronization settings of the active document and, on Ok, keeps the choice to
    /// save them in the document and stores or clears them there.
    /// </summary>
    public class SynchronizationWindowCommand
    {
        private readonly IShowSynchronizationWindowExternalCommand command;

        public static ILocalization Localization { get; set; }
        public static IDialogUtils DialogsUtils { get; set; }

        public SynchronizationWindowCommand(IShowSynchronizationWindowExternalCommand command)
        {
            this.command = command;
        }

        public CommandResult Execute()
        {
            try
            {
                // Settings written by a newer add-in are left as they are.
                if (command.DocumentContainsFutureVersionConfigurations())
                {
                    DialogsUtils?.ShowErrorDialog("The_synchronization_settings_were_created_in_a_newer_version", false, null);
                    return CommandResult.Cancelled;
                }

                // A save flag already stored in the document wins over the user's default
                // preference.
                bool saveSettings = command.DocumentSaveSettingsAdded()
                    ? command.GetDocumentSaveValue()
                    : Properties.Settings.Default.SaveSynchronizationSettings;

                var modelCommandsHandling = new ModelCommandsHandling(command.CreateModelDataProviderImplementer(), Localization, command.CreateViewUtils());
                modelCommandsHandling.DisplayConfigurations(saveSettings);
                // A false or a null dialog result both count as cancel, and nothing is written to
                // the document then.
                if (modelCommandsHandling.configurationsDialogResult != true)
                {
                    return CommandResult.Cancelled;
                }

                // Both calls use the save choice read back from the dialog, not the value passed
                // into it.
                command.SetDocumentSaveSettings(modelCommandsHandling.SaveSettings);
                command.UpdateExtensibleStorage(modelCommandsHandling.SaveSettings);
                return CommandResult.Succeeded;
            }
            catch (Exception exception)
            {
                Localization?.Logger?.LogException(exception);
            }
            return CommandResult.Failed;
        }
    }
}
