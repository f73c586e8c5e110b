/*
 * Supplies what the synchronization UI reads from the model: a preview for given settings, stored
 * configurations as XML and as a dictionary, a default configuration, view settings, rooms,
 * elements for given room ids with progress reporting, 3D and level views as string pairs, and
 * mass utilities.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IModelDataProvider
    {
        UIElement GetPreviewContent(IConfigurationSettings configurationSettings);
        void DeletePreview();
        XElement GetConfigurationNodes();
        Dictionary<string, IConfiguration> GetConfigurations();
        XElement GetDefaultConfigurationNode();
        string GetDefaultConfigurationId();
        void SetConfigurationNodes(XDocument configurationsXml);
        IViewContents GetViewSettings(string viewId);
        List<ISpatialElementItem> GetRooms();
        Dictionary<string, List<IElementInfo>> GetElements(List<string> roomIds, IProgressPresenter progressPresenter, ILocalization localization);
        List<Tuple<string, string>> GetThreeDimensionalViews();
        List<Tuple<string, string>> GetLevelViews();
        IMassUtils MassUtils { get; }
    }
}
