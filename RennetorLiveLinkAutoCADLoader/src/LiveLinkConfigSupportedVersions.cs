/*
 * Defines the configuration section that Constants reads: a Versions element whose children are
 * named Version, each with a required number attribute. The configuration system creates entries
 * through CreateNewElement and identifies them by their number.
 */
using System;
using System.Configuration;

namespace Rennetor.LiveLink.AutoCAD.Loader
{
    public class LiveLinkConfigSupportedVersions : ConfigurationSection
    {

        /// <summary>
        /// Child entries are written as Version elements instead of the default add name.
        /// </summary>
        [ConfigurationProperty("Versions")]
        [ConfigurationCollection(typeof(VersionElementCollection),
                                   AddItemName = "Version")]
        public VersionElementCollection Versions
        {
            get { return (VersionElementCollection)this["Versions"]; }
        }

    }
    public class VersionElement : ConfigurationElement
    {
        public VersionElement(String version)
        {
            this.Version = version;
        }

        /// <summary>
        /// CreateNewElement builds entries through this empty constructor before the number
        /// attribute is filled in.
        /// </summary>
        public VersionElement()
        {
        }


        [ConfigurationProperty("number", IsRequired = true)]
        public String Version
        {
            get { return (String)this["number"]; }
            set { this["number"] = value; }
        }

    }

    /// <summary>
    /// The "Version" entries of a supported-versions section, keyed by their number.
    /// </summary>
    public class VersionElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new VersionElement();
        }

        /// <summary>
        /// The number string is each entry's key within the collection.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((VersionElement)element).Version;
        }
    }
}
