/*
 * Creates the model data provider and view utilities, reads and sets the document save setting,
 * updates extensible storage, and checks whether configurations exist in the document.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IShowSynchronizationWindowExternalCommand
    {
        IModelDataProvider CreateModelDataProviderImplementer();
        void SetDocumentSaveSettings(bool saveValue);
        bool GetDocumentSaveValue();
        bool DocumentSaveSettingsAdded();
        void UpdateExtensibleStorage(bool save);
        bool DocumentContainsFutureVersionConfigurations();
        bool DocumentContainsConfigurations();
        IViewUtils CreateViewUtils();
    }
}
