/*
 * Holds the association state for a synchronization: configurations, string-keyed association
 * records of five kinds, parameter records, a face label counter and a change-time tracker. Reset
 * replaces every collection with a new empty one, creates a fresh adjacency object and drops the
 * XML, but keeps FaceLabelCounter, LastSynchronization, the version handler and the logger.
 * CreateXmlAssocInformation serializes the state into an XDocument. Its root holds the label
 * count, the configurations with version and parameters, element records under Elements, and
 * spatial, energy and surface records under TransientGeometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Interfaces.VersionHandling;
using LiveLinkForRevitUtils;
using RENNETOR.LiveLink.Revit.Utils.AssocHandling;

namespace LiveLinkForRevitUtils.AssocHandling
{
    public class AssocSettings
    {
        public Dictionary<string, Configuration> Configurations = new Dictionary<string, Configuration>();
        public Dictionary<string, SpatialElementAssocInfo> SpatialElementAssocInfos = new Dictionary<string, SpatialElementAssocInfo>();
        public Dictionary<string, EnergySurfaceAssocInfo> EnergySurfaceAssocInfos = new Dictionary<string, EnergySurfaceAssocInfo>();
        public Dictionary<string, EnergyOpeningAssocInfo> EnergyOpeningAssocInfos = new Dictionary<string, EnergyOpeningAssocInfo>();
        public Dictionary<string, SurfaceAssocInfo> SurfaceAssocInfos = new Dictionary<string, SurfaceAssocInfo>();
        public Dictionary<string, ElementAssocInfo> ElementAssocInfos = new Dictionary<string, ElementAssocInfo>();
        public List<ParameterAssocInfo> Parameters = new List<ParameterAssocInfo>();
        /// <summary>
        /// Null until Reset first assigns it; the constructor does not create one.
        /// </summary>
        public SpatialElementsBoundaryAdjacency SpatialElementBoundaryAdjacency { get; set; }
        public DateTime LastSynchronization { get; set; }
        /// <summary>
        /// Written to the XML as LastFaceLabelCount; Reset leaves it unchanged.
        /// </summary>
        public int FaceLabelCounter { get; set; }
        public XDocument XMLAssocInformation;
        /// <summary>
        /// Reset swaps in a new handler, which returns LastBIMChange to its default.
        /// </summary>
        public BIMChangeHandler BIMChangeHandler = new BIMChangeHandler();
        public IVersionHandler VersionHandler { get; private set; }

        public ILogger Logger { get; private set; }

        public AssocSettings(IVersionHandler versionHandler, ILogger logger)
        {
            this.Logger = logger;
            this.VersionHandler = versionHandler;
            FaceLabelCounter = 0;
        }

        public void Reset()
        {
            Configurations = new Dictionary<string, Configuration>();
            SpatialElementBoundaryAdjacency = new SpatialElementsBoundaryAdjacency();
            SpatialElementAssocInfos = new Dictionary<string, SpatialElementAssocInfo>();
            EnergySurfaceAssocInfos = new Dictionary<string, EnergySurfaceAssocInfo>();
            EnergyOpeningAssocInfos = new Dictionary<string, EnergyOpeningAssocInfo>();
            SurfaceAssocInfos = new Dictionary<string, SurfaceAssocInfo>();
            ElementAssocInfos = new Dictionary<string, ElementAssocInfo>();
            Parameters = new List<ParameterAssocInfo>();
            XMLAssocInformation = null;
            BIMChangeHandler = new BIMChangeHandler();
        }

        /// <summary>
        /// Sets the counter directly with no range check, for example from a stored label count.
        /// </summary>
        public void InititializeFaceLabelCounter(int labelValue)
        {
            FaceLabelCounter = labelValue;
        }

        public void CreateXmlAssocInformation()
        {
            // Any failure is logged and swallowed; XMLAssocInformation then keeps the partly built
            // document, because it is assigned before any children are added.
            try
            {
                XMLAssocInformation = new XDocument();
                var rootXml = new XElement("Root");
                XMLAssocInformation.Add(rootXml);

                var lastFaceLabelCountXml = new XElement("LastFaceLabelCount", FaceLabelCounter);
                var configurationSettingsXml = CreateConfigurationSettingsXml(Configurations);
                var elementsXml = new XElement("Elements");
                var transientGeometryXml = new XElement("TransientGeometry");

                rootXml.Add(lastFaceLabelCountXml);
                rootXml.Add(configurationSettingsXml);
                rootXml.Add(elementsXml);
                rootXml.Add(transientGeometryXml);

                // Records follow dictionary enumeration order; transient kinds go in the order
                // spatial, energy surface, energy opening, surface.
                foreach (var ele in ElementAssocInfos.Select(kvp => kvp.Value))
                {
                    elementsXml.Add(ele.ToXml());
                }
                foreach (var spatialElementAssocInfo in SpatialElementAssocInfos.Select(kvp => kvp.Value))
                {
                    transientGeometryXml.Add(spatialElementAssocInfo.ToXml());
                }

                foreach (var energySurfaceAssocInfo in EnergySurfaceAssocInfos.Select(kvp => kvp.Value))
                {
                    transientGeometryXml.Add(energySurfaceAssocInfo.ToXml());
                }

                foreach (var energyOpeningAssocInfo in EnergyOpeningAssocInfos.Select(kvp => kvp.Value))
                {
                    transientGeometryXml.Add(energyOpeningAssocInfo.ToXml());
                }
                foreach (var surfaceAssocInfo in SurfaceAssocInfos.Select(kvp => kvp.Value))
                {
                    transientGeometryXml.Add(surfaceAssocInfo.ToXml());
                }

            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }


        }

        /// <summary>
        /// Adds the default entry if absent and returns its XML; the lookup relies on the created
        /// default's Id equalling Configuration.DefaultConfigurationId.
        /// </summary>
        public XElement GetDefaultConfiguration()
        {
            AddDefaultConfigurationItem();
            return Configurations[Configuration.DefaultConfigurationId].GetConfigurationXml();
        }

        private void AddDefaultConfigurationItem()
        {
            if (!Configurations.ContainsKey(Configuration.DefaultConfigurationId))
            {
                var defaultConfiguration = Configuration.CreateDefaultConfiguration();
                Configurations[defaultConfiguration.Id] = defaultConfiguration;
                // Count is checked after insertion, so a value above 1 means other configurations
                // already existed; with one existing entry the count is 2 and the new default is
                // deselected, while in an empty dictionary it keeps the Selected value it was
                // created with.
                if (Configurations.Count > 1)
                {
                    defaultConfiguration.Selected = false;
                }
            }
        }


        /// <summary>
        /// Emits one child per parameter in list order; an empty list yields an empty Parameters
        /// element.
        /// </summary>
        public XElement CreateParametersXml()
        {
            var parametersXml = new XElement("Parameters");
            foreach (var param in Parameters)
            {
                var paramXml = new XElement("ParameterAssocInfo", new XElement("Id", param.Id), new XElement("Name", param.Name), new XElement("TransferName",param.TransferName), new XElement("Unit", param.Unit),
                    new XElement("Value",param.Value));
                parametersXml.Add(paramXml);
            }
            return parametersXml;
        }

        /// <summary>
        /// CreatedInVersion is written only when a version handler exists, and Parameters comes
        /// after all configurations. If a configuration throws, the loop stops, Parameters is
        /// skipped and the partial element is still returned.
        /// </summary>
        public XElement CreateConfigurationSettingsXml(Dictionary<string, Configuration> configurations)
        {
            var configurationsXml = new XElement("Configurations");
            if (VersionHandler != null)
            {
                var versionInformationXml = new XElement("CreatedInVersion", VersionHandler.CurrentVersion);
                configurationsXml.Add(versionInformationXml);
            }

            try
            {
                foreach (var configuration in configurations.Values)
                {
                    var conf = configuration.GetConfigurationXml();
                    configurationsXml.Add(conf);
                }
                configurationsXml.Add(CreateParametersXml());
            }
            catch (Exception ex)
            {
                // Logging is skipped when no logger was supplied, and the exception is still
                // swallowed.
                if (Logger != null)
                {
                    Logger.Log("Failed to create synchronization settings xml");
                    Logger.LogException(ex);
                }
            }

            return configurationsXml;

        }

    }
}
