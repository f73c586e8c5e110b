/*
 * Names of XML nodes for configurations and their settings, held as read-only strings so that code
 * reading and writing them uses the same spelling.
 */
namespace LiveLinkForRevitUtils.AssocHandling
{
    public class XmlNodeStringDefinitions
    {
        public static readonly string StringForConfigurations = "Configurations";
        public static readonly string StringForConfigurationSettings = "ConfigurationSettings";
        public static readonly string StringForName = "Name";
        public static readonly string StringForId = "Id";
        public static readonly string StringForSelected = "Selected";
    }
}
