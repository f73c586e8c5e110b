/*
 * Holds one named, selectable configuration and converts it to and from an XML element. A
 * configuration is made by one of two factory methods, which give a new random Id or the fixed
 * default Id, or by the constructor that reads an element written by GetConfigurationXml. Settings
 * always start from ConfigurationSettings defaults and are then overwritten from XML when a
 * settings element is present. Of SynchronizationOptions, only the parameter group list goes into
 * the XML; the reading constructor sets its other values each time the data is loaded.
 */
using System;
using System.Linq;
using RENNETOR.LiveLink.Revit.Interfaces;
using System.Xml.Linq;

namespace LiveLinkForRevitUtils.AssocHandling
{
    public class Configuration : IConfiguration
    {
        /// <summary>
        /// Backs SpatialElementBoundaryAdjacency; it is neither written to nor read from XML, so
        /// after loading it stays null until something sets it.
        /// </summary>
        private ISpatialElementsBoundaryAdjacency spatialElementBoundaryAdjacency;

        public SynchronizationOptions SynchronizationOptions { get; set; }

        /// <summary>
        /// Element names shared by writing and reading; renaming one makes previously stored XML
        /// unreadable by the constructor.
        /// </summary>
        public static readonly string StringForConfiguration = "Configuration";
        public static readonly string StringForConfigurations = "Configurations";
        public static readonly string StringForConfigurationSettings = "ConfigurationSettings";
        public static readonly string StringForName = "Name";
        public static readonly string StringForId = "Id";
        public static readonly string StringForSelected = "Selected";

        public static readonly string DefaultConfigurationId = @"DEA3A18F-B418-4B88-9052-77F7E02A828D";

        public string Id { get; private set; }
        public string Name { get; set; }
        public bool Selected { get; set; }

        public ISpatialElementsBoundaryAdjacency SpatialElementBoundaryAdjacency
        {
            get { return spatialElementBoundaryAdjacency; }
            set { spatialElementBoundaryAdjacency = value; }
        }

        /// <summary>
        /// Each call gets a fresh Guid as Id, so two configurations with the same name still differ
        /// and both fit into a dictionary keyed by Id.
        /// </summary>
        public static Configuration CreateConfiguration(String name, Boolean selected)
        {
            var synchronizationOptions = new SynchronizationOptions(true);
            var configuration = new Configuration
            {
                Name = name,
                Selected = selected,
                Id = Guid.NewGuid().ToString(),
                SynchronizationOptions = synchronizationOptions,
                Settings =
                    ConfigurationSettings.CreateDefaultSettings()
            };

            return configuration;
        }

        /// <summary>
        /// Create a new default Configuration.
        /// </summary>
        /// <returns>The created configuration.</returns>
        public static Configuration CreateDefaultConfiguration()
        {
            var synchronizationOptions = new SynchronizationOptions(true);
            var configuration = new Configuration
            {
                Name = @"Configuration 1",
                Selected = true,
                Id = DefaultConfigurationId,
                SynchronizationOptions = synchronizationOptions,
                Settings =
                    ConfigurationSettings.CreateDefaultSettings()
            };

            return configuration;
        }

        /// <summary>
        /// Name, Selected, Id and the synchronization options element must all exist, or Element
        /// returns null and .Value throws; Selected must parse as "true" or "false", in any casing,
        /// or bool.Parse throws.
        /// </summary>
        public Configuration(XElement configuration)
        {
            Name = configuration.Element(StringForName).Value;

            Selected = bool.Parse(configuration.Element(StringForSelected).Value);

            Id = configuration.Element(StringForId).Value;

            Settings = ConfigurationSettings.CreateDefaultSettings();

            var settings = configuration.Element(StringForConfigurationSettings);

            if (settings != null)
            {
                Settings.FromXml(settings);
            }

            SynchronizationOptions = new SynchronizationOptions(configuration.Element(LiveLinkForRevitUtils.SynchronizationOptions.StringForSynchronizationOptions));
        }



        private Configuration()
        {
        }

        /// <summary>
        /// Gets the configuration XML.
        /// </summary>
        /// <returns>
        /// The configuration xml element.
        /// </returns>
        public XElement GetConfigurationXml()
        {
            // Parameter groups are joined with a leading separator: ["A", "B"] folds from "" to
            // ";A" and then to ";A;B". The reader splits with RemoveEmptyEntries, so the leading
            // empty entry is dropped and the list round-trips; an empty list writes an empty
            // element.
            var configuration = new XElement(StringForConfiguration,
                                             new XElement(StringForName, Name),
                                             new XElement(StringForId, Id),
                                             new XElement(StringForSelected, Selected),
                                             Settings.ToXml(), new XElement(LiveLinkForRevitUtils.SynchronizationOptions.StringForSynchronizationOptions,
                                                                            new XElement(LiveLinkForRevitUtils.SynchronizationOptions.StringForParameterGroupsToInclude,
                                                                                         SynchronizationOptions.ParameterGroupsToInclude.Aggregate("",
                                                                                                                                                   (values, next) => String.Format("{0};{1}", values, next)))));
            return configuration;
        }

        public ConfigurationSettings Settings { get; set; }
    }
}
