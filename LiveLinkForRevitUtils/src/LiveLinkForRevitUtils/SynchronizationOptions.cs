/*
 * Carries the options for one synchronization run and builds them either from code defaults or
 * from a stored XML element. Of the stored values, only the parameter group list is read back; the
 * XML constructor sets every other option itself. A default options element can also be loaded
 * from an embedded XML resource and is kept in a static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using RENNETOR.LiveLink.Revit.Interfaces;
using LiveLinkForRevitUtils.AssocHandling;

namespace LiveLinkForRevitUtils
{
    /// <summary>
    /// The options.
    /// </summary>
    public class SynchronizationOptions : ISynchronizationOptions
    {
        #region Statics
        public static readonly string StringForSynchronizationOptions = @"SynchronizationOptions";
        public static readonly string StringForParameterGroupsToInclude = @"ParameterGroupsToInclude";

        /// <summary>
        /// Cache for GetDefaultSynchronizationOptions; the same XElement instance is handed to
        /// every caller, so changes one caller makes to it are seen by all later ones.
        /// </summary>
        private static XElement defaultSynchronizationOptions;

        /// <summary>
        /// Read only when the code-default constructor runs: with the empty default, MappingOutput
        /// is the relative "energyMapping.xml", and changing it later does not alter options
        /// already built.
        /// </summary>
        public static string ExportFolder = string.Empty;

        #endregion

        #region Properties

        public bool ExportEnergyAnalys { get; private set; }

        public bool ExportMapping { get; private set; }

        public string MappingOutput { get; private set; }
        
        public bool ExportMullions { get; set; }

        public bool IncludeShadingSurfaces { get; set; }

        public bool SimplyCurtainSystems { get; set; }

        public Tier Tier { get; set; }

        public bool SynchronizeMaterialSelections { get; set; }

        public bool SynchronizeElementTypeSelections { get; set; }

        public List<string> ParameterGroupsToInclude { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SynchronizationOptions"/> class.
        /// </summary>
        /// <param name="exportEnergyAnalys">if set to <c>true</c> [export energy analys].</param>
        /// <param name="exportMapping">if set to <c>true</c> [export mapping].</param>
        /// <param name="spatialElementsFilterUniqueIds">The spatial elements filter unique ids.</param>
        public SynchronizationOptions(bool exportEnergyAnalys, bool exportMapping = false, List<string> spatialElementsFilterUniqueIds = null)
        {
            ParameterGroupsToInclude = new List<string>();
            ExportEnergyAnalys = exportEnergyAnalys;
            ExportMapping = exportMapping;
            MappingOutput = System.IO.Path.Combine(ExportFolder, "energyMapping.xml");
            Tier = Tier.SecondLevel;
            ExportMullions = false;
            IncludeShadingSurfaces = true;
            SimplyCurtainSystems = true;
            }

        /// <summary>
        /// Initializes a new instance of the <see cref="SynchronizationOptions"/> class.
        /// </summary>
        /// <param name="synchronizationOptions">XML defintion of the synchronizationOptions</param>
        public SynchronizationOptions(XElement synchronizationOptions)
        {
            ParameterGroupsToInclude = new List<string>();
            var parameterGroupsToInclude = synchronizationOptions.Element(StringForParameterGroupsToInclude).Value;
            foreach (var parameterGroup in parameterGroupsToInclude.Split(new[]{";"}, StringSplitOptions.RemoveEmptyEntries))
            {
                ParameterGroupsToInclude.Add(parameterGroup);
            }
            ExportMapping = false;
            Tier = Tier.Final;
            ExportMullions = false;
            IncludeShadingSurfaces = true;
            SimplyCurtainSystems = true;
        }
        #endregion

        #region Public Methods
        public static XElement GetDefaultSynchronizationOptions()
        {
            // A missing resource or element leaves the field null, so the resource search runs
            // again on the next call.
            if (defaultSynchronizationOptions == null)
            {
                // Resource names are matched by suffix, ignoring case, and the first match wins.
                var defaultConfigurationName = Assembly.GetExecutingAssembly().GetManifestResourceNames().Where(n => n.EndsWith("XMLAssocInformation.xml", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                if (defaultConfigurationName != null)
                {
                    using (var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(defaultConfigurationName))
                    {
                        var document = XDocument.Load(resourceStream);
                        defaultSynchronizationOptions = document.Descendants(StringForSynchronizationOptions).FirstOrDefault();
                    }
                }
            }
            return defaultSynchronizationOptions;
        }
        #endregion
    }
}
