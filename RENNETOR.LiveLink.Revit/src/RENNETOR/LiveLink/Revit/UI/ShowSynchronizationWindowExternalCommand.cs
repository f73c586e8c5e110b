/*
 * Revit command that opens the synchronization window inside one document transaction and serves
 * as the window's way back to that document. It builds the model data provider and view utilities,
 * keeps a per-document choice about saving synchronization settings, and stores, clears or
 * inspects those settings in extensible storage. The save choices live in a static dictionary
 * keyed by Document, so they outlast a single command run and are shared by all instances.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;

using System.Collections.Generic;

using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling;

namespace RENNETOR.LiveLink.Revit.UI
{
    #region Show SynchronizationWindow External Command
    /// <summary>The implementation of the ExternalCommand that is specific to showing the SynchronizationWindow.</summary>
    [Autodesk.Revit.Attributes.TransactionAttribute(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.RegenerationAttribute(RegenerationOption.Manual)]
    internal class ShowSynchronizationWindowExternalCommand : CommandBase, IShowSynchronizationWindowExternalCommand
    {
        /// <summary>Contains the save settings, true if the save by default else false.</summary>
        public static Dictionary<Document, bool> userSetSaveSettings;

        /// <summary>Shows the synchronization window in Revit.</summary>
        public ShowSynchronizationWindowExternalCommand() : base()
        {
            // The dictionary is created on the first construction only; later instances reuse it
            // and the choices already made.
            if(userSetSaveSettings == null)
            {
                userSetSaveSettings = new Dictionary<Document, bool>();
            }
        }

        /// <summary>Shows the synch window. Its OK stores the settings in the document, inside this command's transaction.</summary>
        /// <returns>Execution success value.</returns>
        public override CommandResult CommandOnExecute()
        {
            // Everything the window changes in the document happens inside this one transaction,
            // which is committed only after the window's Execute returns.
            using (Transaction transaction = new Transaction(document, "SynchronizationWindowCommandExecuteTransaction"))
            {
                transaction.Start();
                // The window gets this command so it can call back into the methods below for the
                // current document.
                SynchronizationWindowCommand synchronizationWindow = new SynchronizationWindowCommand(this);
                CommandResult commandResult = synchronizationWindow.Execute();
                // If Execute throws, Commit is skipped and disposing the started transaction rolls
                // its changes back.
                transaction.Commit();
                return commandResult;
            }
        }

        public IModelDataProvider CreateModelDataProviderImplementer()
        {
            return new IModelDataProviderImplementer(document);
        }

        /// <summary>
        /// Adds the choice for a document not seen yet, otherwise overwrites it.
        /// </summary>
        public void SetDocumentSaveSettings(bool saveValue)
        {
            if(!userSetSaveSettings.ContainsKey(document))
            {
                userSetSaveSettings.Add(document, saveValue);
            }
            else
            {
                userSetSaveSettings[document] = saveValue;
            }
        }

        public bool GetDocumentSaveValue()
        {
            // The indexer throws KeyNotFoundException when no choice was stored for this document,
            // so check DocumentSaveSettingsAdded first.
            return userSetSaveSettings[document];
        }

        public bool DocumentSaveSettingsAdded()
        {
            return userSetSaveSettings.ContainsKey(document);
        }

        /// <summary>
        /// True writes the current synchronization settings into the document's extensible storage
        /// and false clears them.
        /// </summary>
        public void UpdateExtensibleStorage(bool save)
        {
            if(save)
                ExtensibleStorageHandler.StoreSynchronizationSettings(document, false);
            else
                ExtensibleStorageHandler.ClearSynchronizationSettings(document, false);
        }

        public bool DocumentContainsFutureVersionConfigurations()
        {
            return ExtensibleStorageHandler.DocumentContainsFutureVersionConfigurations(document, false);
        }

        public bool DocumentContainsConfigurations()
        {
            return ExtensibleStorageHandler.DocumentContainsConfigurations(document, false);
        }

        public IViewUtils CreateViewUtils()
        {
            // Each call returns a new ViewUtils instance.
            return new LiveLinkForRevitUtils.ViewUtils();
        }
    }
    #endregion
}
