using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Interfaces.VersionHandling;
using RENNETOR.LiveLink.Revit.Utils;
using RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling;
using RENNETOR.LiveLink.Revit.Utils.AssocHandling;

namespace LiveLinkForRevitUtils.AssocHandling
{
    /// <summary>
    /// A class managing all the document handler instances.
    /// </summary>
    public class AssocHandler
    {
        /// <summary>
        /// A dictionary of the current document assoc handlers. 
        /// </summary>
        public static Dictionary<string, AssocSettings> AssocSettings = new Dictionary<string,AssocSettings>();

        /// <summary>
        /// Get the current document's assoc handler instance.
        /// </summary>
        private static AssocSettings CurrentAssocSettings 
        { 
            // Every static member below acts on the settings of CurrentAssocHandlerId. A missing
            // entry is created on first access.
            get 
            {
                // CurrentAssocHandlerId must be set first; a null key makes the dictionary throw
                // ArgumentNullException.
                if(!AssocSettings.ContainsKey(CurrentAssocHandlerId))
                {
                    // VersionHandler and Logger are captured when the entry is created, so they
                    // must be set before the first access for each id.
                    AssocSettings.Add(CurrentAssocHandlerId, new AssocSettings(VersionHandler, Logger));
                }

                return AssocSettings[CurrentAssocHandlerId];
            }
        }

        public static void InititializeFaceLabelCounter(int labelValue)
        {
            CurrentAssocSettings.InititializeFaceLabelCounter(labelValue);
       }

        /// <summary>
        /// A reset function, resetting all references to version instances.
        /// Used by the extensible storage version management before loading a new instance.
        /// Also clears BIM change trackers.
        /// 
        /// Important that all references are out of scope.
        /// </summary>
        public static void Reset()
        {
            // Resets only the current document's settings; other documents' entries are untouched.
            CurrentAssocSettings.Reset();
        }

        /// <summary>
        /// Must be set when passing around the instances so that they get the right version handling and log settings.
        /// </summary>
        public static IVersionHandler VersionHandler { get; set; }
        /// <summary>
        /// Must be set when passing around the instances so that they get the right version handling and log settings.
        /// </summary>
        public static ILogger Logger { get; set; }

        /// <summary>Get the current configurations.</summary>
        public static Dictionary<string, Configuration> Configurations
        {
            get { return CurrentAssocSettings.Configurations;}
            set { CurrentAssocSettings.Configurations = value;}
        }

        /// <summary>Get the current SpatialElemendBoundaryAdjacency setting.</summary>
        public static SpatialElementsBoundaryAdjacency SpatialElementBoundaryAdjacency
        {
            get { return CurrentAssocSettings.SpatialElementBoundaryAdjacency; }
            set { CurrentAssocSettings.SpatialElementBoundaryAdjacency = value; }
        }

        /// <summary>Get the spatial element associative information.</summary>
        public static Dictionary<string, SpatialElementAssocInfo> SpatialElementAssocInfos
        {
            get { return CurrentAssocSettings.SpatialElementAssocInfos; }
        }

        /// <summary>Get the energy surface associative information.</summary>
        public static Dictionary<string, EnergySurfaceAssocInfo> EnergySurfaceAssocInfos
        {
            get { return CurrentAssocSettings.EnergySurfaceAssocInfos; }
        }

        /// <summary>Get the surface associative information.</summary>
        public static Dictionary<string, SurfaceAssocInfo> SurfaceAssocInfos
        {
            get { return CurrentAssocSettings.SurfaceAssocInfos; }
        }

        /// <summary>Get the opening associative information.</summary>
        public static Dictionary<string, EnergyOpeningAssocInfo> EnergyOpeningAssocInfos
        {
            get { return CurrentAssocSettings.EnergyOpeningAssocInfos; }
        }

        /// <summary>Get the element associative information.</summary>
        public static Dictionary<string, ElementAssocInfo> ElementAssocInfos
        {
            get { return CurrentAssocSettings.ElementAssocInfos; }
        }

        /// <summary>Get the parameters.</summary>
        public static List<ParameterAssocInfo> Parameters
        {
            get { return CurrentAssocSettings.Parameters; }
        }

        /// <summary>
        /// Get and set the associative information for the current document.
        /// </summary>
        public static XDocument XMLAssocInformation
        {
            get { return CurrentAssocSettings.XMLAssocInformation; }
            set { CurrentAssocSettings.XMLAssocInformation = value; }
        }

        public static string CurrentAssocHandlerId { get; set; }

        /// <summary>
        /// Get and set the last time a synchronization was performed
        /// </summary>
        public static DateTime LastSynchronization
        {
            get { return CurrentAssocSettings.LastSynchronization; }
            set { CurrentAssocSettings.LastSynchronization = value; }
        }

        /// <summary>STorage of BIMChanges.</summary>
        public static BIMChangeHandler BIMChangeHandler
        {
            get { return CurrentAssocSettings.BIMChangeHandler; }
        }

        /// <summary>A method used to update the settings connected
        /// to the current document.</summary>
        public static void UpdateSettingsIdentifier(string oldId, string newId)
        {
            // Add runs before Remove, so the entry is never absent. newId must not already be a
            // key, or Add throws and the old entry stays.
            if (AssocSettings.ContainsKey(oldId))
            {
                // Update AssocSettings information
                AssocSettings.Add(newId, AssocSettings[oldId]);
                AssocSettings.Remove(oldId);
            }
        }

        public static void RemoveSettings(string id)
        {
            // Unknown ids are ignored.
            if (AssocSettings.ContainsKey(id))
            {
                AssocSettings.Remove(id);
            }
        }

        /// <summary>
        /// Creates the XML document that goes in the Xml document on the model
        /// </summary>
        public static void CreateXmlAssocInformation()
        {
            try
            {
                CurrentAssocSettings.CreateXmlAssocInformation();
            }
            catch (Exception ex)
            {
                // Failures are logged instead of thrown, so callers continue without the XML.
                // Logger must be set, or the catch itself throws.
                Logger.LogException(ex);
            }
        }

        public static int GetNewFaceLabelValue()
        {
            // Pre-increment: a counter at 5 returns 6 and stores 6, so each label is used once.
            return ++CurrentAssocSettings.FaceLabelCounter;
        }

        /// <summary>Create the xml Settings from the passed in configurations.</summary>
        /// <param name="configurations">The configurations to convert to the settings.</param>
        /// <param name="versionHandler">The version handling to use when creating the settings.</param>
        /// <returns>A xelement containing the configurations.</returns>
        public static XElement CreateConfigurationSettingsXml(Dictionary<string, Configuration> configurations, IVersionHandler versionHandler)
        {
            return CurrentAssocSettings.CreateConfigurationSettingsXml(configurations);
        }

        /// <summary>Gets the default configuration and creates a configuration like the default if needed.</summary>
        /// <returns>the default configuration.</returns>
        public static XElement GetDefaultConfiguration()
        {
            return CurrentAssocSettings.GetDefaultConfiguration();
        }
    }
}
